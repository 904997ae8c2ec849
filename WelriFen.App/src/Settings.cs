/*
 * Keeps per-user values between runs through ApplicationSettingsBase. Each property reads and
 * writes the base indexer under its own name, so renaming a property also changes its storage key.
 * Values reach disk only when Save is called, as SettingsForm does after OK. The forms and the
 * tests all share the single Default instance.
 */
using System.Configuration;

namespace WelriFen.App
{
    /// <summary>
    /// User-scoped settings: the database path, the licence token and the last licence status,
    /// which is used when the licence server cannot be reached.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access through Default is serialised across
        /// threads; the cast is needed because Synchronized returns the base SettingsBase type.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The default text is converted to the property's type, so "True" makes FirstRun true
        /// until another value is set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FirstRun { get => (bool)this[nameof(FirstRun)]; set => this[nameof(FirstRun)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DBPath { get => (string)this[nameof(DBPath)]; set => this[nameof(DBPath)] = value; }

        /// <summary>
        /// An empty token is the signed-out state; sign-out leaves this as an empty string.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string ApiToken { get => (string)this[nameof(ApiToken)]; set => this[nameof(ApiToken)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CachedLicenseStatus { get => (string)this[nameof(CachedLicenseStatus)]; set => this[nameof(CachedLicenseStatus)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CachedLicenseExpiry { get => (string)this[nameof(CachedLicenseExpiry)]; set => this[nameof(CachedLicenseExpiry)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CachedIsActive { get => (bool)this[nameof(CachedIsActive)]; set => this[nameof(CachedIsActive)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CachedLicenseNotified { get => (bool)this[nameof(CachedLicenseNotified)]; set => this[nameof(CachedLicenseNotified)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string CachedSchoolName { get => (string)this[nameof(CachedSchoolName)]; set => this[nameof(CachedSchoolName)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PdfSaveFolder { get => (string)this[nameof(PdfSaveFolder)]; set => this[nameof(PdfSaveFolder)] = value; }
    }
}
