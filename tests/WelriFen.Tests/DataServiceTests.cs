/*
 * Tests the data service directly on a temporary database: sample data loading, deletes that carry
 * over to taughts and schedules, and the queries the screens use. ScheduleAll gives every taught
 * one schedule, so a test can check that a delete keeps the schedules that do not belong to the
 * deleted item. TempDatabase loads sample data unless it is made with sample: false.
 */
using Microsoft.EntityFrameworkCore;
using WelriFen.DAL2.Models;
using Xunit;

namespace WelriFen.Tests;

public class DataServiceTests
{
    [Fact]
    public void SampleDataFillsAnEmptyDatabaseOnly()
    {
        // The temporary database already holds sample data, so every table checked below has rows.
        using var db = new TempDatabase();
        var teachers = db.Service.GetTeachers().Count;
        Assert.True(teachers > 0);
        Assert.NotEmpty(db.Service.GetClassrooms());
        Assert.NotEmpty(db.Service.GetLessons());
        Assert.NotEmpty(db.Service.GetClasstimes());
        Assert.NotEmpty(db.Service.GetLocations());
        Assert.NotEmpty(db.Service.GetDuties());

        // A second call adds nothing, because the database is no longer empty.
        db.Service.PopulateSampleDataIfEmpty();
        Assert.Equal(teachers, db.Service.GetTeachers().Count);

        // A database holding one class of its own is not filled.
        using var own = new TempDatabase(sample: false);
        // This database has no sample data, so its schema is created first; the class inserted
        // next is enough to stop sample data from loading.
        using (var ctx = new WelriFen2Context()) ctx.Database.EnsureCreated();
        own.Service.InsertItem(new Classroom { Name = "X1" });
        own.Service.PopulateSampleDataIfEmpty();
        Assert.Empty(own.Service.GetTeachers());
    }

    /// <summary>
    /// The weekday is 1 + Id % 5 and the period is 1 + Id % 6; for example, taught 7 goes to
    /// weekday 3, period 2.
    /// </summary>
    private static void ScheduleAll(TempDatabase db) =>
        db.Service.InsertSchedules(db.Service.GetTaughts().Select(t => new Schedule(t.Id, 1 + t.Id % 5, 1 + t.Id % 6)));

    [Fact]
    public void DeletingALessonTakesItsTaughtsAndSchedules()
    {
        using var db = new TempDatabase();
        ScheduleAll(db);
        var maths = db.Service.GetLessons().Single(l => l.Name == "Mathematics");
        var mathsTaughts = db.Service.GetTaughts().Where(t => t.SubjectId == maths.Id).ToList();

        // The delete also removes the lesson's taughts and their schedules.
        db.Service.DeleteLessonWithTaughtsAndSchedules(maths);

        Assert.DoesNotContain(db.Service.GetLessons(), l => l.Id == maths.Id);
        Assert.DoesNotContain(db.Service.GetTaughts(), t => t.SubjectId == maths.Id);
        Assert.Empty(db.Service.GetSchedules(mathsTaughts));
        // Schedules of other lessons remain.
        Assert.NotEmpty(db.Service.GetSchedules());
    }

    [Fact]
    public void DeletingATeacherEmptiesTheirSlotsAndKeepsTheTaughts()
    {
        using var db = new TempDatabase();
        ScheduleAll(db);
        // The teacher chosen is a second teacher of some taught, so the test can check that
        // Teacher2Id is cleared.
        var second = db.Service.GetTaughtsWithTeachersClassesLessons().First(t => t.Teacher2Id != null);
        var teacher = db.Service.GetTeacher(second.Teacher2Id!.Value);
        var taughtIds = db.Service.GetTaughts(teacher.Id).Select(t => t.Id).ToList();
        // This counts the schedules that do not belong to the teacher, which must all survive the
        // delete.
        var otherSchedules = db.Service.GetSchedules().Count - db.Service.GetSchedules(teacher.Id).Count;

        db.Service.DeleteTeacherWithTaughtsAndSchedules(teacher);

        Assert.Null(db.Service.GetTeacher(teacher.Id));
        Assert.All(taughtIds, id => Assert.True(db.Service.TaughtExists(id)));
        // On a taught where the deleted teacher was the second teacher, only Teacher2Id is
        // cleared, and the main teacher stays.
        Assert.Null(db.Service.GetTaught(second.Id).Teacher2Id);
        Assert.Equal(second.TeacherId, db.Service.GetTaught(second.Id).TeacherId);
        Assert.Empty(db.Service.GetSchedules(teacher.Id));
        Assert.Equal(otherSchedules, db.Service.GetSchedules().Count);
    }

    [Fact]
    public void ScreenQueriesFilterAndLoadWhatTheScreensShow()
    {
        using var db = new TempDatabase();
        var taught = db.Service.GetTaughtsWithTeachersClassesLessons().First();
        db.Service.InsertItem(new Taught { ClassroomId = taught.ClassroomId, SubjectId = taught.SubjectId });
        // Period 7 is stored with the time "00:00".
        db.Service.InsertItem(new Classtime { Id = 7, Timer = "00:00" });
        // This single schedule is what the deep queries below must return, with its related rows
        // loaded.
        db.Service.InsertSchedule(new Schedule(taught.Id, 2, 3));

        // Only the new taught of that class has no teacher.
        var blank = Assert.Single(db.Service.GetTaughtWithTeacherLessonAndClass(taught.ClassroomId, true));
        Assert.Null(blank.TeacherId);
        Assert.NotNull(blank.Subject);
        // Periods at "00:00" are hidden from the list but counted.
        Assert.Equal(db.Service.GetClasstimes().Count + 1, db.Service.GetClasstimesCount());

        // The deep query loads the taught's classroom and subject along with the schedule.
        var deep = Assert.Single(db.Service.GetSchedulesWithTaughtDeep(taught.TeacherId!.Value));
        Assert.Equal(taught.ClassName, deep.Taught.Classroom.Name);
        Assert.Equal(taught.SubjectName, deep.Taught.Subject.Name);
        var byClass = Assert.Single(db.Service.GetSchedulesDeepByClassroomId(taught.ClassroomId));
        Assert.Equal(taught.TeacherName, byClass.Taught.Teacher.Name);
        // The taught can also be looked up by class name and teacher name.
        Assert.Single(db.Service.GetTaught(taught.ClassName, taught.TeacherName));
    }
}
