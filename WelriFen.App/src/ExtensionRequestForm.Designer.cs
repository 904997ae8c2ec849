namespace WelriFen.App
{
    partial class ExtensionRequestForm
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
            lblInstructions = new System.Windows.Forms.Label();
            lblSchoolName = new System.Windows.Forms.Label();
            lblSchoolAddress = new System.Windows.Forms.Label();
            lblPhone = new System.Windows.Forms.Label();
            txtSchoolName = new System.Windows.Forms.TextBox();
            txtSchoolAddress = new System.Windows.Forms.TextBox();
            txtPhone = new System.Windows.Forms.TextBox();
            btnSubmit = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblInstructions
            // 
            lblInstructions.Location = new System.Drawing.Point(20, 20);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new System.Drawing.Size(340, 45);
            lblInstructions.TabIndex = 0;
            lblInstructions.Text = "Your trial is ending soon. Please provide your school details to request a full license extension.";
            // 
            // lblSchoolName
            // 
            lblSchoolName.AutoSize = true;
            lblSchoolName.Location = new System.Drawing.Point(20, 75);
            lblSchoolName.Name = "lblSchoolName";
            lblSchoolName.Size = new System.Drawing.Size(81, 15);
            lblSchoolName.TabIndex = 1;
            lblSchoolName.Text = "School Name*";
            // 
            // txtSchoolName
            // 
            txtSchoolName.Location = new System.Drawing.Point(20, 93);
            txtSchoolName.Name = "txtSchoolName";
            txtSchoolName.Size = new System.Drawing.Size(340, 23);
            txtSchoolName.TabIndex = 2;
            // 
            // lblSchoolAddress
            // 
            lblSchoolAddress.AutoSize = true;
            lblSchoolAddress.Location = new System.Drawing.Point(20, 125);
            lblSchoolAddress.Name = "lblSchoolAddress";
            lblSchoolAddress.Size = new System.Drawing.Size(92, 15);
            lblSchoolAddress.TabIndex = 3;
            lblSchoolAddress.Text = "School Address*";
            // 
            // txtSchoolAddress
            // 
            txtSchoolAddress.Location = new System.Drawing.Point(20, 143);
            txtSchoolAddress.Name = "txtSchoolAddress";
            txtSchoolAddress.Size = new System.Drawing.Size(340, 23);
            txtSchoolAddress.TabIndex = 4;
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Location = new System.Drawing.Point(20, 175);
            lblPhone.Name = "lblPhone";
            lblPhone.Size = new System.Drawing.Size(88, 15);
            lblPhone.TabIndex = 5;
            lblPhone.Text = "Phone Number";
            // 
            // txtPhone
            // 
            txtPhone.Location = new System.Drawing.Point(20, 193);
            txtPhone.Name = "txtPhone";
            txtPhone.Size = new System.Drawing.Size(340, 23);
            txtPhone.TabIndex = 6;
            // 
            // btnSubmit
            // 
            btnSubmit.Location = new System.Drawing.Point(180, 240);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Size = new System.Drawing.Size(180, 35);
            btnSubmit.TabIndex = 7;
            btnSubmit.Text = "Submit Request";
            btnSubmit.UseVisualStyleBackColor = true;
            btnSubmit.Click += btnSubmit_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(20, 240);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(150, 35);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Later";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // ExtensionRequestForm
            // 
            AcceptButton = btnSubmit;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 300);
            Controls.Add(btnCancel);
            Controls.Add(btnSubmit);
            Controls.Add(txtPhone);
            Controls.Add(lblPhone);
            Controls.Add(txtSchoolAddress);
            Controls.Add(lblSchoolAddress);
            Controls.Add(txtSchoolName);
            Controls.Add(lblSchoolName);
            Controls.Add(lblInstructions);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExtensionRequestForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "License Extension Request";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblSchoolName;
        private System.Windows.Forms.Label lblSchoolAddress;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.TextBox txtSchoolName;
        private System.Windows.Forms.TextBox txtSchoolAddress;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
    }
}
