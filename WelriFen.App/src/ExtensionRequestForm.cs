/*
 * Dialog that collects school details for a license extension request. It optionally prefills them
 * from a user status. On submit, it checks that the required fields are filled in and passes them
 * to the license service. It closes with OK only when the service reports success. Otherwise, it
 * stays open so the user can retry.
 */
using System;
using System.Windows.Forms;

namespace WelriFen.App
{
    public partial class ExtensionRequestForm : Form
    {
        private readonly LicenseService _licenseService;

        public ExtensionRequestForm(LicenseService licenseService, UserResponse? currentUserStatus = null)
        {
            _licenseService = licenseService;
            // Must run before the prefill below, since it creates the text boxes being filled.
            InitializeComponent();

            if (currentUserStatus != null)
            {
                txtSchoolName.Text = currentUserStatus.SchoolName;
                txtSchoolAddress.Text = currentUserStatus.SchoolAddress;
                txtPhone.Text = currentUserStatus.Phone;
            }
        }

        private async void btnSubmit_Click(object sender, EventArgs e)
        {
            var schoolName = txtSchoolName.Text.Trim();
            var schoolAddress = txtSchoolAddress.Text.Trim();
            var phone = txtPhone.Text.Trim();

            // Name and address are required after trimming, so whitespace-only input fails. Phone
            // may be empty.
            if (string.IsNullOrEmpty(schoolName) || string.IsNullOrEmpty(schoolAddress))
            {
                MessageBox.Show("Please enter your school name and address.", "Validation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Blocks repeat clicks while the async request is pending. The finally block
            // re-enables the button whether the call returns true, returns false or throws.
            btnSubmit.Enabled = false;
            try
            {
                var success = await _licenseService.RequestExtensionAsync(schoolName, schoolAddress, phone);
                if (success)
                {
                    MessageBox.Show("Your request has been submitted successfully. Our team will review it shortly.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Tells the caller the request went through. A failure leaves DialogResult
                    // unset.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    MessageBox.Show("Failed to submit request. Please try again later.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                btnSubmit.Enabled = true;
            }
        }
    }
}
