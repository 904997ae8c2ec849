using System;
using System.Windows.Forms;

namespace WelriFen.App
{
    /// <summary>
    /// Closes with OK after a registration, with Retry to go back to sign-in and with Cancel
    /// otherwise.
    /// </summary>
    public partial class RegisterForm : Form
    {
        private readonly LicenseService _licenseService;

        public RegisterForm(LicenseService licenseService)
        {
            _licenseService = licenseService;
            InitializeComponent();
        }

        private async void btnRegister_Click(object sender, EventArgs e)
        {
            var name = txtName.Text.Trim();
            var schoolName = txtSchoolName.Text.Trim();
            var email = txtEmail.Text.Trim();
            var password = txtPassword.Text;
            var passwordConfirmation = txtPasswordConfirmation.Text;

            // Every field is required; nothing is sent while one is empty.
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(schoolName) || string.IsNullOrEmpty(email)
                || string.IsNullOrEmpty(password) || string.IsNullOrEmpty(passwordConfirmation))
            {
                MessageBox.Show("Please fill in all fields.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            btnRegister.Enabled = false;
            try
            {
                var (result, error) = await _licenseService.RegisterAsync(name, schoolName, email, password, passwordConfirmation);
                if (result != null)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // A success with an empty body brings neither a result nor a message.
                    MessageBox.Show(error ?? "Registration failed. Please try again.", "Registration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                btnRegister.Enabled = true;
            }
        }
    }
}
