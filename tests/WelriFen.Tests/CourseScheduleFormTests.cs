/*
 * Tests that drive a CourseScheduleForm against a temporary database without real mouse input:
 * they set its binding sources and grids through the Ui helpers, call its private handlers
 * directly, and then check the stored schedules, the teachers' unavailability strings and the
 * captured message box texts. Open builds the form on the database's service with a CPScheduler.
 * SelectTeacher and SelectFirstTaught update the form's _teacher and _taught fields, which Cell's
 * clicks act on, so a test selects before it clicks. The allocation tests start the scheduler from
 * a button and poll the message box texts until a result appears.
 */
using System.Windows.Forms;
using Microsoft.Extensions.Logging.Abstractions;
using WelriFen.App;
using WelriFen.DAL2.Models;
using WelriFen.Scheduler;
using Xunit;

namespace WelriFen.Tests;

public class CourseScheduleFormTests
{
    private static CourseScheduleForm Open(TempDatabase db)
    {
        // The form is built on db.Service, so every edit it saves goes to the temporary database
        // that the assertions then read.
        var form = new CourseScheduleForm(db.Service, new CPScheduler(NullLogger<CPScheduler>.Instance), NullLogger<CourseScheduleForm>.Instance);
        form.Show();
        return form;
    }

    // Selects a taught of the selected teacher, as a click on the delivery grid does.
    private static Taught SelectFirstTaught(CourseScheduleForm form, int index = 0)
    {
        // The binding position and the row selection are both set before the handler runs, so
        // whichever one the handler reads points at row index; the result is whatever the handler
        // left in _taught.
        var grid = Ui.Field<DataGridView>(form, "dataGridViewDelivery");
        Ui.Field<BindingSource>(form, "bsDelivery").Position = index;
        grid.Rows[index].Selected = true;
        Ui.Call(form, "DataGridViewDelivery_SelectionChanged", form, EventArgs.Empty);
        return Ui.Field<Taught>(form, "_taught");
    }

    private static void SelectTeacher(CourseScheduleForm form, int index)
    {
        Ui.Field<BindingSource>(form, "bsTeachers").Position = index;
        Ui.Field<DataGridView>(form, "dataGridViewTeachers").Rows[index].Selected = true;
        Ui.Call(form, "DataGridViewTeachers_SelectionChanged", form, EventArgs.Empty);
    }

    private static void Cell(CourseScheduleForm form, int row, int col, bool doubleClick)
    {
        var grid = Ui.Field<ScheduleGrid>(form, "SG");
        // _buttons is indexed [row, col], and that button is passed as the sender, as a real click
        // on it would be.
        var button = Ui.Field<Button[,]>(grid, "_buttons")[row, col];
        Ui.Call(form, "SG_ScheduleCellClicked", button, row, col, doubleClick);
    }

    [Fact]
    public void ClickAssignsAndFreesASlotAndDoubleClickTogglesUnavailability() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        using var form = Open(db);
        var taught = SelectFirstTaught(form);
        var teacher = Ui.Field<Teacher>(form, "_teacher");

        // Row 1 and column 2 come back as WeekDay 2 and ClasstimeId 3: the weekday is the row plus
        // one and the period is the column plus one.
        Cell(form, 1, 2, doubleClick: false);
        var placed = Assert.Single(db.Service.GetSchedules(new List<Taught> { taught }));
        Assert.Equal((2, 3), (placed.WeekDay, placed.ClasstimeId));
        Assert.Equal("1", Ui.Field<TextBox>(form, "txtAssignedHours").Text);

        // A second plain click on a filled cell frees it.
        Cell(form, 1, 2, doubleClick: false);
        Assert.Empty(db.Service.GetSchedules(new List<Taught> { taught }));

        var before = db.Service.GetTeacher(teacher.Id).UnableDates;
        // The double click on row 1, column 3 marks weekday 2, period 4 as unavailable for the
        // teacher, so the parsed day 2 list is exactly { 4 }.
        Cell(form, 1, 3, doubleClick: true);
        Assert.Equal(new[] { 4 }, WelriFen.Common.UnableDatesParser.Parse(db.Service.GetTeacher(teacher.Id).UnableDates, 6).Days[2]);
        Cell(form, 1, 3, doubleClick: true);
        // A second double click restores the exact string stored before.
        Assert.Equal(before, db.Service.GetTeacher(teacher.Id).UnableDates);

        // Freeing Friday's first slot for 2A, which closes after period 4, leaves periods 5 and 6
        // closed: a double click there changes nothing.
        SelectFirstTaught(form, 2);
        Cell(form, 4, 0, doubleClick: true);
        Cell(form, 4, 5, doubleClick: true);
        // Period 1, toggled by the first double click, is gone from Friday's list, while period 6
        // is still there after the second double click.
        Assert.Equal(new[] { 2, 3, 4, 5, 6 }, WelriFen.Common.UnableDatesParser.Parse(db.Service.GetTeacher(teacher.Id).UnableDates, 6).Days[5]);
    });

    [Fact]
    public void ClicksActOnTheSelectedTeachersLessonsAndFailedSavesChangeNothing() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        // This teacher has no taughts, so the teacher list holds a teacher with nothing to select.
        db.Service.InsertItem(new Teacher { Name = "Zed Young", TeacherBranch = "Music" });
        using var form = Open(db);
        // The message box texts are collected here and read by the assertions below.
        using var boxes = new MessageBoxes();

        // Gus Hale gives History and Art in 1A: a click on his History slot with Art selected
        // frees it in the database too.
        SelectTeacher(form, 3);
        var history = SelectFirstTaught(form);
        Cell(form, 1, 2, doubleClick: false);
        // The one stored schedule belongs to the History taught selected at the time of the click.
        Assert.Equal(history.Id, Assert.Single(db.Service.GetSchedules()).TaughtId);
        SelectFirstTaught(form, 1);
        // Art is now selected, but the click still frees the slot because it holds this teacher's
        // History.
        Cell(form, 1, 2, doubleClick: false);
        Assert.Empty(db.Service.GetSchedules());

        // A teacher without lessons has none selected, so a click assigns nothing.
        SelectTeacher(form, 6);
        Cell(form, 1, 2, doubleClick: false);
        Assert.Empty(db.Service.GetSchedules());

        // A save that fails is reported and leaves the slot free.
        SelectTeacher(form, 0);
        SelectFirstTaught(form);
        // The context now points to a file that does not exist, so the save fails; the finally
        // block points it back at the temporary database for the rest of the test and for its
        // disposal.
        WelriFen2Context.Init("/nonexistent/welrifen.db");
        try
        {
            Cell(form, 1, 2, doubleClick: false);
        }
        finally
        {
            WelriFen2Context.Init(db.Path);
        }
        Assert.Contains(boxes.Texts, t => t.StartsWith("Error saving schedule"));
        // The assigned hours stay at "0" because the failed save was not counted.
        Assert.Equal("0", Ui.Field<TextBox>(form, "txtAssignedHours").Text);
        // After the path is restored, the same click saves exactly one schedule, so the failed
        // attempt left the slot free.
        Cell(form, 1, 2, doubleClick: false);
        Assert.Single(db.Service.GetSchedules());

        // A new cell text is painted at once.
        var grid = Ui.Field<ScheduleGrid>(form, "SG");
        var button = Ui.Field<Button[,]>(grid, "_buttons")[0, 0];
        var repainted = false;
        // The Invalidated event records that a repaint was requested.
        button.Invalidated += (_, _) => repainted = true;
        grid.SetButtonText(button, "1B");
        Assert.True(repainted);
    });

    [Theory]
    [InlineData("btnDelivery_Click", true)]
    [InlineData("btnDelivery_Click", false)]
    [InlineData("btnStandardSchedule_Click", true)]
    public void AllocationWritesATimetableAndClearAllRemovesIt(string button, bool split) => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        var taughts = db.Service.GetTaughtsWithTeachersClassesLessons();
        using var form = Open(db);
        // The splitting question is answered No only in the case where split is false; every other
        // box is answered Yes.
        using var boxes = new MessageBoxes(text => text.StartsWith("Allow lesson splitting") && !split ? DialogResult.No : DialogResult.Yes);

        Ui.Click(form, button);
        // Waiting ends on a completion, error or failure text, whichever comes first, so a failed
        // run shows up in the assertion below rather than waiting out the limit.
        Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("complete") || t.Contains("Error") || t.Contains("not succeed")), 120);
        Assert.Contains("complete", boxes.Texts.Last());

        var schedules = db.Service.GetSchedules();
        // Each taught gets exactly its subject's weekly hours as stored schedules.
        foreach (var t in taughts)
            Assert.Equal(t.Subject.WeeklyHours, schedules.Count(s => s.TaughtId == t.Id));
        // Without splitting, each taught's hours all fall on one weekday.
        if (!split)
            Assert.All(taughts, t => Assert.Single(schedules.Where(s => s.TaughtId == t.Id).Select(s => s.WeekDay).Distinct()));

        Ui.Click(form, "btnDeallocate_Click");
        Assert.Empty(db.Service.GetSchedules());
    });

    [Theory]
    [InlineData("btnDelivery_Click")]
    [InlineData("btnStandardSchedule_Click")]
    public void AllocationThatFailsKeepsTheStoredTimetable(string button) => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        // 1A History has 2 weekly hours, but 3 slots are pinned: no timetable can keep them.
        var history = db.Service.GetTaughtsWithTeachersClassesLessons().First(t => t.SubjectName == "History");
        // Weekday 1 periods 3 and 4 and weekday 2 period 3 are pinned: three slots for a two-hour
        // lesson.
        foreach (var (day, period) in new[] { (1, 3), (1, 4), (2, 3) })
            db.Service.InsertSchedule(new Schedule(history.Id, day, period));
        using var form = Open(db);
        using var boxes = new MessageBoxes();

        Ui.Click(form, button);
        Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("not succeed") || t.Contains("Error")), 120);
        Assert.Contains("Infeasible", boxes.Texts.Last());
        // The three pinned schedules remain, so the failed run did not clear the stored timetable.
        Assert.Equal(3, db.Service.GetSchedules().Count);
    });

    [Fact]
    public void ClassViewDutiesAndLocationsWork() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        var taught = db.Service.GetTaughtsWithTeachersClassesLessons().First();
        // Weekday 3, period 2 is the slot that the class view shows as row 1 in the Wednesday
        // column.
        db.Service.InsertSchedule(new Schedule(taught.Id, 3, 2));
        using var form = Open(db);
        using var boxes = new MessageBoxes();

        // The class view shows the first class's timetable.
        string? cell = null;
        // The callback is registered before the click that opens the view; it reads the cell and
        // closes the view.
        Ui.WhenShown<ClassViewForm>(view =>
        {
            var grid = Ui.Field<DataGridView>(view, "dgvSchedule");
            cell = grid.Rows[1].Cells["colWednesday"].Value as string;
            view.Close();
        });
        Ui.Click(form, "btnClassView_Click");
        // The cell holds the subject's short name, a newline, and the teacher's name in
        // parentheses.
        Assert.Equal($"{taught.Subject.ShortName}\n({taught.TeacherName})", cell);

        // An edited duty cell is saved with the others.
        var duties = (List<DutySchedule>)Ui.Field<BindingSource>(form, "bsDuties").DataSource;
        // Tu is saved as Weekday 2.
        duties[0].Tu = "Ida Jones";
        Ui.Click(form, "btnSaveLocations_Click");
        Assert.Contains(db.Service.GetDuties(), d => d.LocationId == duties[0].LocationId && d.Weekday == 2 && d.Description == "Ida Jones");
        // The count of duties stays at 4, so saving changed an existing duty and did not add one.
        Assert.Equal(4, db.Service.GetDuties().Count);

        // Edit Locations renames a location.
        Ui.WhenShown<EditLocationsForm>(edit =>
        {
            // The rename is made on the list bound to the grid, and OK then saves it.
            var locations = (List<Location>)Ui.Field<DataGridView>(edit, "dgvLocations").DataSource;
            locations[0].Name = "Library";
            Ui.Field<Button>(edit, "btnOK").PerformClick();
        });
        Ui.Click(form, "miEditLocations_Click");
        // The renamed location is the one with the lowest Id.
        Assert.Equal("Library", db.Service.GetLocations().OrderBy(l => l.Id).First().Name);
    });
}
