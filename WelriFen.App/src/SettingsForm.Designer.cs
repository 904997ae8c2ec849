namespace WelriFen.App
{
    partial class SettingsForm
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
            lblDBPath = new System.Windows.Forms.Label();
            txtDBPath = new System.Windows.Forms.TextBox();
            btnBrowse = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnSignOut = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblDBPath
            // 
            lblDBPath.AutoSize = true;
            lblDBPath.Location = new System.Drawing.Point(20, 20);
            lblDBPath.Name = "lblDBPath";
            lblDBPath.Size = new System.Drawing.Size(81, 15);
            lblDBPath.TabIndex = 0;
            lblDBPath.Text = "Database File";
            // 
            // txtDBPath
            // 
            txtDBPath.Location = new System.Drawing.Point(20, 38);
            txtDBPath.Name = "txtDBPath";
            txtDBPath.Size = new System.Drawing.Size(350, 23);
            txtDBPath.TabIndex = 1;
            txtDBPath.ReadOnly = true;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new System.Drawing.Point(390, 38);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(70, 35);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(290, 85);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(80, 35);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(375, 85);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 35);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // btnSignOut
            // 
            btnSignOut.Location = new System.Drawing.Point(20, 85);
            btnSignOut.Name = "btnSignOut";
            btnSignOut.Size = new System.Drawing.Size(100, 35);
            btnSignOut.TabIndex = 5;
            btnSignOut.Text = "Sign Out";
            btnSignOut.UseVisualStyleBackColor = true;
            btnSignOut.Click += btnSignOut_Click;
            // 
            // SettingsForm
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(480, 145);
            Controls.Add(btnSignOut);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnBrowse);
            Controls.Add(txtDBPath);
            Controls.Add(lblDBPath);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Settings";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDBPath;
        private System.Windows.Forms.TextBox txtDBPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSignOut;
    }
}
