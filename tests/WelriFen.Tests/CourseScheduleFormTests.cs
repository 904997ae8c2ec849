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
        var form = new CourseScheduleForm(db.Service, new CPScheduler(NullLogger<CPScheduler>.Instance), NullLogger<CourseScheduleForm>.Instance);
        form.Show();
        return form;
    }

    // Selects the first taught of the selected teacher, as a click on the delivery grid does.
    private static Taught SelectFirstTaught(CourseScheduleForm form)
    {
        var grid = Ui.Field<DataGridView>(form, "dataGridViewDelivery");
        Ui.Field<BindingSource>(form, "bsDelivery").Position = 0;
        grid.Rows[0].Selected = true;
        Ui.Call(form, "DataGridViewDelivery_SelectionChanged", form, EventArgs.Empty);
        return Ui.Field<Taught>(form, "_taught");
    }

    private static void Cell(CourseScheduleForm form, int row, int col, bool doubleClick)
    {
        var grid = Ui.Field<ScheduleGrid>(form, "SG");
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

        Cell(form, 1, 2, doubleClick: false);
        var placed = Assert.Single(db.Service.GetSchedules(new List<Taught> { taught }));
        Assert.Equal((2, 3), (placed.WeekDay, placed.ClasstimeId));
        Assert.Equal("1", Ui.Field<TextBox>(form, "txtAssignedHours").Text);

        Cell(form, 1, 2, doubleClick: false);
        Assert.Empty(db.Service.GetSchedules(new List<Taught> { taught }));

        var before = db.Service.GetTeacher(teacher.Id).UnableDates;
        Cell(form, 1, 3, doubleClick: true);
        Assert.Equal(new[] { 4 }, WelriFen.Common.UnableDatesParser.Parse(db.Service.GetTeacher(teacher.Id).UnableDates, 6).Days[2]);
        Cell(form, 1, 3, doubleClick: true);
        Assert.Equal(before, db.Service.GetTeacher(teacher.Id).UnableDates);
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
        using var boxes = new MessageBoxes(text => text.StartsWith("Allow lesson splitting") && !split ? DialogResult.No : DialogResult.Yes);

        Ui.Click(form, button);
        Ui.WaitUntil(() => boxes.Texts.Any(t => t.Contains("complete") || t.Contains("Error") || t.Contains("not succeed")), 120);
        Assert.Contains("complete", boxes.Texts.Last());

        var schedules = db.Service.GetSchedules();
        foreach (var t in taughts)
            Assert.Equal(t.Subject.WeeklyHours, schedules.Count(s => s.TaughtId == t.Id));
        if (!split)
            Assert.All(taughts, t => Assert.Single(schedules.Where(s => s.TaughtId == t.Id).Select(s => s.WeekDay).Distinct()));

        Ui.Click(form, "btn_Dealicate_Click");
        Assert.Empty(db.Service.GetSchedules());
    });

    [Fact]
    public void ClassViewDutiesAndLocationsWork() => Ui.Run(() =>
    {
        using var db = new TempDatabase();
        var taught = db.Service.GetTaughtsWithTeachersClassesLessons().First();
        db.Service.InsertSchedule(new Schedule(taught.Id, 3, 2));
        using var form = Open(db);
        using var boxes = new MessageBoxes();

        // The class view shows the first class's timetable.
        string? cell = null;
        Ui.WhenShown<ClassViewForm>(view =>
        {
            var grid = Ui.Field<DataGridView>(view, "dgvSchedule");
            cell = grid.Rows[1].Cells["colWednesday"].Value as string;
            view.Close();
        });
        Ui.Click(form, "btnClassView_Click");
        Assert.Equal($"{taught.Subject.ShortName}\n({taught.TeacherName})", cell);

        // An edited duty cell is saved with the others.
        var duties = (List<DutySchedule>)Ui.Field<BindingSource>(form, "bsDuties").DataSource;
        duties[0].Tu = "Ida Jones";
        Ui.Click(form, "btnSaveLocations_Click");
        Assert.Contains(db.Service.GetDuties(), d => d.LocationId == duties[0].LocationId && d.Weekday == 2 && d.Description == "Ida Jones");
        Assert.Equal(4, db.Service.GetDuties().Count);

        // Edit Locations renames a location.
        Ui.WhenShown<EditLocationsForm>(edit =>
        {
            var locations = (List<Location>)Ui.Field<DataGridView>(edit, "dgvLocations").DataSource;
            locations[0].Name = "Library";
            Ui.Field<Button>(edit, "btnOK").PerformClick();
        });
        Ui.Click(form, "miEditLocations_Click");
        Assert.Equal("Library", db.Service.GetLocations().OrderBy(l => l.Id).First().Name);
    });
}
