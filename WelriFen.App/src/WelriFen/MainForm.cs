/*
 * Serves as the application's startup menu window. The constructor prepares the local database on
 * first run, initializes the data context and tries to add sample data. When the form loads, it
 * checks the license status, falling back to cached settings or to the login and registration
 * dialogs. The result is kept in currentUserStatus, which each menu button passes on as
 * IsLicenseActive to the WinForms or WPF window it opens as a modal dialog.
 * ApplyLicenseRestrictions chooses between admin, suspended, expired, trial, activated and pending
 * states. It changes the title, shows notices and can disable the bottom row of buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WelriFen.App;
using WelriFen.App.Properties;
using WelriFen.App.Views;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace WelriFen
{
    public class MainForm : Form
    {
        private readonly IDataService dataService;
        private readonly LicenseService licenseService;
        private readonly Func<LoginForm> loginFormFactory;
        private readonly Func<RegisterForm> registerFormFactory;
        private readonly Func<SettingsForm> settingsFormFactory;
        /// <summary>
        /// Creates the extension request dialog for a given user status; ApplyLicenseRestrictions
        /// uses it only for trials with five or fewer days left.
        /// </summary>
        private readonly Func<UserResponse, ExtensionRequestForm> extensionRequestFormFactory;
        /// <summary>
        /// Stays null until CheckLicenseStatusAsync sets it from the server or from cache; until
        /// then every opened window gets IsLicenseActive = false.
        /// </summary>
        private UserResponse? currentUserStatus;
        private readonly Func<LessonsWindow> lessonsWindowFactory;
        private readonly Func<ClassesForm> classesFormFactory;
        private readonly Func<TeachersWindow> teachersWindowFactory;
        private readonly Func<DailyLessonsForm> dailyLessonsFormFactory;
        private readonly Func<LessonTaughtWindow> lessonTaughtWindowFactory;
        private readonly Func<TeacherDeliveryForm> teacherDeliveryFormFactory;
        private readonly Func<CourseScheduleForm> courseScheduleFormFactory;

        /// <summary>
        /// Holds designer components so Dispose can release them; InitializeComponent never assigns
        /// it here.
        /// </summary>
        private IContainer? components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnLessons;
        private Button btn_classrooms;
        private Button btn_teachers;
        private Button btn_daily_lessons;
        private TableLayoutPanel tableLayoutPanel3;
        private PictureBox pictureBox_title;
        private TableLayoutPanel tableLayoutPanel4;
        private Button btn_schedule;
        private Button btn_delivery;
        private Button btn_taught;
        private Button btn_settings;
        private Button btn_exit;
        private TableLayoutPanel tlpLogo;
        private PictureBox pictureBox_Logo;
        private Panel pnlLogo;
        private Label lblVersion;
        private Label lblVersionLine;

        public MainForm(
            IDataService dataService,
            LicenseService licenseService,
            Func<LoginForm> loginFormFactory,
            Func<RegisterForm> registerFormFactory,
            Func<SettingsForm> settingsFormFactory,
            Func<UserResponse, ExtensionRequestForm> extensionRequestFormFactory,
            Func<LessonsWindow> lessonsWindowFactory,
            Func<ClassesForm> classesFormFactory,
            Func<TeachersWindow> teachersWindowFactory,
            Func<DailyLessonsForm> dailyLessonsFormFactory,
            Func<LessonTaughtWindow> lessonTaughtWindowFactory,
            Func<TeacherDeliveryForm> teacherDeliveryFormFactory,
            Func<CourseScheduleForm> courseScheduleFormFactory,
            ILogger<MainForm> logger)
        {
            // Must run first, because ShowVersionNumber writes to lblVersion, which
            // InitializeComponent creates.
            InitializeComponent();
            this.dataService = dataService;
            this.licenseService = licenseService;
            this.loginFormFactory = loginFormFactory;
            this.registerFormFactory = registerFormFactory;
            this.settingsFormFactory = settingsFormFactory;
            this.extensionRequestFormFactory = extensionRequestFormFactory;
            this.lessonsWindowFactory = lessonsWindowFactory;
            this.classesFormFactory = classesFormFactory;
            this.teachersWindowFactory = teachersWindowFactory;
            this.dailyLessonsFormFactory = dailyLessonsFormFactory;
            this.lessonTaughtWindowFactory = lessonTaughtWindowFactory;
            this.teacherDeliveryFormFactory = teacherDeliveryFormFactory;
            this.courseScheduleFormFactory = courseScheduleFormFactory;

            ShowVersionNumber();
            // The license check is deferred to Load so its dialogs have a created window handle to
            // be owned by.
            this.Load += MainForm_Load;

            // Handle first run
            if (Settings.Default.FirstRun)
            {
                // First run only: resolve a per-user data folder under LocalApplicationData and
                // create it if needed.
                var appDataFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "WelriFen");
                if (!Directory.Exists(appDataFolder))
                {
                    Directory.CreateDirectory(appDataFolder);
                }

                var dbFileName = "welrifen2.db";
                var dbPath = Path.Combine(appDataFolder, dbFileName);

                // An existing database is never overwritten; the bundled copy next to the
                // executable is copied only when no file is at the target and the source exists.
                if (!File.Exists(dbPath))
                {
                    var sourceDb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dbFileName);
                    if (File.Exists(sourceDb))
                    {
                        File.Copy(sourceDb, dbPath, false);
                    }
                }

                // The path is stored even if no copy happened, and FirstRun is cleared and saved
                // before the shortcut attempt, so this block will not run again.
                Settings.Default.DBPath = dbPath;
                Settings.Default.FirstRun = false;
                Settings.Default.Save();

                CreateDesktopShortcut();
            }

            // Runs on every start, after any first-run assignment, so the context always points at
            // the saved DBPath.
            WelriFen2Context.Init(Settings.Default.DBPath);

            try
            {
                // Populate sample data if tables are empty
                dataService.PopulateSampleDataIfEmpty();
            }
            catch (Exception ex)
            {
                // A failure here is reported but not rethrown, so the main form still opens.
                MessageBox.Show($"Sample data could not be populated. Please populate your data manually. Error: {ex.Message}",
                                "WelriFen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        private void ShowVersionNumber()
        {
            // Falls back to Application.ProductVersion when the entry assembly or its
            // informational version attribute is missing.
            var infoVersion = Assembly.GetEntryAssembly()
                ?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()
                ?.InformationalVersion ?? Application.ProductVersion;

            // Strip +SHA suffix (e.g. "1.0.0+abc123" → "1.0.0")
            var plusIndex = infoVersion.IndexOf('+');
            // IndexOf returns -1 when there is no '+', so the version is then left whole.
            if (plusIndex >= 0)
                infoVersion = infoVersion.Substring(0, plusIndex);

            lblVersion.Text = $"Version {infoVersion}";
        }

        private static string GetDataFilePath(string fileName)
        {
            var dataDir = Environment.GetEnvironmentVariable("CLICKONCE_DATA_DIR");
            if (!string.IsNullOrEmpty(dataDir))
            {
                return Path.Combine(dataDir, fileName);
            }

            return Path.Combine(AppContext.BaseDirectory, fileName);
        }


        private void btnLessons_Click(object sender, EventArgs e)
        {
            var lessonsWindow = lessonsWindowFactory();
            lessonsWindow.IsLicenseActive = currentUserStatus?.IsActive ?? false;
            // Lessons, Teachers and Lessons Taught are WPF windows and go through ShowWpfDialog;
            // the other screens are WinForms DataForm instances.
            ShowWpfDialog(lessonsWindow);
        }

        private void btn_classrooms_Click(object sender, EventArgs e)
        {
            ShowChildWindow(classesFormFactory());
        }

        private void btn_teachers_Click(object sender, EventArgs e)
        {
            var teachersWindow = teachersWindowFactory();
            teachersWindow.IsLicenseActive = currentUserStatus?.IsActive ?? false;
            ShowWpfDialog(teachersWindow);
        }

        /// <summary>
        /// Opens a WPF window modally over this WinForms form.
        /// </summary>
        private void ShowWpfDialog(System.Windows.Window window)
        {
            // Use this Form's handle as the owner of the WPF window
            var helper = new System.Windows.Interop.WindowInteropHelper(window);
            // Assigning the native owner handle lets CenterOwner position the window over this
            // form and keeps it above the form while open.
            helper.Owner = this.Handle;
            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            window.ShowDialog();
        }

        private void btn_daily_lessons_Click(object sender, EventArgs e)
        {
            ShowChildWindow(dailyLessonsFormFactory());
        }

        private void btn_taught_Click(object sender, EventArgs e)
        {
            var window = lessonTaughtWindowFactory();
            window.IsLicenseActive = currentUserStatus?.IsActive ?? false;
            ShowWpfDialog(window);
        }

        private void btn_delivery_Click(object sender, EventArgs e)
        {
            ShowChildWindow(teacherDeliveryFormFactory());
        }

        private void btn_schedule_Click(object sender, EventArgs e)
        {
            ShowChildWindow(courseScheduleFormFactory());
        }

        /// <summary>
        /// Opens a WinForms child screen modally with this form as owner.
        /// </summary>
        private void ShowChildWindow(DataForm form)
        {
            // A form that arrives minimized is restored first, so the modal dialog is visible.
            if (form.WindowState == FormWindowState.Minimized)
                form.WindowState = FormWindowState.Normal;
            form.IsLicenseActive = currentUserStatus?.IsActive ?? false;
            form.ShowDialog(this);
        }

        private void btn_settings_Click(object sender, EventArgs e)
        {
            using var settingsForm = settingsFormFactory();
            // The context is re-initialized only on OK, because the settings dialog may have
            // changed DBPath; Cancel keeps the current context.
            if (settingsForm.ShowDialog(this) == DialogResult.OK)
            {
                WelriFen2Context.Init(Settings.Default.DBPath);
            }
        }

        /// <summary>
        /// Handlers for the Load event return void, so the license check is awaited here.
        /// </summary>
        private async void MainForm_Load(object? sender, EventArgs e)
        {
            await CheckLicenseStatusAsync();
        }

        private async System.Threading.Tasks.Task CheckLicenseStatusAsync()
        {
            // With no stored API token, the user must log in or register before the server is
            // asked for a status; a refusal ends the application.
            if (string.IsNullOrEmpty(Settings.Default.ApiToken))
            {
                if (!ShowAuthenticationForms())
                {
                    Application.Exit();
                    return;
                }
            }

            // A null status means no server answer was available, and the code falls back to the
            // cached state.
            var status = await licenseService.GetUserStatusAsync();
            if (status != null)
            {
                // A successful status is cached before being applied, so a later offline start can
                // rebuild it.
                SaveStatusLocally(status);
                currentUserStatus = status;
                ApplyLicenseRestrictions(status);
            }
            else if (!string.IsNullOrEmpty(Settings.Default.CachedLicenseStatus))
            {
                // Rebuilds a status from the five cached settings; Role and RemainingDays are not
                // among the cached fields.
                currentUserStatus = new UserResponse
                {
                    LicenseStatus = Settings.Default.CachedLicenseStatus,
                    LicenseExpiresAt = Settings.Default.CachedLicenseExpiry,
                    IsActive = Settings.Default.CachedIsActive,
                    LicenseNotified = Settings.Default.CachedLicenseNotified,
                    SchoolName = Settings.Default.CachedSchoolName
                };
                ApplyLicenseRestrictions(currentUserStatus);
                MessageBox.Show("Working in offline mode based on last known license state.", "Offline", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // With neither a server status nor a cached one, the user is sent back through the
                // login and registration dialogs.
                if (!ShowAuthenticationForms())
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Returns true once login or registration ends with OK. Retry from login opens
        /// registration, and Retry from registration reopens login. Any other result from either
        /// dialog returns false. Example: login Retry, register Retry, login OK gives true.
        /// </summary>
        private bool ShowAuthenticationForms()
        {
            DialogResult regResult;
            do
            {
                var result = ShowLoginForm();
                if (result == DialogResult.OK) return true;
                if (result != DialogResult.Retry) return false;
                regResult = ShowRegisterForm();
                if (regResult == DialogResult.OK) return true;
            } while (regResult == DialogResult.Retry);

            return false;
        }

        /// <summary>
        /// Writes the status fields that the offline branch of CheckLicenseStatusAsync reads back,
        /// and saves them at once.
        /// </summary>
        private void SaveStatusLocally(UserResponse status)
        {
            Settings.Default.CachedLicenseStatus = status.LicenseStatus;
            Settings.Default.CachedLicenseExpiry = status.LicenseExpiresAt;
            Settings.Default.CachedIsActive = status.IsActive;
            Settings.Default.CachedLicenseNotified = status.LicenseNotified;
            Settings.Default.CachedSchoolName = status.SchoolName;
            Settings.Default.Save();
        }

        private DialogResult ShowLoginForm()
        {
            // Each dialog is created fresh from its factory and disposed after ShowDialog returns.
            using var loginForm = loginFormFactory();
            return loginForm.ShowDialog(this);
        }

        private DialogResult ShowRegisterForm()
        {
            using var registerForm = registerFormFactory();
            return registerForm.ShowDialog(this);
        }

        /// <summary>
        /// The order of checks matters: role 1 returns early with no restrictions, then suspension,
        /// then expiry, then the trial, activation and pending cases. Only the first matching case
        /// in the expiry chain runs. The title is set at the end except for the two early returns.
        /// </summary>
        private void ApplyLicenseRestrictions(UserResponse status)
        {
            if (status.Role == 1) // General Admin
            {
                this.Text = $"Lanrato WelriFen - {status.SchoolName ?? "Admin"} (GOD MODE)";
                return;
            }

            // Suspension means inactive with any status other than "expired"; an inactive
            // "expired" account falls through to the expiry branch instead.
            if (!status.IsActive && status.LicenseStatus != "expired")
            {
                MessageBox.Show("Your account has been suspended. Please contact support.", "Account Suspended", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DisablePremiumFeatures();
                this.Text = $"Lanrato WelriFen - SUSPENDED";
                return;
            }

            DateTime? expiry = null;
            // An expiry string that cannot be parsed leaves expiry null, so only the "expired"
            // status can trigger the next branch.
            if (DateTime.TryParse(status.LicenseExpiresAt, out var d))
                expiry = d;

            // Compares against local time. Example: an expiry of yesterday, or LicenseStatus
            // "expired", disables premium features whatever the date.
            if ((expiry.HasValue && expiry.Value < DateTime.Now) || status.LicenseStatus == "expired")
            {
                MessageBox.Show($"Your license has expired on {expiry:yyyy-MM-dd}. Please renew your license to continue using all features.",
                    "License Expired", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                DisablePremiumFeatures();
            }
            else if (status.LicenseStatus == "trial" && status.RemainingDays <= 5)
            {
                // A trial with RemainingDays of 5 or less opens the extension request dialog; with
                // 6 it does not.
                using var requestForm = extensionRequestFormFactory(status);
                requestForm.ShowDialog(this);
            }
            else if (status.LicenseStatus == "active" && !status.LicenseNotified)
            {
                MessageBox.Show("1-year extension activated! Thank you for using Lanrato WelriFen.",
                            "License Activated", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The returned task is discarded, so the dialog flow does not wait for the server
                // to record the notice.
                _ = licenseService.MarkLicenseNotifiedAsync();
            }
            else if (status.LicenseStatus == "pending_extension")
            {
                // Appends to the label, so it follows the version text set by ShowVersionNumber.
                lblVersion.Text += " | Extension Request Pending";
            }

            this.Text = $"Lanrato WelriFen - {status.SchoolName ?? "Trial"} ({status.LicenseStatus})";
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to exit?", "Exit",
                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Creates a desktop shortcut to the running executable through the WScript.Shell COM
        /// object. An existing shortcut is left untouched, and a missing ProgID ends the method
        /// quietly. The empty catch keeps any COM or file error from stopping first-run setup.
        /// </summary>
        private static void CreateDesktopShortcut()
        {
            try
            {
                var desktopPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    "Lanrato WelriFen.lnk");

                if (File.Exists(desktopPath))
                {
                    return;
                }

                var exePath = Application.ExecutablePath;
                var workingDir = Path.GetDirectoryName(exePath) ?? "";

                var shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                {
                    return;
                }
                // Late binding with dynamic is used because the shell object is reached only
                // through COM.
                dynamic shell = Activator.CreateInstance(shellType)!;
                dynamic shortcut = shell.CreateShortcut(desktopPath);
                shortcut.TargetPath = exePath;
                shortcut.WorkingDirectory = workingDir;
                shortcut.IconLocation = $"{exePath},0";
                shortcut.Description = "Lanrato WelriFen";
                shortcut.Save();
                // The COM objects are released explicitly so they are not held until garbage
                // collection.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(shortcut);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(shell);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables the three bottom-row data buttons; Settings and the top row remain usable. The
        /// label text is appended each time this runs.
        /// </summary>
        private void DisablePremiumFeatures()
        {
            btn_schedule.Enabled = false;
            btn_delivery.Enabled = false;
            btn_taught.Enabled = false;
            lblVersion.Text += " (LITE MODE - License Expired)";
            lblVersion.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Disposes designer components, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-row layout at 30/35/35 percent: a logo panel, then two rows of four image
        /// buttons. btn_exit sits outside the table, anchored top-right; it is added to Controls
        /// before the table, so it is drawn above it. The label text set here is replaced by
        /// ShowVersionNumber.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel3 = new TableLayoutPanel();
            btnLessons = new Button();
            btn_daily_lessons = new Button();
            btn_classrooms = new Button();
            btn_teachers = new Button();
            tableLayoutPanel4 = new TableLayoutPanel();
            btn_settings = new Button();
            btn_schedule = new Button();
            btn_delivery = new Button();
            btn_taught = new Button();
            btn_exit = new Button();
            pnlLogo = new Panel();
            tlpLogo = new TableLayoutPanel();
            pictureBox_Logo = new PictureBox();
            pictureBox_title = new PictureBox();
            lblVersion = new Label();
            lblVersionLine = new Label();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            pnlLogo.SuspendLayout();
            tlpLogo.SuspendLayout();
            ((ISupportInitialize)pictureBox_Logo).BeginInit();
            ((ISupportInitialize)pictureBox_title).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(pnlLogo, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel4, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            tableLayoutPanel1.Size = new Size(955, 750);
            tableLayoutPanel1.TabIndex = 17;
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 4;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel3.Controls.Add(btnLessons, 0, 0);
            tableLayoutPanel3.Controls.Add(btn_daily_lessons, 3, 0);
            tableLayoutPanel3.Controls.Add(btn_classrooms, 1, 0);
            tableLayoutPanel3.Controls.Add(btn_teachers, 2, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 198);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 244F));
            tableLayoutPanel3.Size = new Size(949, 189);
            tableLayoutPanel3.TabIndex = 19;
            // 
            // btnLessons
            // 
            btnLessons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btnLessons.BackColor = Color.Honeydew;
            btnLessons.BackgroundImage = Resources._1;
            btnLessons.BackgroundImageLayout = ImageLayout.Zoom;
            btnLessons.Dock = DockStyle.Fill;
            btnLessons.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnLessons.ForeColor = Color.FromArgb(0, 0, 64);
            btnLessons.ImageAlign = ContentAlignment.TopCenter;
            btnLessons.Location = new Point(11, 10);
            btnLessons.Margin = new Padding(11, 10, 11, 10);
            btnLessons.Name = "btnLessons";
            btnLessons.Size = new Size(215, 169);
            btnLessons.TabIndex = 9;
            btnLessons.Text = "&Lessons";
            btnLessons.TextAlign = ContentAlignment.BottomCenter;
            btnLessons.UseVisualStyleBackColor = false;
            btnLessons.Click += btnLessons_Click;
            // 
            // btn_daily_lessons
            // 
            btn_daily_lessons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_daily_lessons.BackColor = Color.Honeydew;
            btn_daily_lessons.BackgroundImage = Resources._4;
            btn_daily_lessons.BackgroundImageLayout = ImageLayout.Zoom;
            btn_daily_lessons.Dock = DockStyle.Fill;
            btn_daily_lessons.ImageAlign = ContentAlignment.TopCenter;
            btn_daily_lessons.Location = new Point(722, 10);
            btn_daily_lessons.Margin = new Padding(11, 10, 11, 10);
            btn_daily_lessons.Name = "btn_daily_lessons";
            btn_daily_lessons.RightToLeft = RightToLeft.No;
            btn_daily_lessons.Size = new Size(216, 169);
            btn_daily_lessons.TabIndex = 8;
            btn_daily_lessons.Text = "&Daily Lessons";
            btn_daily_lessons.TextAlign = ContentAlignment.BottomCenter;
            btn_daily_lessons.UseVisualStyleBackColor = false;
            btn_daily_lessons.Click += btn_daily_lessons_Click;
            // 
            // btn_classrooms
            // 
            btn_classrooms.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_classrooms.BackColor = Color.Honeydew;
            btn_classrooms.BackgroundImage = Resources._2;
            btn_classrooms.BackgroundImageLayout = ImageLayout.Zoom;
            btn_classrooms.Dock = DockStyle.Fill;
            btn_classrooms.ImageAlign = ContentAlignment.TopCenter;
            btn_classrooms.Location = new Point(248, 10);
            btn_classrooms.Margin = new Padding(11, 10, 11, 10);
            btn_classrooms.Name = "btn_classrooms";
            btn_classrooms.Size = new Size(215, 169);
            btn_classrooms.TabIndex = 6;
            btn_classrooms.Text = "&Classrooms";
            btn_classrooms.TextAlign = ContentAlignment.BottomCenter;
            btn_classrooms.UseVisualStyleBackColor = false;
            btn_classrooms.Click += btn_classrooms_Click;
            // 
            // btn_teachers
            // 
            btn_teachers.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_teachers.BackColor = Color.Honeydew;
            btn_teachers.BackgroundImage = Resources._3;
            btn_teachers.BackgroundImageLayout = ImageLayout.Zoom;
            btn_teachers.Dock = DockStyle.Fill;
            btn_teachers.ImageAlign = ContentAlignment.TopCenter;
            btn_teachers.Location = new Point(485, 10);
            btn_teachers.Margin = new Padding(11, 10, 11, 10);
            btn_teachers.Name = "btn_teachers";
            btn_teachers.Size = new Size(215, 169);
            btn_teachers.TabIndex = 7;
            btn_teachers.Text = "&Teachers";
            btn_teachers.TextAlign = ContentAlignment.BottomCenter;
            btn_teachers.UseVisualStyleBackColor = false;
            btn_teachers.Click += btn_teachers_Click;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.ColumnCount = 4;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.Controls.Add(btn_settings, 3, 0);
            tableLayoutPanel4.Controls.Add(btn_schedule, 2, 0);
            tableLayoutPanel4.Controls.Add(btn_delivery, 1, 0);
            tableLayoutPanel4.Controls.Add(btn_taught, 0, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new Point(3, 393);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.RowCount = 1;
            tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.Size = new Size(949, 191);
            tableLayoutPanel4.TabIndex = 20;
            // 
            // btn_settings
            // 
            btn_settings.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_settings.BackColor = Color.Honeydew;
            btn_settings.BackgroundImage = Resources.settings21;
            btn_settings.BackgroundImageLayout = ImageLayout.Zoom;
            btn_settings.Dock = DockStyle.Fill;
            btn_settings.ImageAlign = ContentAlignment.TopCenter;
            btn_settings.Location = new Point(722, 10);
            btn_settings.Margin = new Padding(11, 10, 11, 10);
            btn_settings.Name = "btn_settings";
            btn_settings.Size = new Size(216, 171);
            btn_settings.TabIndex = 8;
            btn_settings.Text = "Settings";
            btn_settings.TextAlign = ContentAlignment.BottomCenter;
            btn_settings.UseVisualStyleBackColor = false;
            btn_settings.Click += btn_settings_Click;
            // 
            // btn_schedule
            // 
            btn_schedule.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_schedule.BackColor = Color.Honeydew;
            btn_schedule.BackgroundImage = Resources._7;
            btn_schedule.BackgroundImageLayout = ImageLayout.Zoom;
            btn_schedule.Dock = DockStyle.Fill;
            btn_schedule.ImageAlign = ContentAlignment.TopCenter;
            btn_schedule.Location = new Point(485, 10);
            btn_schedule.Margin = new Padding(11, 10, 11, 10);
            btn_schedule.Name = "btn_schedule";
            btn_schedule.Size = new Size(215, 171);
            btn_schedule.TabIndex = 7;
            btn_schedule.Text = "Course &Schedule";
            btn_schedule.TextAlign = ContentAlignment.BottomCenter;
            btn_schedule.UseVisualStyleBackColor = false;
            btn_schedule.Click += btn_schedule_Click;
            // 
            // btn_delivery
            // 
            btn_delivery.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_delivery.BackColor = Color.Honeydew;
            btn_delivery.BackgroundImage = Resources._6;
            btn_delivery.BackgroundImageLayout = ImageLayout.Zoom;
            btn_delivery.Dock = DockStyle.Fill;
            btn_delivery.ImageAlign = ContentAlignment.TopCenter;
            btn_delivery.Location = new Point(248, 10);
            btn_delivery.Margin = new Padding(11, 10, 11, 10);
            btn_delivery.Name = "btn_delivery";
            btn_delivery.Size = new Size(215, 171);
            btn_delivery.TabIndex = 6;
            btn_delivery.Text = "Te&acher Lesson Delivery";
            btn_delivery.TextAlign = ContentAlignment.BottomCenter;
            btn_delivery.UseVisualStyleBackColor = false;
            btn_delivery.Click += btn_delivery_Click;
            // 
            // btn_taught
            // 
            btn_taught.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_taught.BackColor = Color.Honeydew;
            btn_taught.BackgroundImage = Resources._5;
            btn_taught.BackgroundImageLayout = ImageLayout.Zoom;
            btn_taught.Dock = DockStyle.Fill;
            btn_taught.ImageAlign = ContentAlignment.TopCenter;
            btn_taught.Location = new Point(11, 10);
            btn_taught.Margin = new Padding(11, 10, 11, 10);
            btn_taught.Name = "btn_taught";
            btn_taught.Size = new Size(215, 171);
            btn_taught.TabIndex = 2;
            btn_taught.Text = "L&essons Taught";
            btn_taught.TextAlign = ContentAlignment.BottomCenter;
            btn_taught.UseVisualStyleBackColor = false;
            btn_taught.Click += btn_taught_Click;
            // 
            // btn_exit
            // 
            btn_exit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_exit.BackColor = Color.Transparent;
            btn_exit.BackgroundImage = Resources.shutdown_program;
            btn_exit.BackgroundImageLayout = ImageLayout.Zoom;
            btn_exit.Cursor = Cursors.Hand;
            btn_exit.FlatAppearance.BorderSize = 0;
            btn_exit.FlatAppearance.MouseDownBackColor = Color.Transparent;
            btn_exit.FlatAppearance.MouseOverBackColor = Color.Transparent;
            btn_exit.FlatStyle = FlatStyle.Flat;
            btn_exit.Location = new Point(865, 10);
            btn_exit.Name = "btn_exit";
            btn_exit.Size = new Size(80, 80);
            btn_exit.TabIndex = 100;
            btn_exit.UseVisualStyleBackColor = false;
            btn_exit.Click += btn_exit_Click;
            // 
            // pnlLogo
            // 
            pnlLogo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlLogo.Controls.Add(tlpLogo);
            pnlLogo.Dock = DockStyle.Fill;
            pnlLogo.Location = new Point(3, 3);
            pnlLogo.Name = "pnlLogo";
            pnlLogo.Size = new Size(949, 189);
            pnlLogo.TabIndex = 21;
            // 
            // tlpLogo
            // 
            tlpLogo.Anchor = AnchorStyles.Top;
            tlpLogo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpLogo.ColumnCount = 2;
            tlpLogo.ColumnStyles.Add(new ColumnStyle());
            tlpLogo.ColumnStyles.Add(new ColumnStyle());
            tlpLogo.Controls.Add(pictureBox_Logo, 0, 0);
            tlpLogo.Controls.Add(pictureBox_title, 2, 0);
            tlpLogo.Controls.Add(lblVersion, 0, 2);
            tlpLogo.Controls.Add(lblVersionLine, 0, 1);
            tlpLogo.Location = new Point(243, 9);
            tlpLogo.Name = "tlpLogo";
            tlpLogo.RowCount = 3;
            tlpLogo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpLogo.RowStyles.Add(new RowStyle());
            tlpLogo.RowStyles.Add(new RowStyle());
            tlpLogo.Size = new Size(462, 155);
            tlpLogo.TabIndex = 20;
            // 
            // pictureBox_Logo
            // 
            pictureBox_Logo.BackColor = Color.Transparent;
            pictureBox_Logo.ErrorImage = null;
            pictureBox_Logo.Image = Resources.logo1;
            pictureBox_Logo.ImageLocation = "";
            pictureBox_Logo.InitialImage = null;
            pictureBox_Logo.Location = new Point(3, 3);
            pictureBox_Logo.Name = "pictureBox_Logo";
            pictureBox_Logo.Size = new Size(110, 78);
            pictureBox_Logo.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox_Logo.TabIndex = 19;
            pictureBox_Logo.TabStop = false;
            // 
            // pictureBox_title
            // 
            pictureBox_title.BackColor = Color.Transparent;
            pictureBox_title.Dock = DockStyle.Fill;
            pictureBox_title.ErrorImage = null;
            pictureBox_title.Image = Resources.logo2;
            pictureBox_title.ImageLocation = "";
            pictureBox_title.InitialImage = null;
            pictureBox_title.Location = new Point(119, 3);
            pictureBox_title.Name = "pictureBox_title";
            pictureBox_title.Size = new Size(340, 107);
            pictureBox_title.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox_title.TabIndex = 18;
            pictureBox_title.TabStop = false;
            // 
            // lblVersion
            // 
            lblVersion.Anchor = AnchorStyles.Top;
            lblVersion.AutoSize = true;
            tlpLogo.SetColumnSpan(lblVersion, 2);
            lblVersion.ForeColor = Color.FromArgb(5, 77, 143);
            lblVersion.Location = new Point(160, 129);
            lblVersion.Margin = new Padding(6);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(142, 20);
            lblVersion.TabIndex = 20;
            lblVersion.Text = "(Version 1.2.0.0)";
            // 
            // lblVersionLine
            // 
            lblVersionLine.Anchor = AnchorStyles.None;
            lblVersionLine.AutoSize = true;
            tlpLogo.SetColumnSpan(lblVersionLine, 2);
            lblVersionLine.Font = new Font("Microsoft Sans Serif", 4F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblVersionLine.ForeColor = Color.FromArgb(5, 77, 143);
            lblVersionLine.Location = new Point(7, 113);
            lblVersionLine.Margin = new Padding(3, 0, 3, 3);
            lblVersionLine.Name = "lblVersionLine";
            lblVersionLine.Size = new Size(448, 7);
            lblVersionLine.TabIndex = 21;
            lblVersionLine.Text = "_______________________________________________________________________________________________________________";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(10F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Honeydew;
            ClientSize = new Size(955, 750);
            Controls.Add(btn_exit);
            Controls.Add(tableLayoutPanel1);
            Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            ForeColor = Color.FromArgb(0, 0, 64);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 5, 4, 5);
            MinimumSize = new Size(498, 410);
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WelriFen";
            WindowState = FormWindowState.Maximized;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            pnlLogo.ResumeLayout(false);
            tlpLogo.ResumeLayout(false);
            tlpLogo.PerformLayout();
            ((ISupportInitialize)pictureBox_Logo).EndInit();
            ((ISupportInitialize)pictureBox_title).EndInit();
            ResumeLayout(false);
        }
    }
}
