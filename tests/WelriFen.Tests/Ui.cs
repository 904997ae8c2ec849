using System.Collections.Concurrent;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace WelriFen.Tests;

/// <summary>
/// Runs form tests on one STA thread with a Windows Forms synchronization context, so async
/// handlers come back to that thread, and answers the modal dialogs that stand in the way.
/// </summary>
public static class Ui
{
    // Mono's Windows Forms posts every async continuation to the thread that made its first
    // synchronization context, so all form tests run on this one thread, one after another.
    private static readonly BlockingCollection<Action> work = [];
    private static readonly Thread uiThread = StartUiThread();

    private static Thread StartUiThread()
    {
        var thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            foreach (var item in work.GetConsumingEnumerable())
                item();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        return thread;
    }

    public static void Run(Func<Task> body)
    {
        Exception? failure = null;
        using var done = new ManualResetEventSlim();
        work.Add(() =>
        {
            try
            {
                var task = body();
                WaitUntil(() => task.IsCompleted, 180);
                task.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                failure = ex;
            }
            finally
            {
                done.Set();
            }
        });
        // A dialog that nobody answers fails the test instead of hanging the run.
        if (!done.Wait(TimeSpan.FromMinutes(4)))
            throw new TimeoutException("The UI test did not finish; a dialog may be waiting.");
        if (failure != null)
            throw new Exception("UI test failed", failure);
    }

    public static void Run(Action body) => Run(() => { body(); return Task.CompletedTask; });

    /// <summary>
    /// For a test that ends the program: Application.Exit leaves a quit message that would end
    /// the next test's dialogs at once. Its body must not await.
    /// </summary>
    public static void RunOnOwnThread(Action body)
    {
        // The shared thread must make the first synchronization context, which Mono keeps.
        Run(() => { });
        Exception? failure = null;
        var thread = new Thread(() =>
        {
            try { body(); }
            catch (Exception ex) { failure = ex; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        // Mono posts the quit message to the window of the first form thread: a short dialog
        // there takes it.
        Run(() =>
        {
            using var drain = new Form();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (_, _) => { timer.Stop(); drain.Close(); };
            timer.Start();
            drain.ShowDialog();
            timer.Dispose();
        });
        if (failure != null)
            throw new Exception("UI test failed", failure);
    }

    public static void WaitUntil(Func<bool> condition, int timeoutSeconds = 60)
    {
        var end = DateTime.Now.AddSeconds(timeoutSeconds);
        while (!condition())
        {
            if (DateTime.Now > end)
                throw new TimeoutException("The form did not reach the expected state.");
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Acts once on the first open form of type T while a modal loop runs.
    /// </summary>
    public static void WhenShown<T>(Action<T> act) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (_, _) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form == null) return;
            timer.Stop();
            timer.Dispose();
            act(form);
        };
        timer.Start();
    }

    public static T Field<T>(object target, string name) =>
        (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.GetValue(target);

    public static object? Call(object target, string name, params object?[] args) =>
        target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.Invoke(target, args);

    public static void Click(object form, string handler) => Call(form, handler, form, EventArgs.Empty);
}

/// <summary>
/// Answers every message box while it lives, recording its text.
/// </summary>
public sealed class MessageBoxes : IDisposable
{
    private readonly Timer timer = new() { Interval = 50 };
    public List<string> Texts { get; } = [];

    public MessageBoxes(Func<string, DialogResult>? answer = null)
    {
        answer ??= _ => DialogResult.Yes;
        timer.Tick += (_, _) =>
        {
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
            {
                var text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string ?? box.Text;
                Texts.Add(text);
                var wanted = answer(text);
                var buttons = box.Controls.OfType<Button>().ToList();
                var button = buttons.FirstOrDefault(b => b.DialogResult == wanted || b.Text.Replace("&", "") == wanted.ToString()) ?? buttons.FirstOrDefault();
                if (button != null) button.PerformClick();
                else { box.DialogResult = wanted; box.Close(); }
            }
        };
        timer.Start();
    }

    public void Dispose()
    {
        timer.Stop();
        timer.Dispose();
    }
}

/// <summary>
/// The licence server's answers for a test, by request path; every request is recorded.
/// </summary>
public sealed class FakeServer : HttpMessageHandler
{
    public Dictionary<string, (HttpStatusCode status, string body)> Answers { get; } = [];
    public List<(string path, string? token, string body)> Requests { get; } = [];

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
    {
        var body = request.Content == null ? "" : await request.Content.ReadAsStringAsync();
        var path = request.RequestUri!.AbsolutePath;
        Requests.Add((path, request.Headers.Authorization?.Parameter, body));
        var key = Answers.Keys.FirstOrDefault(path.EndsWith);
        if (key == null)
            return new HttpResponseMessage(HttpStatusCode.NotFound);
        var (status, text) = Answers[key];
        return new HttpResponseMessage(status) { Content = new StringContent(text, System.Text.Encoding.UTF8, "application/json") };
    }
}
