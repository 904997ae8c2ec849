using System.Drawing;
using System.Windows.Forms;

namespace WelriFen.App
{
    partial class TeacherDeliveryForm
    {
        
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {  
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeacherDeliveryForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            dataGridViewTeachers = new DataGridView();
            hTeacherName = new DataGridViewTextBoxColumn();
            hTeacherBranch = new DataGridViewTextBoxColumn();
            Monday = new DataGridViewCheckBoxColumn();
            Tuesday = new DataGridViewCheckBoxColumn();
            Wednesday = new DataGridViewCheckBoxColumn();
            Thursday = new DataGridViewCheckBoxColumn();
            Friday = new DataGridViewCheckBoxColumn();
            bsTeachers = new BindingSource(components);
            tableLayoutPanel5 = new TableLayoutPanel();
            labelDelivery = new Label();
            labelTaughtTitle = new Label();
            dataGridViewTaught = new DataGridView();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            bsTaught = new BindingSource(components);
            dataGridViewDelivery = new DataGridView();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            colTeacher2 = new DataGridViewComboBoxColumn();
            bsDelivery = new BindingSource(components);
            labelClassroomsTitle = new Label();
            dataGridViewClassrooms = new DataGridView();
            hClassName = new DataGridViewTextBoxColumn();
            bsClasses = new BindingSource(components);
            labelTeachers = new Label();
            panelBulletinBoard = new Panel();
            tableLayoutPanel6 = new TableLayoutPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            txtLessonCounts = new Label();
            labelLessons = new Label();
            txtClassCounts = new Label();
            labelClasses = new Label();
            txtTotalHours = new Label();
            labelTotalHours = new Label();
            tableLayoutPanel4 = new TableLayoutPanel();
            btnFetch = new Button();
            btnExit = new Button();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTeachers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsTeachers).BeginInit();
            tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTaught).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsTaught).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDelivery).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsDelivery).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewClassrooms).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsClasses).BeginInit();
            tableLayoutPanel6.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(labelTeachers, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel6, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(922, 537);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(dataGridViewTeachers, 0, 0);
            tableLayoutPanel2.Controls.Add(tableLayoutPanel5, 0, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 38);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(916, 446);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // dataGridViewTeachers
            // 
            dataGridViewTeachers.AllowUserToAddRows = false;
            dataGridViewTeachers.AllowUserToDeleteRows = false;
            dataGridViewTeachers.AllowUserToResizeRows = false;
            dataGridViewTeachers.AutoGenerateColumns = false;
            dataGridViewTeachers.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTeachers.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewTeachers.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewTeachers.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTeachers.Columns.AddRange(new DataGridViewColumn[] { hTeacherName, hTeacherBranch, Monday, Tuesday, Wednesday, Thursday, Friday });
            dataGridViewTeachers.DataSource = bsTeachers;
            dataGridViewTeachers.Dock = DockStyle.Fill;
            dataGridViewTeachers.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewTeachers.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewTeachers.Location = new System.Drawing.Point(0, 0);
            dataGridViewTeachers.Margin = new Padding(0);
            dataGridViewTeachers.MultiSelect = false;
            dataGridViewTeachers.Name = "dataGridViewTeachers";
            dataGridViewTeachers.RowHeadersVisible = false;
            dataGridViewTeachers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTeachers.Size = new System.Drawing.Size(916, 178);
            dataGridViewTeachers.StandardTab = true;
            dataGridViewTeachers.TabIndex = 25;
            dataGridViewTeachers.CellContentClick += dataGridViewTeachers_CellContentClick;
            dataGridViewTeachers.SelectionChanged += dataGridViewTeachers_SelectionChanged;
            // 
            // hTeacherName
            // 
            hTeacherName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            hTeacherName.DataPropertyName = "Name";
            hTeacherName.FillWeight = 50F;
            hTeacherName.HeaderText = "TeacherName";
            hTeacherName.MinimumWidth = 50;
            hTeacherName.Name = "hTeacherName";
            hTeacherName.ToolTipText = "Teacher Name";
            // 
            // hTeacherBranch
            // 
            hTeacherBranch.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            hTeacherBranch.DataPropertyName = "TeacherBranch";
            hTeacherBranch.FillWeight = 50F;
            hTeacherBranch.HeaderText = "Branch";
            hTeacherBranch.MinimumWidth = 50;
            hTeacherBranch.Name = "hTeacherBranch";
            hTeacherBranch.ToolTipText = "Teacher Branch";
            // 
            // Monday
            // 
            Monday.DataPropertyName = "Mo";
            Monday.HeaderText = "Monday";
            Monday.Name = "Monday";
            // 
            // Tuesday
            // 
            Tuesday.DataPropertyName = "Tu";
            Tuesday.HeaderText = "Tuesday";
            Tuesday.Name = "Tuesday";
            // 
            // Wednesday
            // 
            Wednesday.DataPropertyName = "We";
            Wednesday.HeaderText = "Wednesday";
            Wednesday.Name = "Wednesday";
            // 
            // Thursday
            // 
            Thursday.DataPropertyName = "Th";
            Thursday.HeaderText = "Thursday";
            Thursday.Name = "Thursday";
            // 
            // Friday
            // 
            Friday.DataPropertyName = "Fr";
            Friday.HeaderText = "Friday";
            Friday.Name = "Friday";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.ColumnCount = 3;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            tableLayoutPanel5.Controls.Add(labelDelivery, 2, 0);
            tableLayoutPanel5.Controls.Add(labelTaughtTitle, 1, 0);
            tableLayoutPanel5.Controls.Add(dataGridViewTaught, 1, 1);
            tableLayoutPanel5.Controls.Add(dataGridViewDelivery, 2, 1);
            tableLayoutPanel5.Controls.Add(labelClassroomsTitle, 0, 0);
            tableLayoutPanel5.Controls.Add(dataGridViewClassrooms, 0, 1);
            tableLayoutPanel5.Controls.Add(panelBulletinBoard, 1, 0);
            tableLayoutPanel5.SetColumnSpan(panelBulletinBoard, 2);                        // Span 2 cols
            tableLayoutPanel5.SetRowSpan(panelBulletinBoard, 2);                           // Span 2 rows
            tableLayoutPanel5.Dock = DockStyle.Fill;
            tableLayoutPanel5.Location = new System.Drawing.Point(0, 178);
            tableLayoutPanel5.Margin = new Padding(0);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new System.Drawing.Size(916, 268);
            tableLayoutPanel5.TabIndex = 26;
            // 
            // labelDelivery
            // 
            labelDelivery.Anchor = AnchorStyles.None;
            labelDelivery.AutoEllipsis = true;
            labelDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelDelivery.ForeColor = System.Drawing.Color.Navy;
            labelDelivery.Location = new System.Drawing.Point(461, 17);
            labelDelivery.Margin = new Padding(0, 5, 0, 0);
            labelDelivery.Name = "labelDelivery";
            labelDelivery.Size = new System.Drawing.Size(314, 20);
            labelDelivery.TabIndex = 24;
            labelDelivery.Text = "LESSONS GIVEN TO THE TEACHER";
            labelDelivery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTaughtTitle
            // 
            labelTaughtTitle.Anchor = AnchorStyles.None;
            labelTaughtTitle.AutoEllipsis = true;
            labelTaughtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTaughtTitle.ForeColor = System.Drawing.Color.Navy;
            labelTaughtTitle.Location = new System.Drawing.Point(137, 17);
            labelTaughtTitle.Margin = new Padding(0, 5, 0, 0);
            labelTaughtTitle.Name = "labelTaughtTitle";
            labelTaughtTitle.Size = new System.Drawing.Size(183, 20);
            labelTaughtTitle.TabIndex = 25;
            labelTaughtTitle.Text = "LESSONS TAUGHT IN CLASS";
            labelTaughtTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewTaught
            // 
            dataGridViewTaught.AllowUserToAddRows = false;
            dataGridViewTaught.AllowUserToDeleteRows = false;
            dataGridViewTaught.AllowUserToResizeRows = false;
            dataGridViewTaught.AutoGenerateColumns = false;
            dataGridViewTaught.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTaught.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewTaught.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewTaught.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTaught.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4 });
            dataGridViewTaught.DataSource = bsTaught;
            dataGridViewTaught.Dock = DockStyle.Fill;
            dataGridViewTaught.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewTaught.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewTaught.Location = new System.Drawing.Point(137, 50);
            dataGridViewTaught.Margin = new Padding(0);
            dataGridViewTaught.MultiSelect = false;
            dataGridViewTaught.Name = "dataGridViewTaught";
            dataGridViewTaught.RowHeadersVisible = false;
            dataGridViewTaught.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTaught.Size = new System.Drawing.Size(183, 218);
            dataGridViewTaught.StandardTab = true;
            dataGridViewTaught.TabIndex = 23;
            dataGridViewTaught.CellDoubleClick += dataGridViewTaught_CellDoubleClick;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.DataPropertyName = "SubjectName";
            dataGridViewTextBoxColumn3.HeaderText = "SubjectName";
            dataGridViewTextBoxColumn3.MinimumWidth = 50;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ToolTipText = "Lesson Name";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewTextBoxColumn4.DataPropertyName = "LessonWeeklyHours";
            dataGridViewTextBoxColumn4.FillWeight = 50F;
            dataGridViewTextBoxColumn4.HeaderText = "W.L.H.";
            dataGridViewTextBoxColumn4.MinimumWidth = 50;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridViewTextBoxColumn4.ToolTipText = "Weekly Lesson Hours";
            dataGridViewTextBoxColumn4.Width = 70;
            // 
            // dataGridViewDelivery
            // 
            dataGridViewDelivery.AllowUserToAddRows = false;
            dataGridViewDelivery.AllowUserToDeleteRows = false;
            dataGridViewDelivery.AllowUserToResizeRows = false;
            dataGridViewDelivery.AutoGenerateColumns = false;
            dataGridViewDelivery.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewDelivery.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewDelivery.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewDelivery.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDelivery.Columns.AddRange(new DataGridViewColumn[] {
                dataGridViewTextBoxColumn6,
                Column1,
                Column2,
                colTeacher2
            });
            dataGridViewDelivery.DataSource = bsDelivery;
            dataGridViewDelivery.Dock = DockStyle.Fill;
            dataGridViewDelivery.EditMode = DataGridViewEditMode.EditOnEnter;
            dataGridViewDelivery.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewDelivery.Location = new System.Drawing.Point(320, 50);
            dataGridViewDelivery.Margin = new Padding(0);
            dataGridViewDelivery.MultiSelect = false;
            dataGridViewDelivery.Name = "dataGridViewDelivery";
            dataGridViewDelivery.RowHeadersVisible = false;
            dataGridViewDelivery.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewDelivery.Size = new System.Drawing.Size(596, 218);
            dataGridViewDelivery.StandardTab = true;
            dataGridViewDelivery.TabIndex = 26;
            dataGridViewDelivery.CellDoubleClick += dataGridViewDelivery_CellDoubleClick;
            dataGridViewDelivery.CellEndEdit += dataGridViewDelivery_CellEndEdit;
            dataGridViewDelivery.DataError += dataGridViewDelivery_DataError;
            dataGridViewDelivery.CellFormatting += dataGridViewDelivery_CellFormatting;
            dataGridViewDelivery.CurrentCellDirtyStateChanged += dataGridViewDelivery_CurrentCellDirtyStateChanged;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.DataPropertyName = "ClassName";
            dataGridViewTextBoxColumn6.FillWeight = 64.63985F;
            dataGridViewTextBoxColumn6.HeaderText = "ClassName";
            dataGridViewTextBoxColumn6.MinimumWidth = 50;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.ToolTipText = "Class Name";
            // 
            // Column1
            // 
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Column1.DataPropertyName = "SubjectName";
            Column1.FillWeight = 80.55816F;
            Column1.HeaderText = "SubjectName";
            Column1.MinimumWidth = 50;
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.ToolTipText = "Lesson Name";
            // 
            // Column2
            // 
            Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            Column2.DataPropertyName = "LessonWeeklyHours";
            Column2.FillWeight = 18.40979F;
            Column2.HeaderText = "W.L.H";
            Column2.MinimumWidth = 50;
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.ToolTipText = "Weekly Lesson Hours";
            Column2.Width = 78;
            // 
            // colTeacher2
            // 
            colTeacher2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colTeacher2.DataPropertyName = "Teacher2Id";
            colTeacher2.HeaderText = "Teacher 2";
            colTeacher2.Name = "colTeacher2";
            // 
            // labelClassroomsTitle
            // 
            labelClassroomsTitle.Anchor = AnchorStyles.None;
            labelClassroomsTitle.AutoEllipsis = true;
            labelClassroomsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelClassroomsTitle.ForeColor = System.Drawing.Color.Navy;
            labelClassroomsTitle.Location = new System.Drawing.Point(2, 17);
            labelClassroomsTitle.Margin = new Padding(0, 5, 0, 0);
            labelClassroomsTitle.Name = "labelClassroomsTitle";
            labelClassroomsTitle.Size = new System.Drawing.Size(132, 20);
            labelClassroomsTitle.TabIndex = 24;
            labelClassroomsTitle.Text = "CLASSROOMS";
            labelClassroomsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewClassrooms
            // 
            dataGridViewClassrooms.AllowDrop = true;
            dataGridViewClassrooms.AllowUserToAddRows = false;
            dataGridViewClassrooms.AllowUserToDeleteRows = false;
            dataGridViewClassrooms.AllowUserToResizeRows = false;
            dataGridViewClassrooms.AutoGenerateColumns = false;
            dataGridViewClassrooms.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewClassrooms.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewClassrooms.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewClassrooms.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewClassrooms.Columns.AddRange(new DataGridViewColumn[] { hClassName });
            dataGridViewClassrooms.DataSource = bsClasses;
            dataGridViewClassrooms.Dock = DockStyle.Fill;
            dataGridViewClassrooms.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewClassrooms.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewClassrooms.Location = new System.Drawing.Point(0, 50);
            dataGridViewClassrooms.Margin = new Padding(0);
            dataGridViewClassrooms.MultiSelect = false;
            dataGridViewClassrooms.Name = "dataGridViewClassrooms";
            dataGridViewClassrooms.ReadOnly = true;
            dataGridViewClassrooms.RowHeadersVisible = false;
            dataGridViewClassrooms.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewClassrooms.Size = new System.Drawing.Size(137, 218);
            dataGridViewClassrooms.StandardTab = true;
            dataGridViewClassrooms.TabIndex = 20;
            dataGridViewClassrooms.SelectionChanged += dataGridViewClassrooms_SelectionChanged;
            // 
            // hClassName
            // 
            hClassName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            hClassName.DataPropertyName = "Name";
            hClassName.FillWeight = 70F;
            hClassName.HeaderText = "ClassName";
            hClassName.MinimumWidth = 50;
            hClassName.Name = "hClassName";
            hClassName.ReadOnly = true;
            hClassName.ToolTipText = "Class Name";
            // 
            // labelTeachers
            // 
            labelTeachers.Anchor = AnchorStyles.None;
            labelTeachers.AutoEllipsis = true;
            labelTeachers.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelTeachers.ForeColor = System.Drawing.Color.Navy;
            labelTeachers.Location = new System.Drawing.Point(395, 10);
            labelTeachers.Margin = new Padding(0, 5, 0, 0);
            labelTeachers.Name = "labelTeachers";
            labelTeachers.Size = new System.Drawing.Size(132, 20);
            labelTeachers.TabIndex = 24;
            labelTeachers.Text = "TEACHERS";
            labelTeachers.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelBulletinBoard
            // 
            panelBulletinBoard.Dock = DockStyle.Fill;
            panelBulletinBoard.Visible = false;
            panelBulletinBoard.BackColor = System.Drawing.Color.WhiteSmoke;
            panelBulletinBoard.BorderStyle = BorderStyle.FixedSingle;
            panelBulletinBoard.Padding = new Padding(5);
            panelBulletinBoard.Name = "panelBulletinBoard";
            // 
            // lblBulletinTitle
            // 
            lblBulletinTitle = new Label();
            lblBulletinTitle.Dock = DockStyle.Top;
            lblBulletinTitle.Height = 30;
            lblBulletinTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            lblBulletinTitle.ForeColor = System.Drawing.Color.Navy;
            lblBulletinTitle.Text = "CLASS BULLETIN BOARD";
            lblBulletinTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblBulletinTitle.Name = "lblBulletinTitle";
            // 
            // rtbBulletinBoard
            // 
            rtbBulletinBoard = new RichTextBox();
            rtbBulletinBoard.Dock = DockStyle.Fill;
            rtbBulletinBoard.ReadOnly = true;
            rtbBulletinBoard.BackColor = System.Drawing.Color.White;
            rtbBulletinBoard.Font = new System.Drawing.Font("Consolas", 10);
            rtbBulletinBoard.BorderStyle = BorderStyle.None;
            rtbBulletinBoard.Name = "rtbBulletinBoard";

            // Add controls to panel
            panelBulletinBoard.Controls.Add(rtbBulletinBoard);
            panelBulletinBoard.Controls.Add(lblBulletinTitle);

            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.ColumnCount = 3;
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tableLayoutPanel6.Controls.Add(tableLayoutPanel3, 0, 0);
            tableLayoutPanel6.Controls.Add(tableLayoutPanel4, 2, 0);
            tableLayoutPanel6.Dock = DockStyle.Fill;
            tableLayoutPanel6.Location = new System.Drawing.Point(3, 490);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 1;
            tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.Size = new System.Drawing.Size(916, 44);
            tableLayoutPanel6.TabIndex = 29;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 8;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(txtLessonCounts, 6, 0);
            tableLayoutPanel3.Controls.Add(labelLessons, 5, 0);
            tableLayoutPanel3.Controls.Add(txtClassCounts, 4, 0);
            tableLayoutPanel3.Controls.Add(labelClasses, 3, 0);
            tableLayoutPanel3.Controls.Add(txtTotalHours, 2, 0);
            tableLayoutPanel3.Controls.Add(labelTotalHours, 1, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new System.Drawing.Size(458, 44);
            tableLayoutPanel3.TabIndex = 27;
            // 
            // txtLessonCounts
            // 
            txtLessonCounts.Anchor = AnchorStyles.None;
            txtLessonCounts.AutoEllipsis = true;
            txtLessonCounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtLessonCounts.ForeColor = System.Drawing.Color.Green;
            txtLessonCounts.Location = new System.Drawing.Point(364, 14);
            txtLessonCounts.Margin = new Padding(0, 5, 0, 0);
            txtLessonCounts.Name = "txtLessonCounts";
            txtLessonCounts.Size = new System.Drawing.Size(30, 20);
            txtLessonCounts.TabIndex = 24;
            txtLessonCounts.Text = "0";
            txtLessonCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLessons
            // 
            labelLessons.Anchor = AnchorStyles.None;
            labelLessons.AutoEllipsis = true;
            labelLessons.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelLessons.ForeColor = System.Drawing.Color.Navy;
            labelLessons.Location = new System.Drawing.Point(299, 14);
            labelLessons.Margin = new Padding(0, 5, 0, 0);
            labelLessons.Name = "labelLessons";
            labelLessons.Size = new System.Drawing.Size(59, 20);
            labelLessons.TabIndex = 24;
            labelLessons.Text = "Lessons";
            labelLessons.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtClassCounts
            // 
            txtClassCounts.Anchor = AnchorStyles.None;
            txtClassCounts.AutoEllipsis = true;
            txtClassCounts.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtClassCounts.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            txtClassCounts.Location = new System.Drawing.Point(264, 14);
            txtClassCounts.Margin = new Padding(0, 5, 0, 0);
            txtClassCounts.Name = "txtClassCounts";
            txtClassCounts.Size = new System.Drawing.Size(30, 20);
            txtClassCounts.TabIndex = 24;
            txtClassCounts.Text = "0";
            txtClassCounts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelClasses
            // 
            labelClasses.Anchor = AnchorStyles.None;
            labelClasses.AutoEllipsis = true;
            labelClasses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelClasses.ForeColor = System.Drawing.Color.Navy;
            labelClasses.Location = new System.Drawing.Point(196, 14);
            labelClasses.Margin = new Padding(0, 5, 0, 0);
            labelClasses.Name = "labelClasses";
            labelClasses.Size = new System.Drawing.Size(66, 20);
            labelClasses.TabIndex = 24;
            labelClasses.Text = "Classes";
            labelClasses.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalHours
            // 
            txtTotalHours.Anchor = AnchorStyles.None;
            txtTotalHours.AutoEllipsis = true;
            txtTotalHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtTotalHours.ForeColor = System.Drawing.Color.Maroon;
            txtTotalHours.Location = new System.Drawing.Point(164, 14);
            txtTotalHours.Margin = new Padding(0, 5, 0, 0);
            txtTotalHours.Name = "txtTotalHours";
            txtTotalHours.Size = new System.Drawing.Size(30, 20);
            txtTotalHours.TabIndex = 24;
            txtTotalHours.Text = "0";
            txtTotalHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTotalHours
            // 
            labelTotalHours.Anchor = AnchorStyles.None;
            labelTotalHours.AutoEllipsis = true;
            labelTotalHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelTotalHours.ForeColor = System.Drawing.Color.Navy;
            labelTotalHours.Location = new System.Drawing.Point(69, 14);
            labelTotalHours.Margin = new Padding(0, 5, 0, 0);
            labelTotalHours.Name = "labelTotalHours";
            labelTotalHours.Size = new System.Drawing.Size(89, 20);
            labelTotalHours.TabIndex = 24;
            labelTotalHours.Text = "Total Hours";
            labelTotalHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 3;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel4.Controls.Add(btnFetch, 1, 0);
            tableLayoutPanel4.Controls.Add(btnExit, 2, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new System.Drawing.Point(641, 0);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new System.Drawing.Size(275, 44);
            tableLayoutPanel4.TabIndex = 28;
            // 
            // btnFetch
            // 
            btnFetch.Anchor = AnchorStyles.None;
            btnFetch.BackColor = System.Drawing.Color.LightSteelBlue; // Normal State
            btnFetch.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            btnFetch.ForeColor = System.Drawing.Color.Navy;
            btnFetch.Name = "btnFetch";
            btnFetch.Size = new System.Drawing.Size(70, 38);
            btnFetch.TabIndex = 27;
            btnFetch.Text = "Fetch";
            btnFetch.UseVisualStyleBackColor = false;
            btnFetch.Click += btnFetch_Click;
            // 
            // btnExit
            // 
            btnExit.Anchor = AnchorStyles.None;
            btnExit.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnExit.BackColor = System.Drawing.Color.Transparent;
            btnExit.BackgroundImage = WelriFen.App.Properties.Resources.exits;
            btnExit.BackgroundImageLayout = ImageLayout.Zoom;
            btnExit.Location = new System.Drawing.Point(200, 3);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(50, 38);
            btnExit.TabIndex = 26;
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += btnExit_Click;
            // 
            // TeacherDeliveryForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(922, 537);
            Controls.Add(tableLayoutPanel1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            Name = "TeacherDeliveryForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "TEACHER LESSON DELIVERY";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewTeachers).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsTeachers).EndInit();
            tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewTaught).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsTaught).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDelivery).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsDelivery).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewClassrooms).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsClasses).EndInit();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private BindingSource bsTeachers;
        private DataGridView dataGridViewClassrooms;
        private BindingSource bsClasses;
        private DataGridView dataGridViewTaught;
        private BindingSource bsTaught;
        private DataGridView dataGridViewTeachers;
        private Label labelClassroomsTitle;
        private Label labelTaughtTitle;
        private Label labelDelivery;
        private Label labelTeachers;
        private DataGridView dataGridViewDelivery;
        private Button btnExit;
        private TableLayoutPanel tableLayoutPanel3;
        private Label labelTotalHours;
        private TableLayoutPanel tableLayoutPanel4;
        private Label txtTotalHours;
        private Label labelClasses;
        private Label txtClassCounts;
        private Label labelLessons;
        private Label txtLessonCounts;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private DataGridViewTextBoxColumn hTeacherName;
        private DataGridViewTextBoxColumn hTeacherBranch;
        private DataGridViewCheckBoxColumn Monday;
        private DataGridViewCheckBoxColumn Tuesday;
        private DataGridViewCheckBoxColumn Wednesday;
        private DataGridViewCheckBoxColumn Thursday;
        private DataGridViewCheckBoxColumn Friday;
        private DataGridViewTextBoxColumn hClassName;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private BindingSource bsDelivery;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewComboBoxColumn colTeacher2;
        private Button btnFetch;
        private Panel panelBulletinBoard;
        private Label lblBulletinTitle;
        private RichTextBox rtbBulletinBoard;
    }
}
