using System;
using System.Linq;
using System.Windows.Forms;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App
{
    /// <summary>
    /// The lesson periods of the day: a period's number is its column in the schedule grid and
    /// its time is when it starts.
    /// </summary>
    public partial class DailyLessonsForm : DataForm
    {
        // The schedule grid has 16 columns.
        private const int MaxPeriods = 16;
        private ToolTip toolTip = new ToolTip();

        public DailyLessonsForm(IDataService dataService) : base(dataService)
        {
            InitializeComponent();
            InitializeTooltips();
            LoadData();
            UpdateButtonStatus();
        }

        private void InitializeTooltips()
        {
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 1000;
            toolTip.ReshowDelay = 500;
            toolTip.SetToolTip(btnNew, "Click to add a new item");
            toolTip.SetToolTip(btnUpdate, "Click to update the selected item");
            toolTip.SetToolTip(btnDelete, "Click to remove the selected item");
        }

        private void LoadData()
        {
            try
            {
                // Mono keeps the old position when the list is replaced, and a position past the
                // end of a shorter list breaks the next selection.
                if (bsClasstimes.Count > 0)
                    bsClasstimes.Position = 0;
                bsClasstimes.DataSource = dataService.GetClasstimes().OrderBy(c => c.Id).ToList();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error loading lesson periods: " + e.Message);
            }
        }

        private void RemoveTextValue()
        {
            txtNumber.Text = "";
            txtTime.Text = "";
        }

        // A number is valid from 1 to 16; a time up to six characters, such as "08:00".
        private bool IsValidNumber(out int number) =>
            int.TryParse(txtNumber.Text.Trim(), out number) && number >= 1 && number <= MaxPeriods;

        private bool IsValidTime() =>
            txtTime.Text.Trim().Length > 0 && txtTime.Text.Trim().Length <= 6;

        private void btnNew_Click(object sender, EventArgs e)
        {
            if (!IsValidNumber(out int number) || !IsValidTime())
            {
                return;
            }
            if (dataService.ClasstimeExists(number))
            {
                MessageBox.Show($"Lesson period {number} already exists.", "Daily Lessons", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dataService.InsertItem(new Classtime { Id = number, Timer = txtTime.Text.Trim() });
            RemoveTextValue();
            LoadData();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (bsClasstimes.Current is not Classtime classtime || !IsValidTime())
            {
                return;
            }
            // Only the time changes; the number is the period's key.
            classtime.Timer = txtTime.Text.Trim();
            dataService.UpdateItem(classtime);
            RemoveTextValue();
            LoadData();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (bsClasstimes.Current is not Classtime classtime)
            {
                return;
            }
            if (dataService.GetSchedules().Any(s => s.ClasstimeId == classtime.Id))
            {
                MessageBox.Show($"Lesson period {classtime.Id} is used in the timetable and cannot be deleted.", "Daily Lessons", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dataService.DeleteItem(classtime);
            RemoveTextValue();
            LoadData();
        }

        private void UpdateButtonStatus()
        {
            bool validTime = IsValidTime();
            bool selected = dataGridView.SelectedRows.Count > 0;
            btnNew.Enabled = IsValidNumber(out _) && validTime;
            btnUpdate.Enabled = validTime && selected;
            btnDelete.Enabled = selected;
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonStatus();
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count > 0 && dataGridView.SelectedRows[0].DataBoundItem is Classtime classtime)
            {
                txtNumber.Text = classtime.Id.ToString();
                txtTime.Text = classtime.Timer;
            }
            else
            {
                RemoveTextValue();
            }
            UpdateButtonStatus();
        }
    }
}
