/*
 * Dialog for editing locations in a grid. On load, the grid is filled from the data service. OK
 * writes each row back through the service, and the designer's DialogResult of OK then closes the
 * dialog. Cancel closes only after the user confirms.
 */
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

using static System.Windows.Forms.MessageBoxButtons;
using static System.Windows.Forms.MessageBoxIcon;
using static System.Windows.Forms.DialogResult;

namespace WelriFen.App
{
    public partial class EditLocationsForm : Form
    {
        private IDataService _dataService;

        public EditLocationsForm(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
        }

        private void EditLocationsForm_Load(object sender, EventArgs e)
        {
            dgvLocations.DataSource = _dataService.GetLocations();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the grid's source is not a List<Location>, the cast gives null and nothing is
            // saved.
            var list = dgvLocations.DataSource as List<Location>;
            if (list != null)
            {
                foreach (var item in list)
                {
                    // A positive Id marks a stored row. For example, Id 7 is updated, while Id 0
                    // is inserted.
                    if (item.Id > 0)
                    {
                        _dataService.UpdateItem(item);
                    }
                    else
                    {
                        _dataService.InsertItem(item);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel has DialogResult None, so the form stays open unless the user answers Yes.
            if (MessageBox.Show("Close without saving?", "Edit Locations", YesNo, Question) == Yes)
            {
                Close();
            }
        }
    }
}
