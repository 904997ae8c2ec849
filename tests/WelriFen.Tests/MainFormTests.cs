/*
 * Drives the real main window through the program's own host builder, with an HttpClient built on
 * a FakeServer so licence requests are answered and recorded by the test. CreateHost can point the
 * saved settings at a TempDatabase before building, and CreateMainForm resolves the window from
 * that host, so settings must be set before CreateHost runs. One test follows the first run up to
 * a cancelled sign-in and checks that no request was sent. The other calls the status check twice,
 * against two server answers, and reads labels, title and buttons through Ui's reflection helpers.
 */
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using WelriFen.App;
using WelriFen.DAL2;
using Xunit;

namespace WelriFen.Tests;

public class MainFormTests
{
    /// <summary>
    /// The program's own host, with the test's licence server answers.
    /// </summary>
    public static IHost CreateHost(FakeServer server, TempDatabase? db = null)
    {
        // With a database given, the first-run path is switched off and the stored path names the
        // temporary file, so the host opens that file instead of making the sample database.
        if (db != null)
        {
            Settings.Default.FirstRun = false;
            Settings.Default.DBPath = db.Path;
        }
        // Being the last registration, this HttpClient is the one a single resolve returns, so its
        // requests reach the FakeServer.
        return Program.CreateHostBuilder().ConfigureServices(s => s.AddSingleton(new HttpClient(server))).Build();
    }

    public static MainForm CreateMainForm(IHost host) => host.Services.GetRequiredService<MainForm>();

    [Fact]
    public void FirstRunMakesTheSampleDatabaseAndCancelledSignInEndsTheProgram() => Ui.RunOnOwnThread(() =>
    {
        var dataHome = Path.Combine(Path.GetTempPath(), $"welrifen-home-{Guid.NewGuid():N}");
        // On Unix-like systems .NET derives LocalApplicationData from XDG_DATA_HOME, which the
        // StartsWith check below depends on; the unique folder keeps the sample database out of
        // any real user folder.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        Settings.Default.FirstRun = true;
        Settings.Default.ApiToken = "";
        var server = new FakeServer();
        using var host = CreateHost(server);
        // Resolving the form already does the first-run work: the asserts that follow check its
        // results before the form is shown.
        var main = CreateMainForm(host);

        var dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelriFen", "welrifen2.db");
        Assert.StartsWith(dataHome, dbPath);
        Assert.Equal(dbPath, Settings.Default.DBPath);
        Assert.False(Settings.Default.FirstRun);
        Assert.NotEmpty(host.Services.GetRequiredService<IDataService>().GetTeachers());

        // Armed before Show, so its timer is already ticking when the sign-in form opens during
        // loading.
        var loginShown = false;
        Ui.WhenShown<LoginForm>(login =>
        {
            loginShown = true;
            Ui.Field<Button>(login, "btnCancel").PerformClick();
        });
        try
        {
            main.Show();
        }
        catch (ObjectDisposedException) when (main.IsDisposed)
        {
            // Mono: the gate exits while the form loads, as Program.Main expects.
        }
        // Disposed or merely hidden both count as the program having ended after the cancel.
        Ui.WaitUntil(() => loginShown && (main.IsDisposed || !main.Visible));

        // No status was asked for: the program ended at the sign-in gate.
        Assert.Empty(server.Requests);
    });

    [Fact]
    public void MainWindowAppliesTheUserStatus() => Ui.Run(async () =>
    {
        using var db = new TempDatabase();
        Settings.Default.ApiToken = "tok-3";
        var server = new FakeServer();
        // Active licence with an extension pending: the check should put it in the version label
        // and title and cache the status in settings.
        server.Answers["/user"] = (HttpStatusCode.OK, "{\"license_status\":\"pending_extension\",\"is_active\":true,\"school_name\":\"North School\"}");
        using (var host = CreateHost(server, db))
        using (var main = CreateMainForm(host))
        {
            await (Task)Ui.Call(main, "CheckLicenseStatusAsync")!;

            Assert.EndsWith("| Extension Request Pending", Ui.Field<Label>(main, "lblVersion").Text);
            Assert.Equal("Lanrato WelriFen - North School (pending_extension)", main.Text);
            // Single proves exactly one request, and FakeServer records the Authorization header's
            // parameter, which must be the saved token.
            Assert.Equal("tok-3", server.Requests.Single().token);
            Assert.Equal("pending_extension", Settings.Default.CachedLicenseStatus);
        }

        // Same database, now an inactive expired licence; MessageBoxes answers the box the check
        // raises and keeps its text.
        server.Answers["/user"] = (HttpStatusCode.OK, "{\"license_status\":\"expired\",\"license_expires_at\":\"2026-01-31\",\"is_active\":false}");
        using (var host = CreateHost(server, db))
        using (var main = CreateMainForm(host))
        using (var boxes = new MessageBoxes())
        {
            await (Task)Ui.Call(main, "CheckLicenseStatusAsync")!;

            Assert.Contains("expired on 2026-01-31", boxes.Texts.Single());
            // Only these three buttons are locked; the classrooms button stays usable.
            foreach (var locked in new[] { "btn_schedule", "btn_delivery", "btn_taught" })
                Assert.False(Ui.Field<Button>(main, locked).Enabled);
            Assert.True(Ui.Field<Button>(main, "btn_classrooms").Enabled);
        }
    });
}
