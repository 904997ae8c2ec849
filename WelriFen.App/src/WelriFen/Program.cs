using System;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using WelriFen.App;
using WelriFen.App.ViewModels;
using WelriFen.App.Views;
using WelriFen.Common;
using WelriFen.DAL2;
using WelriFen.Scheduler;

namespace WelriFen
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using var host = CreateHostBuilder().Build();
            var mainForm = host.Services.GetRequiredService<MainForm>();
            try
            {
                Application.Run(mainForm);
            }
            catch (ObjectDisposedException) when (mainForm.IsDisposed)
            {
                // Under Mono, a sign-in that is cancelled at start exits while the main form
                // loads, and Run then meets the disposed form: the program has ended.
            }
        }

        /// <summary>
        /// Registers the data service, the scheduler, one LicenseService over one HttpClient (so
        /// the token set at sign-in reaches every later call) and every form, window and factory
        /// MainForm asks for.
        /// </summary>
        public static IHostBuilder CreateHostBuilder() =>
            Host.CreateDefaultBuilder()
                .ConfigureServices(services =>
                {
                    services.AddSingleton<IDataService, SQLiteDataService>();
                    services.AddSingleton<IScheduler, CPScheduler>();
                    services.AddSingleton<HttpClient>();
                    services.AddSingleton<LicenseService>();

                    AddWithFactory<LoginForm>(services);
                    AddWithFactory<RegisterForm>(services);
                    AddWithFactory<SettingsForm>(services);
                    AddWithFactory<LessonsWindow>(services);
                    AddWithFactory<ClassesForm>(services);
                    AddWithFactory<TeachersWindow>(services);
                    AddWithFactory<DailyLessonsForm>(services);
                    AddWithFactory<LessonTaughtWindow>(services);
                    AddWithFactory<TeacherDeliveryForm>(services);
                    AddWithFactory<CourseScheduleForm>(services);
                    services.AddTransient<LessonTaughtViewModel>();
                    services.AddTransient<Func<UserResponse, ExtensionRequestForm>>(sp =>
                        status => new ExtensionRequestForm(sp.GetRequiredService<LicenseService>(), status));
                    services.AddTransient<MainForm>();
                });

        private static void AddWithFactory<T>(IServiceCollection services) where T : class
        {
            services.AddTransient<T>();
            services.AddTransient<Func<T>>(sp => () => sp.GetRequiredService<T>());
        }
    }
}
