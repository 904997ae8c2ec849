using System;
using System.Windows.Forms;

namespace WelriFen.App
{
    /// <summary>
    /// OK stores the chosen database file in Settings.Default.DBPath; MainForm then re-initialises
    /// the context. Cancel keeps the old path.
    /// </summary>
    public partial class SettingsForm : Form
    {
        private readonly LicenseService _licenseService;

        public SettingsForm(LicenseService licenseService)
        {
            _licenseService = licenseService;
            InitializeComponent();
            txtDBPath.Text = Settings.Default.DBPath;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Title = "Select Database File",
                Filter = "Database Files (*.db)|*.db|All Files (*.*)|*.*",
                CheckFileExists = false,
                FileName = txtDBPath.Text
            };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                txtDBPath.Text = dialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.DBPath = txtDBPath.Text;
            Settings.Default.Save();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSignOut_Click(object sender, EventArgs e)
        {
            // The stored token goes, so the next start asks for sign-in again.
            _licenseService.Logout();
            MessageBox.Show("You have been signed out. You will be asked to sign in at the next start.", "Sign Out", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
