/*
 * Tests LessonTaughtViewModel, which edits the selected class's taughts in memory and writes them
 * only when another class is selected, and the teacher and lesson import services. The import
 * services parse a CSV or xlsx file, mark each row as New, Update or Error, and then write the
 * rows to the database. WriteFile builds either kind of file from the same rows, so each import
 * theory runs once per format. The view model tests check the database after the class switch,
 * because that is when the save happens.
 */
using ClosedXML.Excel;
using WelriFen.App.Services;
using WelriFen.App.ViewModels;
using WelriFen.DAL2.Models;
using Xunit;

namespace WelriFen.Tests;

public class LessonsTaughtAndImportTests
{
    [Fact]
    public void ViewModelEditsAClassAndSavesItWhenTheClassChanges()
    {
        using var db = new TempDatabase();
        // Load fills Classrooms and Lessons, and the first selection below loads that class's
        // taughts.
        var vm = new LessonTaughtViewModel(db.Service);
        vm.Load();
        var first = vm.Classrooms[0];
        var stored = db.Service.GetTaughts().Where(t => t.ClassroomId == first.Id).ToList();

        vm.SelectedClassroom = first;
        Assert.Equal(stored.Count, vm.SelectedLessonsCount);
        Assert.Equal(stored.Sum(t => db.Service.GetSubject(t.SubjectId).WeeklyHours), vm.LessonsTotalHours);
        // The first class's total is asserted as 30.
        Assert.Equal(30, vm.ClassTotalHours);

        var history = vm.Lessons.Single(l => l.Name == "History");
        var removed = vm.Taughts.First(t => t.SubjectName == "Mathematics");
        // One schedule belongs to the taught about to be removed and one to another taught, so the
        // check below can tell which schedules the save deletes.
        db.Service.InsertSchedule(new Schedule(removed.Id, 1, 1));
        var kept = db.Service.GetTaughts().First(t => t.Id != removed.Id);
        db.Service.InsertSchedule(new Schedule(kept.Id, 2, 2));
        // Adding one taught and removing one leaves the count unchanged.
        vm.AddLessonCommand.Execute(history);
        vm.RemoveTaughtCommand.Execute(removed);
        Assert.Equal(stored.Count, vm.SelectedLessonsCount);

        // Switching class saves the first class; the checks below read the database after that
        // save.
        vm.SelectedClassroom = vm.Classrooms[1];

        var now = db.Service.GetTaughts().Where(t => t.ClassroomId == first.Id).ToList();
        Assert.False(db.Service.TaughtExists(removed.Id));
        Assert.Empty(db.Service.GetSchedules(new List<Taught> { removed }));
        // Only the kept taught's schedule is left, so removing the taught also deleted its
        // schedule.
        Assert.Equal(kept.Id, Assert.Single(db.Service.GetSchedules()).TaughtId);
        // The added History sits beside the one the class already had.
        Assert.Equal(2, now.Count(t => t.SubjectId == history.Id));
        Assert.Equal(stored.Count, now.Count);
        // Taughts now holds the newly selected class's rows.
        Assert.All(vm.Taughts, t => Assert.Equal(vm.Classrooms[1].Id, t.ClassroomId));
    }

    [Fact]
    public void ViewModelSavesOnlyTheTaughtsOfTheClassItLoaded()
    {
        using var db = new TempDatabase();
        // Renaming 1B to 1A gives two classes with the same name, so the save has to go by Id and
        // not by name.
        var twin = db.Service.GetClassrooms().Single(c => c.Name == "1B");
        twin.Name = "1A";
        db.Service.UpdateItem(twin);
        int Stored(int classId) => db.Service.GetTaughts().Count(t => t.ClassroomId == classId);
        var vm = new LessonTaughtViewModel(db.Service);
        var errors = new List<string>();
        // Errors are collected from the event rather than shown.
        vm.ErrorOccurred += errors.Add;
        vm.Load();
        var first = vm.Classrooms.Single(c => c.Name == "1A" && c.Id != twin.Id);
        var other = vm.Classrooms.Single(c => c.Name == "2A");
        var (firstCount, twinCount) = (Stored(first.Id), Stored(twin.Id));

        // Saving 1A leaves the other class named 1A as it was.
        vm.SelectedClassroom = first;
        vm.SelectedClassroom = other;
        Assert.Equal(twinCount, Stored(twin.Id));

        // A class whose taughts could not be loaded is not saved from the emptied list.
        WelriFen2Context.Init("/nonexistent/welrifen.db");
        vm.SelectedClassroom = first;
        WelriFen2Context.Init(db.Path);
        vm.SelectedClassroom = other;
        Assert.Contains(errors, e => e.StartsWith("Error loading taughts"));
        Assert.Equal(firstCount, Stored(first.Id));
    }

    /// <summary>
    /// The GUID keeps each file's path unique, and the extension decides which format is written.
    /// </summary>
    private static string WriteFile(string ext, string[][] rows)
    {
        var path = Path.Combine(Path.GetTempPath(), $"welrifen-import-{Guid.NewGuid():N}{ext}");
        // The CSV cells are joined with bare commas, so the rows hold no commas of their own.
        if (ext == ".csv")
        {
            File.WriteAllLines(path, rows.Select(r => string.Join(",", r)));
            return path;
        }
        using var workbook = new XLWorkbook();
        var sheet = workbook.AddWorksheet("Sheet1");
        // ClosedXML cells are 1-based, so row r and column c of the array go to cell (r + 1, c +
        // 1).
        for (int r = 0; r < rows.Length; r++)
            for (int c = 0; c < rows[r].Length; c++)
                sheet.Cell(r + 1, c + 1).Value = rows[r][c];
        workbook.SaveAs(path);
        return path;
    }

    [Theory]
    [InlineData(".csv")]
    [InlineData(".xlsx")]
    public void TeachersAreImportedNewUpdatedOrRejected(string ext)
    {
        using var db = new TempDatabase();
        var anna = db.Service.GetTeachers().Single(t => t.Name == "Anna Berg");
        var service = new TeacherImportService(db.Service);
        // Each header holds the letters of another column's pattern ("ad", "teacher", "branch").
        var path = WriteFile(ext, [
            ["Grade", "Education Branch", "Teacher Branch", "Teacher Name"],
            ["5", "Physics", "Mathematics", "Anna Berg"],
            ["6", "Arts", "Music", "Lena Moss"],
            ["7", "Arts", "", "Olaf Pike"],
            ["6", "Arts", "Music", "lena moss"]]);

        // Parsing and duplicate analysis are separate steps; statuses are checked only after both.
        var items = service.ParseFile(path);
        service.AnalyzeForDuplicates(items);

        // Anna Berg exists, so her row is an update; Lena Moss is new; Olaf Pike has no teacher
        // branch; and "lena moss" repeats Lena in another case.
        Assert.Equal(new[] { ImportStatus.Update, ImportStatus.New, ImportStatus.Error, ImportStatus.Error }, items.Select(i => i.Status).ToArray());
        Assert.Equal(anna.Id, items[0].ExistingTeacherId);
        // Rows are counted with the header as row 1, so Lena Moss's row is row 3.
        Assert.Equal("Duplicate of row 3 in file", items[3].Message);
        var result = service.ExecuteImport(items);
        // One new row, one update, and two rejected rows that are counted but not written.
        Assert.Equal((1, 1, 2), (result.InsertedCount, result.UpdatedCount, result.ErrorCount));
        // The update replaced Anna's education branch with the one in the file.
        Assert.Equal("Physics", db.Service.GetTeacher(anna.Id).EducationBranch);
        Assert.Contains(db.Service.GetTeachers(), t => t.Name == "Lena Moss" && t.TeacherBranch == "Music");
    }

    [Theory]
    [InlineData(".csv")]
    [InlineData(".xlsx")]
    public void LessonsAreImportedNewUpdatedOrRejected(string ext)
    {
        using var db = new TempDatabase();
        var service = new LessonImportService(db.Service);
        // Art exists, so its row is an update; Drama's placement 2+2 adds up to 4, not its 3
        // weekly hours; and "music" repeats Music in another case.
        var path = WriteFile(ext, [
            ["Lesson Name", "Short Name", "Weekly Hours", "Placement Form"],
            ["Art", "", "3", "2+1"],
            ["Music", "MUS", "2", "1+1"],
            ["Drama", "DRA", "3", "2+2"],
            ["music", "MU2", "2", "2"]]);

        var items = service.ParseFile(path);
        service.AnalyzeForDuplicates(items);

        Assert.Equal(new[] { ImportStatus.Update, ImportStatus.New, ImportStatus.Error, ImportStatus.Error }, items.Select(i => i.Status).ToArray());
        Assert.Contains("do not match", items[2].Message);
        Assert.Contains("Duplicate of row", items[3].Message);
        var result = service.ExecuteImport(items);
        Assert.Equal((1, 1, 2), (result.InsertedCount, result.UpdatedCount, result.ErrorCount));
        var art = db.Service.GetLessons().Single(l => l.Name == "Art");
        // Hours and placement come from the file, and the empty short name ends up stored as
        // "ART".
        Assert.Equal((3, "2+1", "ART"), (art.WeeklyHours, art.PlacementForm, art.ShortName));
        Assert.Contains(db.Service.GetLessons(), l => l.Name == "Music" && l.ShortName == "MUS");
    }
}
