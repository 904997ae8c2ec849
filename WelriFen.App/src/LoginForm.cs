using System;
using System.Windows.Forms;

namespace WelriFen.App
{
    /// <summary>
    /// Closes with OK after a sign-in, with Retry when the user wants to create an account (MainForm
    /// then shows RegisterForm) and with Cancel otherwise.
    /// </summary>
    public partial class LoginForm : Form
    {
        private readonly LicenseService _licenseService;

        public LoginForm(LicenseService licenseService)
        {
            _licenseService = licenseService;
            InitializeComponent();
        }

        private async void btnLogin_Click(object sender, EventArgs e)
        {
            var email = txtEmail.Text.Trim();
            var password = txtPassword.Text;

            // Nothing is sent without both fields.
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show("Please enter your email and password.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            btnLogin.Enabled = false;
            try
            {
                // LoginAsync stores the token on success; null means any failure.
                var result = await _licenseService.LoginAsync(email, password);
                if (result != null)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("Sign-in failed. Please check your email and password, and your connection.", "Sign In", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                btnLogin.Enabled = true;
            }
        }
    }
}
