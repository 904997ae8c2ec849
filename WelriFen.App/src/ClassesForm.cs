/*
 * Lists classrooms from the data service in a read-only grid and lets the user add, rename or
 * delete one through a name box and three buttons. Selecting a row copies its name into the box,
 * and each text change re-runs UpdateButtonStatus, which sets the buttons from the name's validity
 * and whether a row is selected. After each insert, update or delete, the box is cleared and
 * bsClasses gets a fresh GetClassrooms result, so the grid shows the service's current list. The
 * constructor must build the controls before loading data, because LoadData writes to bsClasses.
 */
using System;
using System.Windows.Forms;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App
{
    public class ClassesForm : DataForm
    {
        /// <summary>
        /// Owns bsClasses, which is created with this container, so disposing it in Dispose also
        /// releases the binding source.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.Label lbClassName;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelTopRight;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn hNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn hClassName;
        private System.Windows.Forms.BindingSource bsClasses;
        /// <summary>
        /// Initialized with the field, before the constructor body runs, so InitializeTooltips can
        /// configure it.
        /// </summary>
        private ToolTip toolTip = new ToolTip();

        public ClassesForm(IDataService dataService) : base(dataService)
        {
            // Must run first, since the tooltip, load and status steps all use controls that it
            // creates.
            InitializeComponent();
            InitializeTooltips();
            // Data must be bound before UpdateButtonStatus so the selection count reflects the
            // loaded rows.
            LoadData();
            UpdateButtonStatus();
        }

        private void InitializeTooltips() {
            // Values are milliseconds: a tip appears after one second of hovering, stays five
            // seconds, and takes half a second to reappear when moving between buttons.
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
                // The grid shows only the Id and Name columns set up in InitializeComponent,
                // because AutoGenerateColumns is off.
                bsClasses.DataSource = dataService.GetClassrooms();
            }
            catch (Exception e)
            {
                // A load failure leaves the grid empty rather than closing the form.
                MessageBox.Show("Error loading classrooms: " + e.Message);
            }
        }

        private void RemoveTextValue()
        {
            txtClassName.Text = "";
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            string className = txtClassName.Text;
            Classroom nClassroom = new Classroom
            {
                Name = className
            };
            // Only a name that isValidate accepts is inserted; otherwise the click does nothing
            // and shows no message.
            if (nClassroom.isValidate())
            {
                dataService.InsertItem(nClassroom);
                RemoveTextValue();
                // Reassigning DataSource rebinds the grid and resets selection, which re-fills the
                // name box through SelectionChanged.
                bsClasses.DataSource = dataService.GetClassrooms();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Current is null when the list is empty, so the pattern check also covers a click
            // with nothing selected.
            if (bsClasses.Current is not Classroom uClassroom)
            {
                return;
            }
            // No validity check here, unlike btnNew_Click, so whatever is in the box is written as
            // the new name.
            uClassroom.Name = txtClassName.Text;
            // The edited object is the one the grid was bound to, so its Name is already changed
            // in memory before the reload.
            dataService.UpdateItem(uClassroom);
            RemoveTextValue();
            bsClasses.DataSource = dataService.GetClassrooms();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (bsClasses.Current is not Classroom dClassroom)
            {
                return;
            }
            // Removes the classroom together with its teaching assignments and timetable entries
            // in one call.
            dataService.DeleteClassWithTaughtsAndSchedules(dClassroom);
            // Mono keeps the old position when the list is replaced, and a position past the end
            // of the shorter list breaks the grid.
            bsClasses.Position = 0;
            // Clearing first means the box is empty if the reloaded list leaves no row selected.
            RemoveTextValue();
            bsClasses.DataSource = dataService.GetClassrooms();
        }

        /// <summary>
        /// Buttons are only ever switched on from a valid name with a selected row. Delete is
        /// enabled only on the invalid-name path, and no path here turns it off again.
        /// </summary>
        private void UpdateButtonStatus()
        {
            // This Classroom is built only to reuse its isValidate check on the box text and is
            // never saved.
            Classroom classroom = new Classroom
            {
                Name = txtClassName.Text
            };
            if (classroom.isValidate())
            {
                btnNew.Enabled = true;
                if (dataGridView.SelectedRows.Count > 0)
                {
                    btnUpdate.Enabled = true;
                }
            }
            else
            {
                btnNew.Enabled = false;
                btnUpdate.Enabled = false;
                if (dataGridView.SelectedRows.Count > 0)
                {
                    btnDelete.Enabled = true;
                }
            }
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            UpdateButtonStatus();
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 0)
            {
                RemoveTextValue();
                // An empty selection clears the name box, which fires TextChanged and so re-runs
                // UpdateButtonStatus with an invalid name.
                return;
            }
            // MultiSelect is false, so index 0 is the only row that can be selected.
            Classroom? classroom = dataGridView.SelectedRows[0].DataBoundItem as Classroom;
            // A row not bound to a Classroom yields null, which leaves the text box empty.
            txtClassName.Text = classroom?.Name;
        }

        protected override void Dispose(bool disposing)
        {
            // Only releases the designer container; other members are left to the base class.
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The top panel docks above the grid, which fills the rest of the form. The grid is
        /// read-only with single full-row selection, its No column shows Id at a fixed 50 pixels
        /// and Class Name fills the remaining width. The TextChanged, Click and SelectionChanged
        /// handlers are wired here, so none fire before this method runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassesForm));
            txtClassName = new TextBox();
            lbClassName = new Label();
            panelTop = new Panel();
            panelTopRight = new Panel();
            btnDelete = new Button();
            btnUpdate = new Button();
            btnNew = new Button();
            dataGridView = new DataGridView();
            hNo = new DataGridViewTextBoxColumn();
            hClassName = new DataGridViewTextBoxColumn();
            bsClasses = new BindingSource(components);
            panelTop.SuspendLayout();
            panelTopRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bsClasses).BeginInit();
            SuspendLayout();
            // 
            // txtClassName
            // 
            txtClassName.Location = new System.Drawing.Point(117, 22);
            txtClassName.Name = "txtClassName";
            txtClassName.Size = new System.Drawing.Size(323, 26);
            txtClassName.TabIndex = 11;
            txtClassName.TextChanged += textBox_TextChanged;
            // 
            // lbClassName
            // 
            lbClassName.AutoSize = true;
            lbClassName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lbClassName.ForeColor = System.Drawing.Color.Navy;
            lbClassName.Location = new System.Drawing.Point(4, 25);
            lbClassName.Name = "lbClassName";
            lbClassName.Size = new System.Drawing.Size(109, 20);
            lbClassName.TabIndex = 10;
            lbClassName.Text = "Class Name:";
            // 
            // panelTop
            // 
            panelTop.BackColor = System.Drawing.SystemColors.ActiveBorder;
            panelTop.Controls.Add(panelTopRight);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new System.Drawing.Point(0, 0);
            panelTop.Name = "panelTop";
            panelTop.Size = new System.Drawing.Size(599, 65);
            panelTop.TabIndex = 1;
            // 
            // panelTopRight
            // 
            panelTopRight.Controls.Add(txtClassName);
            panelTopRight.Controls.Add(btnDelete);
            panelTopRight.Controls.Add(lbClassName);
            panelTopRight.Controls.Add(btnUpdate);
            panelTopRight.Controls.Add(btnNew);
            panelTopRight.Dock = DockStyle.Right;
            panelTopRight.Location = new System.Drawing.Point(9, 0);
            panelTopRight.Name = "panelTopRight";
            panelTopRight.Size = new System.Drawing.Size(590, 65);
            panelTopRight.TabIndex = 0;
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.Color.Transparent;
            btnDelete.Image = Properties.Resources.delete;
            btnDelete.Location = new System.Drawing.Point(537, 15);
            btnDelete.Margin = new Padding(0);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(35, 35);
            btnDelete.TabIndex = 15;
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += btnDelete_Click;
            // 
            // btnUpdate
            // 
            btnUpdate.BackColor = System.Drawing.Color.Transparent;
            btnUpdate.Image = Properties.Resources.update;
            btnUpdate.Location = new System.Drawing.Point(487, 15);
            btnUpdate.Margin = new Padding(0);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(35, 35);
            btnUpdate.TabIndex = 14;
            btnUpdate.UseVisualStyleBackColor = false;
            btnUpdate.Click += btnUpdate_Click;
            // 
            // btnNew
            // 
            btnNew.BackColor = System.Drawing.Color.Transparent;
            btnNew.Image = (System.Drawing.Image)resources.GetObject("btnNew.Image");
            btnNew.Location = new System.Drawing.Point(446, 15);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(35, 35);
            btnNew.TabIndex = 13;
            btnNew.UseVisualStyleBackColor = false;
            btnNew.Click += btnNew_Click;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoGenerateColumns = false;
            dataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            dataGridView.BorderStyle = BorderStyle.Fixed3D;
            dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { hNo, hClassName });
            dataGridView.DataSource = bsClasses;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            dataGridView.Location = new System.Drawing.Point(0, 65);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.Size = new System.Drawing.Size(599, 296);
            dataGridView.StandardTab = true;
            dataGridView.TabIndex = 17;
            dataGridView.SelectionChanged += dataGridView_SelectionChanged;
            // 
            // hNo
            // 
            hNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            hNo.DataPropertyName = "Id";
            hNo.FillWeight = 50F;
            hNo.HeaderText = "No";
            hNo.MinimumWidth = 50;
            hNo.Name = "hNo";
            hNo.ReadOnly = true;
            hNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            hNo.ToolTipText = "No";
            hNo.Width = 50;
            // 
            // hClassName
            // 
            hClassName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            hClassName.DataPropertyName = "Name";
            hClassName.FillWeight = 50F;
            hClassName.HeaderText = "Class Name";
            hClassName.MinimumWidth = 100;
            hClassName.Name = "hClassName";
            hClassName.ReadOnly = true;
            hClassName.ToolTipText = "Class Name";
            // 
            // ClassesForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(599, 361);
            Controls.Add(dataGridView);
            Controls.Add(panelTop);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new System.Drawing.Size(615, 400);
            Name = "ClassesForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CLASSES";
            panelTop.ResumeLayout(false);
            panelTopRight.ResumeLayout(false);
            panelTopRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)bsClasses).EndInit();
            ResumeLayout(false);

        }
    }
}
