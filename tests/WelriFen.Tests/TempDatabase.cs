using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.Tests;

/// <summary>
/// Points WelriFen2Context at a new SQLite file, filled with the sample data unless told not to.
/// </summary>
public sealed class TempDatabase : IDisposable
{
    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"welrifen-test-{Guid.NewGuid():N}.db");
    public SQLiteDataService Service { get; } = new();

    public TempDatabase(bool sample = true)
    {
        WelriFen2Context.Init(Path);
        if (sample)
            Service.PopulateSampleDataIfEmpty();
    }

    public void Dispose()
    {
        File.Delete(Path);
    }
}
