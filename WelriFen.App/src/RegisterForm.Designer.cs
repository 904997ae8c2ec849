namespace WelriFen.App
{
    partial class RegisterForm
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
            lblName = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            lblSchoolName = new System.Windows.Forms.Label();
            txtSchoolName = new System.Windows.Forms.TextBox();
            lblEmail = new System.Windows.Forms.Label();
            txtEmail = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            txtPassword = new System.Windows.Forms.TextBox();
            lblPasswordConfirmation = new System.Windows.Forms.Label();
            txtPasswordConfirmation = new System.Windows.Forms.TextBox();
            btnRegister = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnBack = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(20, 20);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(81, 15);
            lblName.TabIndex = 0;
            lblName.Text = "Name*";
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(20, 38);
            txtName.Name = "txtName";
            txtName.Size = new System.Drawing.Size(340, 23);
            txtName.TabIndex = 1;
            // 
            // lblSchoolName
            // 
            lblSchoolName.AutoSize = true;
            lblSchoolName.Location = new System.Drawing.Point(20, 70);
            lblSchoolName.Name = "lblSchoolName";
            lblSchoolName.Size = new System.Drawing.Size(81, 15);
            lblSchoolName.TabIndex = 2;
            lblSchoolName.Text = "School Name*";
            // 
            // txtSchoolName
            // 
            txtSchoolName.Location = new System.Drawing.Point(20, 88);
            txtSchoolName.Name = "txtSchoolName";
            txtSchoolName.Size = new System.Drawing.Size(340, 23);
            txtSchoolName.TabIndex = 3;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(20, 120);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(81, 15);
            lblEmail.TabIndex = 4;
            lblEmail.Text = "Email*";
            // 
            // txtEmail
            // 
            txtEmail.Location = new System.Drawing.Point(20, 138);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(340, 23);
            txtEmail.TabIndex = 5;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(20, 170);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(81, 15);
            lblPassword.TabIndex = 6;
            lblPassword.Text = "Password*";
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(20, 188);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(340, 23);
            txtPassword.TabIndex = 7;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPasswordConfirmation
            // 
            lblPasswordConfirmation.AutoSize = true;
            lblPasswordConfirmation.Location = new System.Drawing.Point(20, 220);
            lblPasswordConfirmation.Name = "lblPasswordConfirmation";
            lblPasswordConfirmation.Size = new System.Drawing.Size(81, 15);
            lblPasswordConfirmation.TabIndex = 8;
            lblPasswordConfirmation.Text = "Confirm Password*";
            // 
            // txtPasswordConfirmation
            // 
            txtPasswordConfirmation.Location = new System.Drawing.Point(20, 238);
            txtPasswordConfirmation.Name = "txtPasswordConfirmation";
            txtPasswordConfirmation.Size = new System.Drawing.Size(340, 23);
            txtPasswordConfirmation.TabIndex = 9;
            txtPasswordConfirmation.UseSystemPasswordChar = true;
            // 
            // btnRegister
            // 
            btnRegister.Location = new System.Drawing.Point(240, 285);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new System.Drawing.Size(120, 35);
            btnRegister.TabIndex = 10;
            btnRegister.Text = "Register";
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.Click += btnRegister_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(20, 285);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 35);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // btnBack
            // 
            btnBack.Location = new System.Drawing.Point(105, 285);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(130, 35);
            btnBack.TabIndex = 12;
            btnBack.Text = "Back to Sign-in";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
            // 
            // RegisterForm
            // 
            AcceptButton = btnRegister;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 345);
            Controls.Add(btnBack);
            Controls.Add(btnCancel);
            Controls.Add(btnRegister);
            Controls.Add(txtPasswordConfirmation);
            Controls.Add(lblPasswordConfirmation);
            Controls.Add(txtPassword);
            Controls.Add(lblPassword);
            Controls.Add(txtEmail);
            Controls.Add(lblEmail);
            Controls.Add(txtSchoolName);
            Controls.Add(lblSchoolName);
            Controls.Add(txtName);
            Controls.Add(lblName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RegisterForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Create Account";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblSchoolName;
        private System.Windows.Forms.TextBox txtSchoolName;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPasswordConfirmation;
        private System.Windows.Forms.TextBox txtPasswordConfirmation;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnBack;
    }
}
