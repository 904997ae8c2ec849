/*
 * Shows a list of classrooms and, when one is selected, fills a grid of its lessons with their
 * teachers and builds a weekly timetable grid for it. The constructor builds the controls and then
 * loads the classrooms into a binding source behind the list box. The list box's
 * SelectedIndexChanged handler calls the two grid loaders. The timetable's columns and rows are
 * rebuilt on every selection. Any exception from the data service is shown in a message box and
 * leaves the form open.
 */
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelriFen.App
{
    public class ClassViewForm : DataForm
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel panelLeft;
        private Label lblClassTitle;
        private ListBox listBoxClasses;
        private BindingSource bsClasses;
        private TableLayoutPanel panelMiddle;
        private Label lblTaughtTitle;
        private DataGridView dgvTaught;
        private DataGridViewTextBoxColumn colSubject;
        private DataGridViewTextBoxColumn colTeacher;
        private DataGridViewTextBoxColumn colWeeklyHours;
        private TableLayoutPanel panelRight;
        private Label lblScheduleTitle;
        private DataGridView dgvSchedule;
        private TableLayoutPanel panelBottom;
        private Button btnClose;

        /// <summary>
        /// The order matters: index i stands for weekday number i+1, matches the dayStarts and
        /// dayEnds entries, and gives the column name "col" + day.
        /// </summary>
        private readonly string[] DayNames = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday" };

        public ClassViewForm(IDataService dataSvc) : base(dataSvc)
        {
            InitializeComponent();
            // Runs after InitializeComponent because it assigns to bsClasses, which only exists
            // once the controls are built.
            LoadData();
        }

        private void LoadData()
        {
            try
            {
                var classes = dataService.GetClassrooms();
                bsClasses.DataSource = classes;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading classes: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void listBoxClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pattern match skips the loaders when nothing is selected or the item is not a
            // Classroom.
            if (listBoxClasses.SelectedItem is Classroom selectedClass)
            {
                LoadTaughtGrid(selectedClass.Id);
                LoadScheduleGrid(selectedClass);
            }
        }

        private void LoadTaughtGrid(int classId)
        {
            try
            {
                // The grid does not generate its own columns, so only the SubjectName, TeacherName
                // and LessonWeeklyHours properties of each item are shown, through the columns'
                // DataPropertyName.
                var taughtItems = dataService.GetTaughtWithTeacherLessonAndClass(classId, false);
                dgvTaught.DataSource = taughtItems;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading lessons: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void LoadScheduleGrid(Classroom classroom)
        {
            try
            {
                var allTimeSlots = dataService.GetClasstimes();

                // Clearing first stops columns from piling up when the user switches classes; with
                // no time slots the grid stays empty.
                dgvSchedule.Columns.Clear();
                dgvSchedule.Rows.Clear();

                if (allTimeSlots == null || allTimeSlots.Count == 0)
                    return;

                // Fill weights add up to 100: 15 for the time column plus 5 × 17 for the days.
                var timeCol = new DataGridViewTextBoxColumn
                {
                    Name = "colTime",
                    HeaderText = "Time",
                    FillWeight = 15
                };
                timeCol.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
                dgvSchedule.Columns.Add(timeCol);

                for (int i = 0; i < DayNames.Length; i++)
                {
                    dgvSchedule.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = $"col{DayNames[i]}",
                        HeaderText = DayNames[i],
                        FillWeight = 17
                    });
                }

                // Entries are keyed by weekday (1–5) and time slot id; if two entries share a key,
                // the later one overwrites the earlier.
                var scheduleMap = new Dictionary<(int WeekDay, int ClasstimeId), string>();
                var classSchedules = dataService.GetSchedulesDeepByClassroomId(classroom.Id); 

                if (classSchedules != null)
                {
                    foreach (var s in classSchedules)
                    {
                        var key = (s.WeekDay, s.ClasstimeId);
                        // The subject falls back from ShortName to Name to "?"; the teacher goes
                        // on a second line in parentheses only when it is non-empty, e.g.
                        // "MA\n(name)".
                        string subjectInfo = s.Taught?.Subject?.ShortName ?? s.Taught?.Subject?.Name ?? "?";
                        string teacherInfo = s.Taught?.Teacher?.Name ?? "";

                        string cellText = subjectInfo;
                        if (!string.IsNullOrEmpty(teacherInfo))
                        {
                            cellText += $"\n({teacherInfo})";
                        }

                        scheduleMap[key] = cellText;
                    }
                }

                // Both arrays use the same index order as DayNames and hold time slot ids, since
                // they are compared with timeSlot.Id below.
                int[] dayStarts = {
                    classroom.MoS, classroom.TuS, classroom.WeS, classroom.ThS, classroom.FrS
                };
                int[] dayEnds = {
                    classroom.MoE, classroom.TuE, classroom.WeE, classroom.ThE, classroom.FrE
                };

                foreach (var timeSlot in allTimeSlots)
                {
                    int rowIdx = dgvSchedule.Rows.Add();
                    var row = dgvSchedule.Rows[rowIdx];

                    // A slot without Timer text is labelled by its id, e.g. "Slot 7".
                    row.Cells["colTime"].Value = timeSlot.Timer ?? $"Slot {timeSlot.Id}";

                    for (int dayIndex = 0; dayIndex < DayNames.Length; dayIndex++)
                    {
                        string colName = $"col{DayNames[dayIndex]}";
                        int weekDay = dayIndex + 1; // 1=Mo ... 5=Fr

                        // Check if this time slot is within the Class's working hours
                        bool isWorking = (dayStarts[dayIndex] != 0 &&
                                          timeSlot.Id >= dayStarts[dayIndex] &&
                                          timeSlot.Id <= dayEnds[dayIndex]);

                        // A start of 0 marks a day with no hours, and the range is inclusive: with
                        // start 2 and end 5, slots 2 to 5 are open and slot 6 is grayed. Entries
                        // outside the range are never shown, even if they are in the map.
                        if (!isWorking)
                        {
                            // Gray out non-working hours
                            row.Cells[colName].Style.BackColor = Color.LightGray;
                            row.Cells[colName].Value = "";
                        }
                        else
                        {
                            // Fill with schedule data
                            if (scheduleMap.TryGetValue((weekDay, timeSlot.Id), out string? cellValue))
                            {
                                row.Cells[colName].Value = cellValue;
                                
                                row.Cells[colName].Style.BackColor = Color.LightGreen;
                            }
                            else
                            {
                                row.Cells[colName].Value = "";
                            }
                        }
                    }
                }

                // Wrapping and row auto-sizing let the "\n" before the teacher name show as a
                // second line.
                dgvSchedule.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvSchedule.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading schedule: {ex.Message}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) => Close();

        protected override void Dispose(bool disposing)
        {
            // components owns bsClasses, so disposing it releases the binding source.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: three columns at 20/35/45 percent, with a 50-pixel bottom row spanning all
        /// three; the Close button sits centered between two 50-percent columns.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            panelLeft = new TableLayoutPanel();
            lblClassTitle = new Label();
            listBoxClasses = new ListBox();
            bsClasses = new BindingSource(components);
            panelMiddle = new TableLayoutPanel();
            lblTaughtTitle = new Label();
            dgvTaught = new DataGridView();
            colSubject = new DataGridViewTextBoxColumn();
            colTeacher = new DataGridViewTextBoxColumn();
            colWeeklyHours = new DataGridViewTextBoxColumn();
            panelRight = new TableLayoutPanel();
            lblScheduleTitle = new Label();
            dgvSchedule = new DataGridView();
            panelBottom = new TableLayoutPanel();
            btnClose = new Button();
            tableLayoutPanel1.SuspendLayout();
            panelLeft.SuspendLayout();
            ((ISupportInitialize)bsClasses).BeginInit();
            panelMiddle.SuspendLayout();
            ((ISupportInitialize)dgvTaught).BeginInit();
            panelRight.SuspendLayout();
            ((ISupportInitialize)dgvSchedule).BeginInit();
            panelBottom.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45F));
            tableLayoutPanel1.Controls.Add(panelLeft, 0, 0);
            tableLayoutPanel1.Controls.Add(panelMiddle, 1, 0);
            tableLayoutPanel1.Controls.Add(panelRight, 2, 0);
            tableLayoutPanel1.Controls.Add(panelBottom, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.SetColumnSpan(panelBottom, 3);
            tableLayoutPanel1.Size = new Size(1100, 600);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // panelLeft
            // 
            panelLeft.ColumnCount = 1;
            panelLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelLeft.Controls.Add(lblClassTitle, 0, 0);
            panelLeft.Controls.Add(listBoxClasses, 0, 1);
            panelLeft.Dock = DockStyle.Fill;
            panelLeft.Location = new Point(3, 3);
            panelLeft.Name = "panelLeft";
            panelLeft.RowCount = 2;
            panelLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            panelLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panelLeft.Size = new Size(214, 544);
            panelLeft.TabIndex = 0;
            // 
            // lblClassTitle
            // 
            lblClassTitle.AutoSize = true;
            lblClassTitle.Dock = DockStyle.Fill;
            lblClassTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblClassTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            lblClassTitle.Location = new Point(3, 0);
            lblClassTitle.Name = "lblClassTitle";
            lblClassTitle.Size = new Size(208, 30);
            lblClassTitle.TabIndex = 0;
            lblClassTitle.Text = "Classes";
            lblClassTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBoxClasses
            // 
            listBoxClasses.DataSource = bsClasses;
            listBoxClasses.DisplayMember = "Name";
            listBoxClasses.ValueMember = "Id";
            listBoxClasses.Dock = DockStyle.Fill;
            listBoxClasses.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            listBoxClasses.Location = new Point(3, 33);
            listBoxClasses.Name = "listBoxClasses";
            listBoxClasses.Size = new Size(208, 508);
            listBoxClasses.TabIndex = 1;
            listBoxClasses.SelectedIndexChanged += listBoxClasses_SelectedIndexChanged;
            // 
            // panelMiddle
            // 
            panelMiddle.ColumnCount = 1;
            panelMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelMiddle.Controls.Add(lblTaughtTitle, 0, 0);
            panelMiddle.Controls.Add(dgvTaught, 0, 1);
            panelMiddle.Dock = DockStyle.Fill;
            panelMiddle.Location = new Point(223, 3);
            panelMiddle.Name = "panelMiddle";
            panelMiddle.RowCount = 2;
            panelMiddle.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            panelMiddle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panelMiddle.Size = new Size(379, 544);
            panelMiddle.TabIndex = 1;
            // 
            // lblTaughtTitle
            // 
            lblTaughtTitle.AutoSize = true;
            lblTaughtTitle.Dock = DockStyle.Fill;
            lblTaughtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblTaughtTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            lblTaughtTitle.Location = new Point(3, 0);
            lblTaughtTitle.Name = "lblTaughtTitle";
            lblTaughtTitle.Size = new Size(373, 30);
            lblTaughtTitle.TabIndex = 0;
            lblTaughtTitle.Text = "Lessons / Teachers";
            lblTaughtTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvTaught
            // 
            dgvTaught.AllowUserToAddRows = false;
            dgvTaught.AllowUserToDeleteRows = false;
            dgvTaught.AutoGenerateColumns = false; 
            dgvTaught.BackgroundColor = Color.White;
            dgvTaught.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvTaught.Columns.AddRange(new DataGridViewColumn[] {
            colSubject,
            colTeacher,
            colWeeklyHours
        });
            dgvTaught.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvTaught.Dock = DockStyle.Fill;
            dgvTaught.Location = new Point(3, 33);
            dgvTaught.Name = "dgvTaught";
            dgvTaught.ReadOnly = true;
            dgvTaught.RowHeadersVisible = false;
            dgvTaught.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvTaught.Size = new Size(373, 508);
            dgvTaught.TabIndex = 1;
            // 
            // colSubject
            // 
            colSubject.DataPropertyName = "SubjectName";
            colSubject.FillWeight = 35F;
            colSubject.HeaderText = "Subject";
            colSubject.Name = "colSubject";
            colSubject.ReadOnly = true;
            // 
            // colTeacher
            // 
            colTeacher.DataPropertyName = "TeacherName";
            colTeacher.FillWeight = 40F;
            colTeacher.HeaderText = "Teacher";
            colTeacher.Name = "colTeacher";
            colTeacher.ReadOnly = true;
            // 
            // colWeeklyHours
            // 
            colWeeklyHours.DataPropertyName = "LessonWeeklyHours";
            colWeeklyHours.FillWeight = 25F;
            colWeeklyHours.HeaderText = "Weekly Hours";
            colWeeklyHours.Name = "colWeeklyHours";
            colWeeklyHours.ReadOnly = true;
            // 
            // panelRight
            // 
            panelRight.ColumnCount = 1;
            panelRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelRight.Controls.Add(lblScheduleTitle, 0, 0);
            panelRight.Controls.Add(dgvSchedule, 0, 1);
            panelRight.Dock = DockStyle.Fill;
            panelRight.Location = new Point(608, 3);
            panelRight.Name = "panelRight";
            panelRight.RowCount = 2;
            panelRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            panelRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panelRight.Size = new Size(489, 544);
            panelRight.TabIndex = 2;
            // 
            // lblScheduleTitle
            // 
            lblScheduleTitle.AutoSize = true;
            lblScheduleTitle.Dock = DockStyle.Fill;
            lblScheduleTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblScheduleTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            lblScheduleTitle.Location = new Point(3, 0);
            lblScheduleTitle.Name = "lblScheduleTitle";
            lblScheduleTitle.Size = new Size(483, 30);
            lblScheduleTitle.TabIndex = 0;
            lblScheduleTitle.Text = "Weekly Schedule";
            lblScheduleTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvSchedule
            // 
            dgvSchedule.AllowUserToAddRows = false;
            dgvSchedule.AllowUserToDeleteRows = false;
            dgvSchedule.AutoGenerateColumns = false;
            dgvSchedule.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvSchedule.BackgroundColor = Color.White;
            dgvSchedule.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSchedule.Dock = DockStyle.Fill;
            dgvSchedule.Location = new Point(3, 33);
            dgvSchedule.Name = "dgvSchedule";
            dgvSchedule.ReadOnly = true;
            dgvSchedule.RowHeadersVisible = false;
            dgvSchedule.Size = new Size(483, 508);
            dgvSchedule.TabIndex = 1;
            // 
            // panelBottom
            // 
            panelBottom.ColumnCount = 3;
            panelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            panelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            panelBottom.Controls.Add(btnClose, 1, 0);
            panelBottom.Dock = DockStyle.Fill;
            panelBottom.Location = new Point(3, 553);
            panelBottom.Name = "panelBottom";
            panelBottom.RowCount = 1;
            panelBottom.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            panelBottom.Size = new Size(1094, 44);
            panelBottom.TabIndex = 3;
            // 
            // btnClose
            // 
            btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            btnClose.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            btnClose.Location = new Point(497, 5);
            btnClose.Margin = new Padding(3, 5, 3, 5);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 34);
            btnClose.TabIndex = 0;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // ClassViewForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Honeydew;
            ClientSize = new Size(1100, 600);
            Controls.Add(tableLayoutPanel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            MinimumSize = new Size(800, 500);
            Name = "ClassViewForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Class View";
            WindowState = FormWindowState.Maximized;
            tableLayoutPanel1.ResumeLayout(false);
            panelLeft.ResumeLayout(false);
            panelLeft.PerformLayout();
            ((ISupportInitialize)bsClasses).EndInit();
            panelMiddle.ResumeLayout(false);
            panelMiddle.PerformLayout();
            ((ISupportInitialize)dgvTaught).EndInit();
            panelRight.ResumeLayout(false);
            panelRight.PerformLayout();
            ((ISupportInitialize)dgvSchedule).EndInit();
            panelBottom.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
