namespace WelriFen.App
{
    partial class LoginForm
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
            lblEmail = new System.Windows.Forms.Label();
            txtEmail = new System.Windows.Forms.TextBox();
            lblPassword = new System.Windows.Forms.Label();
            txtPassword = new System.Windows.Forms.TextBox();
            btnLogin = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnRegister = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // lblInstructions
            // 
            lblInstructions.Location = new System.Drawing.Point(20, 20);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new System.Drawing.Size(340, 20);
            lblInstructions.TabIndex = 0;
            lblInstructions.Text = "Please sign in with your WelriFen account.";
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.Location = new System.Drawing.Point(20, 50);
            lblEmail.Name = "lblEmail";
            lblEmail.Size = new System.Drawing.Size(81, 15);
            lblEmail.TabIndex = 1;
            lblEmail.Text = "Email*";
            // 
            // txtEmail
            // 
            txtEmail.Location = new System.Drawing.Point(20, 68);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new System.Drawing.Size(340, 23);
            txtEmail.TabIndex = 2;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.Location = new System.Drawing.Point(20, 100);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(81, 15);
            lblPassword.TabIndex = 3;
            lblPassword.Text = "Password*";
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(20, 118);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(340, 23);
            txtPassword.TabIndex = 4;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // btnLogin
            // 
            btnLogin.Location = new System.Drawing.Point(240, 165);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new System.Drawing.Size(120, 35);
            btnLogin.TabIndex = 5;
            btnLogin.Text = "Sign In";
            btnLogin.UseVisualStyleBackColor = true;
            btnLogin.Click += btnLogin_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(20, 165);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(80, 35);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // btnRegister
            // 
            btnRegister.Location = new System.Drawing.Point(105, 165);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new System.Drawing.Size(130, 35);
            btnRegister.TabIndex = 7;
            btnRegister.Text = "Create Account";
            btnRegister.UseVisualStyleBackColor = true;
            btnRegister.DialogResult = System.Windows.Forms.DialogResult.Retry;
            // 
            // LoginForm
            // 
            AcceptButton = btnLogin;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(380, 225);
            Controls.Add(btnRegister);
            Controls.Add(btnCancel);
            Controls.Add(btnLogin);
            Controls.Add(txtPassword);
            Controls.Add(lblPassword);
            Controls.Add(txtEmail);
            Controls.Add(lblEmail);
            Controls.Add(lblInstructions);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Sign In";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRegister;
    }
}
