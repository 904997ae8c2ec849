using WelriFen.Common;

namespace WelriFen.Scheduler;

/// <summary>
/// Feasibility checks that CPScheduler runs on its input before building the model. A failing
/// check throws InvalidOperationException whose Data holds the id of the record at fault
/// ("teacher_id", "classroom_id" or "taught_id"), so the caller can name it.
/// </summary>
public static class Validator
{
    // Opening hours exist only for Monday to Friday.
    private static readonly int[] schoolDays = [1, 2, 3, 4, 5];

    /// <summary>
    /// Each teacher needs at least as many free slots, Monday to Friday, in which one of the
    /// teacher's classrooms is open, as the teacher's weekly hours.
    /// </summary>
    public static bool CheckTeacherFeasibility(List<Teacher> teachers, List<Taught> taughts, List<Classroom> classrooms, int classtimesCount, bool throwOnFailure)
    {
        var classroomsById = classrooms.ToDictionary(c => c.id);
        foreach (var teacher in teachers)
        {
            var teacherTaughts = TaughtsOf(taughts, teacher.id);
            int needed = teacherTaughts.Sum(t => t.Subject.weekly_hours);
            var unable = UnableDatesParser.Parse(teacher.unable_dates, classtimesCount);
            var rooms = teacherTaughts.Select(t => classroomsById[t.classroom_id]).Distinct().ToList();

            int available = 0;
            foreach (var day in schoolDays)
            {
                for (int ct = 1; ct <= classtimesCount; ct++)
                {
                    bool teacherFree = !unable.Days.TryGetValue(day, out var slots) || (slots != null && !slots.Contains(ct));
                    if (teacherFree && rooms.Any(r => IsOpen(r, day, ct, classtimesCount)))
                        available++;
                }
            }

            if (available < needed)
                return Fail(throwOnFailure, "teacher_id", teacher.id,
                    $"Teacher {teacher.id} needs {needed} weekly hours, but only {available} slots are free while one of the teacher's classes is open.");
        }
        return true;
    }

    /// <summary>
    /// Each classroom needs at least as many open slots, Monday to Friday, as the weekly hours of
    /// its taughts.
    /// </summary>
    public static bool CheckClassroomFeasibility(List<Classroom> classrooms, List<Taught> taughts, int classtimesCount, bool throwOnFailure)
    {
        foreach (var classroom in classrooms)
        {
            int needed = taughts.Where(t => t.classroom_id == classroom.id).Sum(t => t.Subject.weekly_hours);
            int open = schoolDays.Sum(day => Enumerable.Range(1, classtimesCount).Count(ct => IsOpen(classroom, day, ct, classtimesCount)));
            if (open < needed)
                return Fail(throwOnFailure, "classroom_id", classroom.id,
                    $"Classroom {classroom.id} needs {needed} weekly hours, but is open for only {open} slots.");
        }
        return true;
    }

    /// <summary>
    /// Each teacher's slots over the given days, less the unavailable ones, must cover the
    /// teacher's weekly hours.
    /// </summary>
    public static void CheckTeacherWeeklyCapacity(List<Taught> taughts, List<int> days, List<Teacher> teachers, int classtimesCount)
    {
        foreach (var teacher in teachers)
        {
            int needed = TaughtsOf(taughts, teacher.id).Sum(t => t.Subject.weekly_hours);
            int capacity = days.Count * classtimesCount - UnableDatesParser.Count(teacher.unable_dates, classtimesCount);
            if (capacity < needed)
                Fail(true, "teacher_id", teacher.id,
                    $"Teacher {teacher.id} needs {needed} weekly hours, but has only {capacity} available slots.");
        }
    }

    /// <summary>
    /// A placement form such as "2+1" must consist of whole positive numbers that add up to the
    /// subject's weekly hours; an empty form is not checked.
    /// </summary>
    public static void CheckWeeklyHoursWithPlacementForm(List<Taught> taughts)
    {
        foreach (var t in taughts)
        {
            var form = t.Subject.placement_form;
            if (string.IsNullOrWhiteSpace(form))
                continue;

            var parts = form.Split('+');
            if (parts.Any(p => !int.TryParse(p.Trim(), out int n) || n <= 0))
                Fail(true, "taught_id", t.id, $"Taught {t.id}: placement form '{form}' must be whole positive numbers joined by '+'.");

            int sum = parts.Sum(p => int.Parse(p.Trim()));
            if (sum != t.Subject.weekly_hours)
                Fail(true, "taught_id", t.id,
                    $"Taught {t.id}: placement form '{form}' adds up to {sum}, but the weekly hours are {t.Subject.weekly_hours}.");
        }
    }

    private static List<Taught> TaughtsOf(List<Taught> taughts, int teacherId) =>
        taughts.Where(t => t.Teachers.Any(tt => tt.id == teacherId)).ToList();

    // A day whose start is 0 is closed; otherwise the window start..end is cut to 1..count.
    private static bool IsOpen(Classroom classroom, int day, int ct, int classtimesCount)
    {
        var (start, end) = day switch
        {
            1 => (classroom.Mo_S, classroom.Mo_E),
            2 => (classroom.Tu_S, classroom.Tu_E),
            3 => (classroom.We_S, classroom.We_E),
            4 => (classroom.Th_S, classroom.Th_E),
            5 => (classroom.Fr_S, classroom.Fr_E),
            _ => (0, 0)
        };
        return start != 0 && ct >= Math.Max(start, 1) && ct <= Math.Min(end, classtimesCount);
    }

    private static bool Fail(bool throwOnFailure, string key, int id, string message)
    {
        if (!throwOnFailure)
            return false;
        var ex = new InvalidOperationException(message);
        ex.Data[key] = id;
        throw ex;
    }
}
