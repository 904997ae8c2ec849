/*
 * Drives the sign-in, registration, settings and extension-request forms against a FakeServer
 * behind a real HttpClient, so every request lands in server.Requests. Handlers are invoked by
 * name through Ui helpers, and MessageBoxes collects the text of each box shown. Settings.Default
 * is shared between tests, so each test seeds the values it asserts on.
 */
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using WelriFen.App;
using Xunit;

namespace WelriFen.Tests;

public class AuthFormsTests
{
    /// <summary>
    /// The FakeServer is the HttpClient's handler, so no network is used and answers come from
    /// server.Answers keyed by path.
    /// </summary>
    private static LicenseService Service(FakeServer server) =>
        new(new HttpClient(server), NullLogger<LicenseService>.Instance);

    /// <summary>
    /// Finds a designer text box by its field name and sets its text.
    /// </summary>
    private static void Type(Form form, string field, string text) => Ui.Field<TextBox>(form, field).Text = text;

    [Fact]
    public void SignInClosesWithOkAndLaterCallsCarryTheToken() => Ui.Run(async () =>
    {
        // Cleared first, so the assertion below can pass only if sign-in stores the token.
        Settings.Default.ApiToken = "";
        var server = new FakeServer();
        server.Answers["/login"] = (HttpStatusCode.OK, "{\"access_token\":\"tok-1\",\"token_type\":\"Bearer\",\"user\":{}}");
        server.Answers["/user"] = (HttpStatusCode.OK, "{\"license_status\":\"active\",\"is_active\":true}");
        var service = Service(server);
        using var form = new LoginForm(service);
        Type(form, "txtEmail", "ann@school.example");
        Type(form, "txtPassword", "secret");

        Ui.Click(form, "btnLogin_Click");
        // btnLogin_Click is async, so the test waits until the form sets OK rather than checking
        // at once.
        Ui.WaitUntil(() => form.DialogResult == DialogResult.OK);

        Assert.Equal("tok-1", Settings.Default.ApiToken);
        Assert.Contains("ann@school.example", server.Requests[0].body);
        // This later call goes through the same service, and its recorded request carries tok-1,
        // so the token set at sign-in is sent on later calls.
        Assert.True((await service.GetUserStatusAsync())!.IsActive);
        Assert.Equal("tok-1", server.Requests.Last().token);
    });

    [Fact]
    public void RefusedOrIncompleteSignInKeepsTheDialogOpen() => Ui.Run(() =>
    {
        var server = new FakeServer();
        server.Answers["/login"] = (HttpStatusCode.Unauthorized, "{\"message\":\"Invalid credentials\"}");
        using var boxes = new MessageBoxes();
        using var form = new LoginForm(Service(server));

        // With both fields empty, no request is sent and only the prompt box appears.
        Ui.Click(form, "btnLogin_Click");
        Assert.Empty(server.Requests);
        Assert.Contains("enter your email and password", boxes.Texts.Single());

        Type(form, "txtEmail", "ann@school.example");
        Type(form, "txtPassword", "wrong");
        Ui.Click(form, "btnLogin_Click");
        // Boxes keeps the first prompt, so the failed sign-in is the second entry.
        Ui.WaitUntil(() => boxes.Texts.Count == 2);

        Assert.Contains("Sign-in failed", boxes.Texts[1]);
        // A refused sign-in leaves the dialog open with no result.
        Assert.Equal(DialogResult.None, form.DialogResult);
        Assert.False(form.IsDisposed);
    });

    [Fact]
    public void RegistrationErrorShowsTheMessageRegisterAsyncMakes() => Ui.Run(() =>
    {
        var server = new FakeServer();
        // A 422 answer with a field error, in the shape RegisterAsync turns into a message.
        server.Answers["/register"] = ((HttpStatusCode)422, "{\"errors\":{\"email\":[\"The email has already been taken.\"]}}");
        using var boxes = new MessageBoxes();
        using var form = new RegisterForm(Service(server));
        Type(form, "txtName", "Ann Berg");
        Type(form, "txtSchoolName", "North School");
        Type(form, "txtEmail", "ann@school.example");
        Type(form, "txtPassword", "secret123");

        // The confirmation is missing: nothing is sent.
        Ui.Click(form, "btnRegister_Click");
        Assert.Empty(server.Requests);

        Type(form, "txtPasswordConfirmation", "secret123");
        Ui.Click(form, "btnRegister_Click");
        // Two boxes: the fields warning from the first click, then the server error.
        Ui.WaitUntil(() => boxes.Texts.Count == 2);

        // The box shows the text RegisterAsync made from the errors, not the raw server message.
        Assert.Equal("This email is already registered.", boxes.Texts[1]);
        // Single holds only because the first click sent nothing.
        Assert.Contains("\"school_name\":\"North School\"", server.Requests.Single().body);
        Assert.Equal(DialogResult.None, form.DialogResult);
    });

    [Fact]
    public void RetryMovesBetweenSignInAndRegistrationUntilCancel() => Ui.Run(() =>
    {
        // MainForm is built over a temporary database and a FakeServer with no answers.
        using var db = new TempDatabase();
        using var host = MainFormTests.CreateHost(new FakeServer(), db);
        using var main = MainFormTests.CreateMainForm(host);
        var shown = new List<string>();

        // Each handler registers the one for the next dialog before clicking, so the next form is
        // already awaited when it opens.
        Ui.WhenShown<LoginForm>(login =>
        {
            shown.Add("login");
            Ui.WhenShown<RegisterForm>(register =>
            {
                shown.Add("register");
                Ui.WhenShown<LoginForm>(again =>
                {
                    shown.Add("login");
                    Ui.Field<Button>(again, "btnCancel").PerformClick();
                });
                Ui.Field<Button>(register, "btnBack").PerformClick();
            });
            Ui.Field<Button>(login, "btnRegister").PerformClick();
        });

        // ShowAuthenticationForms is private and reached by name; it returns false after Cancel.
        var signedIn = (bool)Ui.Call(main, "ShowAuthenticationForms")!;

        Assert.False(signedIn);
        Assert.Equal(new[] { "login", "register", "login" }, shown);
    });

    [Fact]
    public void SettingsOkStoresTheDatabasePathCancelKeepsItAndSignOutClearsTheToken() => Ui.Run(() =>
    {
        Settings.Default.DBPath = "/tmp/old.db";
        Settings.Default.ApiToken = "tok-2";
        var service = Service(new FakeServer());

        using (var form = new SettingsForm(service))
        {
            Assert.Equal("/tmp/old.db", Ui.Field<TextBox>(form, "txtDBPath").Text);
            Ui.Field<TextBox>(form, "txtDBPath").Text = "/tmp/other.db";
            // The designer gives btnCancel DialogResult.Cancel, so ShowDialog returns Cancel
            // without running btnOK_Click, and the edited path is dropped.
            Ui.WhenShown<SettingsForm>(f => Ui.Field<Button>(f, "btnCancel").PerformClick());
            Assert.Equal(DialogResult.Cancel, form.ShowDialog());
        }
        Assert.Equal("/tmp/old.db", Settings.Default.DBPath);

        using (var form = new SettingsForm(service))
        {
            Ui.Field<TextBox>(form, "txtDBPath").Text = "/tmp/other.db";
            Ui.WhenShown<SettingsForm>(f => Ui.Field<Button>(f, "btnOK").PerformClick());
            // btnOK_Click writes the box into DBPath and saves it.
            Assert.Equal(DialogResult.OK, form.ShowDialog());

            // Catches the signed-out notice so it does not block the test.
            using var boxes = new MessageBoxes();
            Ui.Click(form, "btnSignOut_Click");
        }
        Assert.Equal("/tmp/other.db", Settings.Default.DBPath);
        // Logout leaves the token empty.
        Assert.Equal("", Settings.Default.ApiToken);
    });

    [Fact]
    public void ExtensionRequestNeedsSchoolNameAndAddress() => Ui.Run(() =>
    {
        var server = new FakeServer();
        server.Answers["/license/request-extension"] = (HttpStatusCode.OK, "{}");
        using var boxes = new MessageBoxes();
        // The school name comes from the status, and the address is still empty.
        using var form = new ExtensionRequestForm(Service(server), new UserResponse { SchoolName = "North School" });

        // Without an address, nothing is sent.
        Ui.Click(form, "btnSubmit_Click");
        Assert.Empty(server.Requests);

        Type(form, "txtSchoolAddress", "1 Main Street");
        Ui.Click(form, "btnSubmit_Click");
        Ui.WaitUntil(() => form.DialogResult == DialogResult.OK);

        Assert.Contains("\"school_address\":\"1 Main Street\"", server.Requests.Single().body);
        // The school name from the status reaches the request body unchanged.
        Assert.Contains("\"school_name\":\"North School\"", server.Requests.Single().body);
    });
}
