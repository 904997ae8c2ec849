namespace WelriFen.App
{
    partial class CourseScheduleForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bsTeachers;
        private System.Windows.Forms.BindingSource bsDelivery;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnDelivery;
        private System.Windows.Forms.ToolStripButton btnStandardSchedule;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private System.Windows.Forms.DataGridView dataGridViewTeachers;
        private System.Windows.Forms.DataGridViewTextBoxColumn hTeacherName;
        private System.Windows.Forms.DataGridViewTextBoxColumn hTeacherBranch;
        private System.Windows.Forms.DataGridView dataGridViewDelivery;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Remaining;
        private System.Windows.Forms.TableLayoutPanel tlpStats;
        private System.Windows.Forms.Label labelTotalHours;
        private System.Windows.Forms.TextBox txtTotalHours;
        private System.Windows.Forms.Label labelAssignedHours;
        private System.Windows.Forms.TextBox txtAssignedHours;
        private System.Windows.Forms.Label labelRemainHours;
        private System.Windows.Forms.TextBox txtRemainHours;
        private ScheduleGrid SG;
        private System.Windows.Forms.ToolStripButton btnDeallocate;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnClassView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnExit;
        private System.Windows.Forms.ToolStripDropDownButton btnLocations;
        private System.Windows.Forms.ToolStripMenuItem miModeSchedule;
        private System.Windows.Forms.ToolStripMenuItem miModeLocations;
        private System.Windows.Forms.DataGridView dgvLocations;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem miEditLocations;
        private System.Windows.Forms.ToolStripButton btnSaveLocations;
        private System.Windows.Forms.BindingSource bsDuties;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocationId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPazartesi;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSali;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCarsamba;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPersembe;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCuma;
        private System.Windows.Forms.ToolStripButton btnLocation;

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
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CourseScheduleForm));
            bsTeachers = new System.Windows.Forms.BindingSource(components);
            bsDelivery = new System.Windows.Forms.BindingSource(components);
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            btnDelivery = new System.Windows.Forms.ToolStripButton();
            btnStandardSchedule = new System.Windows.Forms.ToolStripButton();
            btnDeallocate = new System.Windows.Forms.ToolStripButton();
            btnPrint = new System.Windows.Forms.ToolStripButton();
            btnLocations = new System.Windows.Forms.ToolStripDropDownButton();
            miModeSchedule = new System.Windows.Forms.ToolStripMenuItem();
            miModeLocations = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            miEditLocations = new System.Windows.Forms.ToolStripMenuItem();
            btnSaveLocations = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            btnExit = new System.Windows.Forms.ToolStripButton();
            btnClassView = new System.Windows.Forms.ToolStripButton();
            btnLocation = new System.Windows.Forms.ToolStripButton();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            pnlTop = new System.Windows.Forms.Panel();
            dgvLocations = new System.Windows.Forms.DataGridView();
            colLocationId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colLocation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPazartesi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSali = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCarsamba = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colPersembe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colCuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            bsDuties = new System.Windows.Forms.BindingSource(components);
            SG = new ScheduleGrid();
            tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            dataGridViewTeachers = new System.Windows.Forms.DataGridView();
            hTeacherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            hTeacherBranch = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewDelivery = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Remaining = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tlpStats = new System.Windows.Forms.TableLayoutPanel();
            labelTotalHours = new System.Windows.Forms.Label();
            txtTotalHours = new System.Windows.Forms.TextBox();
            labelAssignedHours = new System.Windows.Forms.Label();
            txtAssignedHours = new System.Windows.Forms.TextBox();
            labelRemainHours = new System.Windows.Forms.Label();
            txtRemainHours = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)bsTeachers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsDelivery).BeginInit();
            toolStrip1.SuspendLayout();
            tlpMain.SuspendLayout();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvLocations).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsDuties).BeginInit();
            tlpBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewTeachers).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDelivery).BeginInit();
            tlpStats.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.AutoSize = false;
            toolStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnDelivery, btnStandardSchedule, btnDeallocate, btnPrint, btnLocations, btnSaveLocations, toolStripSeparator1, btnExit, btnClassView, btnLocation });
            toolStrip1.Location = new System.Drawing.Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(961, 80);
            toolStrip1.TabIndex = 25;
            toolStrip1.Text = "toolStrip1";
            // 
            // btnDelivery
            // 
            btnDelivery.AutoSize = false;
            btnDelivery.BackgroundImage = WelriFen.App.Properties.Resources.flexible_run;
            btnDelivery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnDelivery.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDelivery.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDelivery.Margin = new System.Windows.Forms.Padding(6);
            btnDelivery.Name = "btnDelivery";
            btnDelivery.Size = new System.Drawing.Size(64, 64);
            btnDelivery.Text = "Perform automatic scheduling";
            btnDelivery.Click += btnDelivery_Click;
            // 
            // btnStandardSchedule
            // 
            btnStandardSchedule.AutoSize = false;
            btnStandardSchedule.BackgroundImage = WelriFen.App.Properties.Resources.standard_run;
            btnStandardSchedule.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnStandardSchedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnStandardSchedule.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnStandardSchedule.Margin = new System.Windows.Forms.Padding(6);
            btnStandardSchedule.Name = "btnStandardSchedule";
            btnStandardSchedule.Size = new System.Drawing.Size(64, 64);
            btnStandardSchedule.Text = "Standard scheduling (strict placement)";
            btnStandardSchedule.Click += btnStandardSchedule_Click;
            // 
            // btnDeallocate
            // 
            btnDeallocate.AutoSize = false;
            btnDeallocate.BackgroundImage = WelriFen.App.Properties.Resources.wipe_data;
            btnDeallocate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnDeallocate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDeallocate.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDeallocate.Margin = new System.Windows.Forms.Padding(6);
            btnDeallocate.Name = "btnDeallocate";
            btnDeallocate.Size = new System.Drawing.Size(52, 52);
            btnDeallocate.Text = "Deallocate schedule";
            btnDeallocate.Click += btnDeallocate_Click;
            // 
            // btnPrint
            // 
            btnPrint.AutoSize = false;
            btnPrint.BackgroundImage = WelriFen.App.Properties.Resources.pdf;
            btnPrint.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnPrint.Margin = new System.Windows.Forms.Padding(6);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(52, 52);
            btnPrint.Text = "Save as PDF";
            btnPrint.Click += btnPrint_Click;
            // 
            // btnLocations
            // 
            btnLocations.AutoSize = false;
            btnLocations.BackgroundImage = WelriFen.App.Properties.Resources.location;
            btnLocations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnLocations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnLocations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { miModeSchedule, miModeLocations, toolStripMenuItem1, miEditLocations });
            btnLocations.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLocations.Margin = new System.Windows.Forms.Padding(6);
            btnLocations.Name = "btnLocations";
            btnLocations.Size = new System.Drawing.Size(52, 52);
            btnLocations.Text = "Duty Locations";
            // 
            // miModeSchedule
            // 
            miModeSchedule.Checked = true;
            miModeSchedule.CheckState = System.Windows.Forms.CheckState.Checked;
            miModeSchedule.Name = "miModeSchedule";
            miModeSchedule.Size = new System.Drawing.Size(157, 22);
            miModeSchedule.Text = "&Schedule";
            miModeSchedule.Click += miModeSchedule_Click;
            // 
            // miModeLocations
            // 
            miModeLocations.Name = "miModeLocations";
            miModeLocations.Size = new System.Drawing.Size(157, 22);
            miModeLocations.Text = "&Locations";
            miModeLocations.Click += miModeLocations_Click;
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(154, 6);
            // 
            // miEditLocations
            // 
            miEditLocations.Name = "miEditLocations";
            miEditLocations.Size = new System.Drawing.Size(157, 22);
            miEditLocations.Text = "&Edit Locations...";
            miEditLocations.Click += miEditLocations_Click;
            // 
            // btnSaveLocations
            // 
            btnSaveLocations.AutoSize = false;
            btnSaveLocations.BackgroundImage = WelriFen.App.Properties.Resources.save;
            btnSaveLocations.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnSaveLocations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSaveLocations.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSaveLocations.Margin = new System.Windows.Forms.Padding(6);
            btnSaveLocations.Name = "btnSaveLocations";
            btnSaveLocations.Size = new System.Drawing.Size(52, 52);
            btnSaveLocations.Text = "Save Duty Locations";
            btnSaveLocations.Click += btnSaveLocations_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 80);
            // 
            // btnExit
            // 
            btnExit.AutoSize = false;
            btnExit.BackgroundImage = WelriFen.App.Properties.Resources.exits;
            btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnExit.Margin = new System.Windows.Forms.Padding(6);
            btnExit.Name = "btnExit";
            btnExit.Size = new System.Drawing.Size(52, 52);
            btnExit.Text = "Exit";
            btnExit.Click += btnExit_Click;
            // 
            // btnClassView
            // 
            btnClassView.AutoSize = false;
            btnClassView.BackgroundImage = WelriFen.App.Properties.Resources.class_view;
            btnClassView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnClassView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnClassView.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClassView.Margin = new System.Windows.Forms.Padding(6);
            btnClassView.Name = "btnClassView";
            btnClassView.Size = new System.Drawing.Size(120, 64);
            btnClassView.Text = "Class View";
            btnClassView.Click += btnClassView_Click;
            // 
            // btnLocation
            // 
            btnLocation.AutoSize = false;
            btnLocation.BackgroundImage = WelriFen.App.Properties.Resources.IMG_20260531_WA0003;
            btnLocation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            btnLocation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnLocation.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnLocation.Margin = new System.Windows.Forms.Padding(6);
            btnLocation.Name = "btnLocation";
            btnLocation.Size = new System.Drawing.Size(120, 64);
            btnLocation.Text = "Assignment";
            btnLocation.Click += btnLocation_Click;
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(pnlTop, 0, 0);
            tlpMain.Controls.Add(tlpBottom, 0, 1);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 80);
            tlpMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(961, 481);
            tlpMain.TabIndex = 26;
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(dgvLocations);
            pnlTop.Controls.Add(SG);
            pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlTop.Location = new System.Drawing.Point(3, 3);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new System.Drawing.Size(955, 234);
            pnlTop.TabIndex = 28;
            // 
            // dgvLocations
            // 
            dgvLocations.AllowUserToAddRows = false;
            dgvLocations.AllowUserToDeleteRows = false;
            dgvLocations.AutoGenerateColumns = false;
            dgvLocations.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvLocations.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dgvLocations.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colLocationId, colLocation, colPazartesi, colSali, colCarsamba, colPersembe, colCuma });
            dgvLocations.DataSource = bsDuties;
            dgvLocations.Dock = System.Windows.Forms.DockStyle.Fill;
            dgvLocations.Location = new System.Drawing.Point(0, 0);
            dgvLocations.Name = "dgvLocations";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dgvLocations.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvLocations.RowTemplate.Height = 50;
            dgvLocations.Size = new System.Drawing.Size(955, 234);
            dgvLocations.TabIndex = 27;
            dgvLocations.Visible = false;
            dgvLocations.CellEndEdit += dgvLocations_CellEndEdit;
            // 
            // colLocationId
            // 
            colLocationId.DataPropertyName = "LocationId";
            colLocationId.HeaderText = "Id";
            colLocationId.Name = "colLocationId";
            colLocationId.Visible = false;
            // 
            // colLocation
            // 
            colLocation.DataPropertyName = "LocationName";
            colLocation.HeaderText = "Location";
            colLocation.Name = "colLocation";
            colLocation.ReadOnly = true;
            colLocation.Width = 150;
            // 
            // colPazartesi
            // 
            colPazartesi.DataPropertyName = "Mo";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            colPazartesi.DefaultCellStyle = dataGridViewCellStyle3;
            colPazartesi.HeaderText = "Pazartesi";
            colPazartesi.MaxInputLength = 100;
            colPazartesi.Name = "colPazartesi";
            colPazartesi.Width = 150;
            // 
            // colSali
            // 
            colSali.DataPropertyName = "Tu";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            colSali.DefaultCellStyle = dataGridViewCellStyle4;
            colSali.HeaderText = "Sali";
            colSali.MaxInputLength = 100;
            colSali.Name = "colSali";
            colSali.Width = 150;
            // 
            // colCarsamba
            // 
            colCarsamba.DataPropertyName = "We";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            colCarsamba.DefaultCellStyle = dataGridViewCellStyle5;
            colCarsamba.HeaderText = "Çarşamba";
            colCarsamba.MaxInputLength = 100;
            colCarsamba.Name = "colCarsamba";
            colCarsamba.Width = 150;
            // 
            // colPersembe
            // 
            colPersembe.DataPropertyName = "Th";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            colPersembe.DefaultCellStyle = dataGridViewCellStyle6;
            colPersembe.HeaderText = "Perşembe";
            colPersembe.MaxInputLength = 100;
            colPersembe.Name = "colPersembe";
            colPersembe.Width = 150;
            // 
            // colCuma
            // 
            colCuma.DataPropertyName = "Fr";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            colCuma.DefaultCellStyle = dataGridViewCellStyle7;
            colCuma.HeaderText = "Cuma";
            colCuma.MaxInputLength = 100;
            colCuma.Name = "colCuma";
            colCuma.Width = 150;
            // 
            // bsDuties
            // 
            bsDuties.AllowNew = false;
            // 
            // SG
            // 
            SG.Dock = System.Windows.Forms.DockStyle.Fill;
            SG.Location = new System.Drawing.Point(0, 0);
            SG.Name = "SG";
            SG.Size = new System.Drawing.Size(955, 234);
            SG.TabIndex = 27;
            SG.ScheduleCellClicked += SG_ScheduleCellClicked;
            // 
            // tlpBottom
            // 
            tlpBottom.ColumnCount = 3;
            tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            tlpBottom.Controls.Add(dataGridViewTeachers, 0, 0);
            tlpBottom.Controls.Add(dataGridViewDelivery, 1, 0);
            tlpBottom.Controls.Add(tlpStats, 2, 0);
            tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBottom.Location = new System.Drawing.Point(4, 245);
            tlpBottom.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            tlpBottom.Name = "tlpBottom";
            tlpBottom.RowCount = 1;
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 331F));
            tlpBottom.Size = new System.Drawing.Size(953, 231);
            tlpBottom.TabIndex = 0;
            // 
            // dataGridViewTeachers
            // 
            dataGridViewTeachers.AllowUserToAddRows = false;
            dataGridViewTeachers.AllowUserToDeleteRows = false;
            dataGridViewTeachers.AllowUserToResizeRows = false;
            dataGridViewTeachers.AutoGenerateColumns = false;
            dataGridViewTeachers.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewTeachers.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewTeachers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewTeachers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewTeachers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { hTeacherName, hTeacherBranch });
            dataGridViewTeachers.DataSource = bsTeachers;
            dataGridViewTeachers.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewTeachers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dataGridViewTeachers.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewTeachers.Location = new System.Drawing.Point(6, 8);
            dataGridViewTeachers.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            dataGridViewTeachers.MultiSelect = false;
            dataGridViewTeachers.Name = "dataGridViewTeachers";
            dataGridViewTeachers.ReadOnly = true;
            dataGridViewTeachers.RowHeadersVisible = false;
            dataGridViewTeachers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewTeachers.Size = new System.Drawing.Size(301, 215);
            dataGridViewTeachers.StandardTab = true;
            dataGridViewTeachers.TabIndex = 26;
            dataGridViewTeachers.SelectionChanged += DataGridViewTeachers_SelectionChanged;
            // 
            // hTeacherName
            // 
            hTeacherName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            hTeacherName.DataPropertyName = "Name";
            hTeacherName.FillWeight = 60F;
            hTeacherName.HeaderText = "TeacherName";
            hTeacherName.MinimumWidth = 50;
            hTeacherName.Name = "hTeacherName";
            hTeacherName.ReadOnly = true;
            hTeacherName.ToolTipText = "Teacher Name";
            // 
            // hTeacherBranch
            // 
            hTeacherBranch.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            hTeacherBranch.DataPropertyName = "TeacherBranch";
            hTeacherBranch.FillWeight = 40F;
            hTeacherBranch.HeaderText = "Branch";
            hTeacherBranch.MinimumWidth = 50;
            hTeacherBranch.Name = "hTeacherBranch";
            hTeacherBranch.ReadOnly = true;
            hTeacherBranch.ToolTipText = "Teacher Branch";
            // 
            // dataGridViewDelivery
            // 
            dataGridViewDelivery.AllowUserToAddRows = false;
            dataGridViewDelivery.AllowUserToDeleteRows = false;
            dataGridViewDelivery.AllowUserToResizeRows = false;
            dataGridViewDelivery.AutoGenerateColumns = false;
            dataGridViewDelivery.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridViewDelivery.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewDelivery.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewDelivery.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewDelivery.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn8, dataGridViewTextBoxColumn9, Remaining });
            dataGridViewDelivery.DataSource = bsDelivery;
            dataGridViewDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewDelivery.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            dataGridViewDelivery.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridViewDelivery.Location = new System.Drawing.Point(319, 8);
            dataGridViewDelivery.Margin = new System.Windows.Forms.Padding(6, 8, 7, 8);
            dataGridViewDelivery.MultiSelect = false;
            dataGridViewDelivery.Name = "dataGridViewDelivery";
            dataGridViewDelivery.ReadOnly = true;
            dataGridViewDelivery.RowHeadersVisible = false;
            dataGridViewDelivery.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewDelivery.Size = new System.Drawing.Size(456, 215);
            dataGridViewDelivery.StandardTab = true;
            dataGridViewDelivery.TabIndex = 27;
            dataGridViewDelivery.SelectionChanged += DataGridViewDelivery_SelectionChanged;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.DataPropertyName = "ClassName";
            dataGridViewTextBoxColumn6.FillWeight = 50F;
            dataGridViewTextBoxColumn6.HeaderText = "ClassName";
            dataGridViewTextBoxColumn6.MinimumWidth = 50;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.ToolTipText = "Class Name";
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn8.DataPropertyName = "SubjectName";
            dataGridViewTextBoxColumn8.FillWeight = 78.59282F;
            dataGridViewTextBoxColumn8.HeaderText = "SubjectName";
            dataGridViewTextBoxColumn8.MinimumWidth = 50;
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.ReadOnly = true;
            dataGridViewTextBoxColumn8.ToolTipText = "Lesson Name";
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn9.DataPropertyName = "LessonWeeklyHours";
            dataGridViewTextBoxColumn9.FillWeight = 30F;
            dataGridViewTextBoxColumn9.HeaderText = "W.L.H";
            dataGridViewTextBoxColumn9.MinimumWidth = 50;
            dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            dataGridViewTextBoxColumn9.ReadOnly = true;
            dataGridViewTextBoxColumn9.ToolTipText = "Weekly Lesson Hours";
            // 
            // Remaining
            // 
            Remaining.DataPropertyName = "Remaining";
            Remaining.HeaderText = "Remaining";
            Remaining.Name = "Remaining";
            Remaining.ReadOnly = true;
            // 
            // tlpStats
            // 
            tlpStats.ColumnCount = 1;
            tlpStats.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpStats.Controls.Add(labelTotalHours, 0, 0);
            tlpStats.Controls.Add(txtTotalHours, 0, 1);
            tlpStats.Controls.Add(labelAssignedHours, 0, 2);
            tlpStats.Controls.Add(txtAssignedHours, 0, 3);
            tlpStats.Controls.Add(labelRemainHours, 0, 4);
            tlpStats.Controls.Add(txtRemainHours, 0, 5);
            tlpStats.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpStats.Location = new System.Drawing.Point(785, 3);
            tlpStats.Name = "tlpStats";
            tlpStats.RowCount = 7;
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpStats.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tlpStats.Size = new System.Drawing.Size(165, 225);
            tlpStats.TabIndex = 28;
            // 
            // labelTotalHours
            // 
            labelTotalHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelTotalHours.AutoEllipsis = true;
            labelTotalHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelTotalHours.ForeColor = System.Drawing.Color.Navy;
            labelTotalHours.Location = new System.Drawing.Point(31, 7);
            labelTotalHours.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            labelTotalHours.Name = "labelTotalHours";
            labelTotalHours.Size = new System.Drawing.Size(103, 20);
            labelTotalHours.TabIndex = 25;
            labelTotalHours.Text = "Total Hours";
            labelTotalHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtTotalHours
            // 
            txtTotalHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            txtTotalHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtTotalHours.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
            txtTotalHours.Location = new System.Drawing.Point(45, 33);
            txtTotalHours.Name = "txtTotalHours";
            txtTotalHours.ReadOnly = true;
            txtTotalHours.Size = new System.Drawing.Size(75, 26);
            txtTotalHours.TabIndex = 26;
            txtTotalHours.Text = "0";
            txtTotalHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelAssignedHours
            // 
            labelAssignedHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelAssignedHours.AutoEllipsis = true;
            labelAssignedHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelAssignedHours.ForeColor = System.Drawing.Color.Blue;
            labelAssignedHours.Location = new System.Drawing.Point(15, 67);
            labelAssignedHours.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            labelAssignedHours.Name = "labelAssignedHours";
            labelAssignedHours.Size = new System.Drawing.Size(134, 20);
            labelAssignedHours.TabIndex = 25;
            labelAssignedHours.Text = "Assigned Hours";
            labelAssignedHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtAssignedHours
            // 
            txtAssignedHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            txtAssignedHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtAssignedHours.ForeColor = System.Drawing.Color.FromArgb(0, 64, 0);
            txtAssignedHours.Location = new System.Drawing.Point(45, 93);
            txtAssignedHours.Name = "txtAssignedHours";
            txtAssignedHours.ReadOnly = true;
            txtAssignedHours.Size = new System.Drawing.Size(75, 26);
            txtAssignedHours.TabIndex = 26;
            txtAssignedHours.Text = "0";
            txtAssignedHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelRemainHours
            // 
            labelRemainHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            labelRemainHours.AutoEllipsis = true;
            labelRemainHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelRemainHours.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            labelRemainHours.Location = new System.Drawing.Point(15, 127);
            labelRemainHours.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            labelRemainHours.Name = "labelRemainHours";
            labelRemainHours.Size = new System.Drawing.Size(134, 20);
            labelRemainHours.TabIndex = 25;
            labelRemainHours.Text = "Remain Hours";
            labelRemainHours.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtRemainHours
            // 
            txtRemainHours.Anchor = System.Windows.Forms.AnchorStyles.None;
            txtRemainHours.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            txtRemainHours.ForeColor = System.Drawing.Color.Red;
            txtRemainHours.Location = new System.Drawing.Point(45, 153);
            txtRemainHours.Name = "txtRemainHours";
            txtRemainHours.ReadOnly = true;
            txtRemainHours.Size = new System.Drawing.Size(75, 26);
            txtRemainHours.TabIndex = 26;
            txtRemainHours.Text = "0";
            txtRemainHours.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CourseScheduleForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(961, 561);
            Controls.Add(tlpMain);
            Controls.Add(toolStrip1);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            MinimumSize = new System.Drawing.Size(650, 600);
            Name = "CourseScheduleForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "LESSON SCHEDULE ACCORDING TO TEACHERS";
            ((System.ComponentModel.ISupportInitialize)bsTeachers).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsDelivery).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            tlpMain.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvLocations).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsDuties).EndInit();
            tlpBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewTeachers).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridViewDelivery).EndInit();
            tlpStats.ResumeLayout(false);
            tlpStats.PerformLayout();
            ResumeLayout(false);

        }

        #endregion
    }
}
