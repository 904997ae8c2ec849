/*
 * Exercises CPScheduler on small hand-built timetables and checks each kind of outcome: a solved
 * timetable, a ValidationError status with a message, or an InvalidOperationException whose inner
 * exception names the teacher or classroom at fault. SampleLike builds six taughts over two
 * classes and three teachers, AssertValidTimetable checks the hour, clash and availability rules
 * the solver must keep, and Blocks cuts one taught's periods into per-day runs for the placement
 * checks. Schedule receives the rooms, the teacher ids, the taughts, the pinned lessons, the
 * periods per day and the first and last day of the run.
 */
using Microsoft.Extensions.Logging.Abstractions;
using WelriFen.Common;
using WelriFen.Scheduler;
using Xunit;

namespace WelriFen.Tests;

public class SchedulerTests
{
    /// <summary>
    /// Periods per day, passed to Schedule and used as every room's default closing period.
    /// </summary>
    private const int Slots = 6;

    /// <summary>
    /// Each day opens at period 1 and closes at Slots; only Friday's close can be cut short.
    /// </summary>
    private static Classroom Room(int id, int friEnd = Slots) => new()
    {
        id = id, Mo_S = 1, Mo_E = Slots, Tu_S = 1, Tu_E = Slots, We_S = 1, We_E = Slots,
        Th_S = 1, Th_E = Slots, Fr_S = 1, Fr_E = friEnd
    };

    // Two classes and three teachers, like the sample data: teacher 1 is away on Friday,
    // teacher 2 in the first two periods of Monday; class 2 closes after period 4 on Friday.
    private static (List<Classroom>, List<Taught>) SampleLike()
    {
        var t1 = new Teacher { id = 1, unable_dates = "5" };
        var t2 = new Teacher { id = 2, unable_dates = "1(1|2)" };
        var t3 = new Teacher { id = 3 };
        var rooms = new List<Classroom> { Room(1), Room(2, friEnd: 4) };
        // Arguments are taught id, classroom id, Subject(id, weekly hours, placement form) and the
        // teachers; taught 3 has two teachers, so its periods must avoid both.
        var taughts = new List<Taught>
        {
            new(1, 1, new Subject(1, 4, "2+1+1"), t1),
            new(2, 1, new Subject(2, 3, "2+1"), t2),
            new(3, 1, new Subject(3, 2, "1+1"), t3, t2),
            new(4, 2, new Subject(1, 4, "2+1+1"), t1),
            new(5, 2, new Subject(2, 3, "2+1"), t2),
            new(6, 2, new Subject(4, 2, "2"), t3),
        };
        return (rooms, taughts);
    }

    private static void AssertValidTimetable(ScheduleResponse result, List<Taught> taughts)
    {
        // The status is the assert message, so a failed solve reports which status came back.
        Assert.True(result.status is SolverStatus.Optimal or SolverStatus.Feasible, result.status.ToString());
        var byTaught = taughts.ToDictionary(t => t.id);
        foreach (var t in taughts)
            Assert.Equal(t.Subject.weekly_hours, result.schedules.Count(s => s.taught_id == t.id));
        // No teacher and no class twice in one slot.
        foreach (var slot in result.schedules.GroupBy(s => (s.week_day, s.classtime_id)))
        {
            // Every teacher of every lesson in the slot is collected, so a co-teacher of taught 3
            // clashing with another lesson is caught too.
            var teacherIds = slot.SelectMany(s => byTaught[s.taught_id].Teachers.Select(x => x.id)).ToList();
            Assert.Equal(teacherIds.Count, teacherIds.Distinct().Count());
            var classIds = slot.Select(s => byTaught[s.taught_id].classroom_id).ToList();
            Assert.Equal(classIds.Count, classIds.Distinct().Count());
        }
        // Unavailable teacher slots and closed class hours stay free.
        foreach (var s in result.schedules)
        {
            var t = byTaught[s.taught_id];
            // These checks mirror SampleLike's data: teacher 1 never on day 5, teacher 2 not in
            // periods 1 or 2 of day 1, class 2 not after period 4 on day 5.
            if (t.Teachers.Any(x => x.id == 1)) Assert.NotEqual(5, s.week_day);
            if (t.Teachers.Any(x => x.id == 2)) Assert.False(s.week_day == 1 && s.classtime_id <= 2);
            if (t.classroom_id == 2 && s.week_day == 5) Assert.True(s.classtime_id <= 4);
        }
    }

    // Runs of consecutive periods of one taught, per day.
    private static List<List<int>> Blocks(ScheduleResponse result, int taughtId) =>
        result.schedules.Where(s => s.taught_id == taughtId)
            .GroupBy(s => s.week_day)
            .Select(g => g.Select(s => s.classtime_id).OrderBy(c => c).ToList())
            .ToList();

    [Fact]
    public async Task BuildsTimetableWithPlacementBlocksAndPins()
    {
        var (rooms, taughts) = SampleLike();
        // Pins taught 6 to day 3, period 5; the solver must keep it exactly there.
        var pin = new Schedule { taught_id = 6, week_day = 3, classtime_id = 5 };
        var result = await new CPScheduler(NullLogger<CPScheduler>.Instance)
            .Schedule(rooms, [1, 2, 3], taughts, [pin], Slots, 1, 5, allowLessonSplitting: true);

        AssertValidTimetable(result, taughts);
        Assert.Contains(result.schedules, s => s.taught_id == 6 && s.week_day == 3 && s.classtime_id == 5);
        // "2+1+1" is placed as a double period and two single periods on three days.
        var blocks = Blocks(result, 1);
        // "2+1+1" gives 4 hours, so the sorted block sizes must be 1, 1 and 2.
        Assert.Equal(new[] { 1, 1, 2 }, blocks.Select(b => b.Count).OrderBy(n => n));
        // A run of n periods spans n - 1, e.g. periods 3 and 4 give 4 - 3 = 1; this also fails if
        // one day holds two separate pieces.
        Assert.All(blocks, b => Assert.Equal(b.Count - 1, b.Last() - b.First()));
    }

    [Fact]
    public async Task WithoutSplittingEachTaughtIsOneBlockOnOneDay()
    {
        var (rooms, taughts) = SampleLike();
        var result = await new CPScheduler(NullLogger<CPScheduler>.Instance)
            .Schedule(rooms, [1, 2, 3], taughts, [], Slots, 1, 5, allowLessonSplitting: false);

        AssertValidTimetable(result, taughts);
        foreach (var t in taughts)
        {
            var block = Assert.Single(Blocks(result, t.id));
            // One block per taught: taught 1 with 4 hours, say periods 2 to 5, spans 5 - 2 = 3.
            Assert.Equal(t.Subject.weekly_hours - 1, block.Last() - block.First());
        }
    }

    [Theory]
    [InlineData(4, "2+1", "adds up to 3")]
    [InlineData(3, "2+x", "whole positive numbers")]
    public async Task PlacementFormThatDoesNotFitReturnsValidationError(int hours, string form, string message)
    {
        // "2+1" sums to 3 against 4 hours, and "2+x" holds a non-number; both must be refused
        // before solving.
        var rooms = new List<Classroom> { Room(1) };
        var taughts = new List<Taught> { new(7, 1, new Subject(1, hours, form), new Teacher { id = 1 }) };
        var result = await new CPScheduler(NullLogger<CPScheduler>.Instance)
            .Schedule(rooms, [1], taughts, [], Slots, 1, 5);

        Assert.Equal(SolverStatus.ValidationError, result.status);
        Assert.Contains(message, result.msg);
    }

    [Fact]
    public async Task TeacherOverWeeklyCapacityReturnsValidationError()
    {
        // Monday to Friday hold 30 free slots, but the run covers three days: 3 x 6 for 20 hours.
        var teacher = new Teacher { id = 9 };
        // Two rooms with 10 hours each fit their 18 open slots, so only the teacher's 20 hours can
        // cause the error.
        var rooms = new List<Classroom> { Room(1), Room(2) };
        var taughts = new List<Taught>
        {
            new(1, 1, new Subject(1, 10, ""), teacher),
            new(2, 2, new Subject(2, 10, ""), teacher),
        };
        var result = await new CPScheduler(NullLogger<CPScheduler>.Instance)
            .Schedule(rooms, [9], taughts, [], Slots, 1, 3);

        Assert.Equal(SolverStatus.ValidationError, result.status);
        Assert.Contains("has only 18", result.msg);
    }

    private static async Task<Exception> FailedRun(List<Classroom> rooms, List<Taught> taughts)
    {
        // Passing no teacher ids, this run throws rather than returning a status; the outer
        // message is fixed and the detail sits in the inner exception, returned for the caller's
        // checks.
        var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => new CPScheduler(NullLogger<CPScheduler>.Instance)
            .Schedule(rooms, [], taughts, [], Slots, 1, 5));
        Assert.Equal("Scheduling failed", ex.Message);
        return ex.InnerException!;
    }

    [Fact]
    public async Task FeasibilityChecksNameTheTeacherOrClassroomAtFault()
    {
        var closedFriday = Room(1);
        // A zero Friday start closes Friday for this room.
        closedFriday.Fr_S = 0;

        // Open Thursday only for this teacher (Friday closed): 6 slots for 7 hours.
        var teacher = new Teacher { id = 4, unable_dates = "1,2,3" };
        var inner = await FailedRun([closedFriday], [new(1, 1, new Subject(1, 7, ""), teacher)]);
        Assert.Contains("Teacher 4 needs 7 weekly hours, but only 6", inner.Message);
        // The teacher id is also carried in the exception's Data, not only in the text.
        Assert.Equal(4, inner.Data["teacher_id"]);

        // The class is open 4 days x 6 slots: Monday's end is cut to the 6 class times.
        closedFriday.Mo_E = 16;
        inner = await FailedRun([closedFriday], [
            new(2, 1, new Subject(1, 13, ""), new Teacher { id = 5 }),
            new(3, 1, new Subject(2, 12, ""), new Teacher { id = 6 })]);
        Assert.Contains("Classroom 1 needs 25 weekly hours, but is open for only 24", inner.Message);
        Assert.Equal(1, inner.Data["classroom_id"]);
    }
}
