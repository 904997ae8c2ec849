namespace WelriFen.Common;

/// <summary>
/// Provides an interface for schedule optimization tasks.
/// </summary>
public interface IScheduler
{
    /// <summary>
    /// Schedules the given classroom, teacher and taught information.
    /// </summary>
    /// <param name="classrooms">
    /// List of <see cref="Classroom" /> to be processed.
    /// Each contains properties such as id and the daily start and end slots.
    /// </param>
    /// <param name="teacher_ids">List of teacher id to be processed.</param>
    /// <param name="taughts">
    /// List of <see cref="Taught" /> to be processed.
    /// Each contains properties such as classroom_id, subject and teachers.
    /// </param>
    /// <param name="existingSchedules">
    /// List of previous <see cref="Schedule" /> to be pinned.
    /// Each contains properties such as week_day, classtime_id, taught_id.
    /// </param>
    /// <returns>
    /// Returns ScheduleResponse containing the optimized schedule and status.
    /// </returns>
    Task<ScheduleResponse> Schedule(List<Classroom> classrooms, List<int> teacher_ids,
        List<Taught> taughts, List<Schedule> existingSchedules, int classtimesCount, int weekdayStart, int weekdayEnd,
        bool allowLessonSplitting = true);

    /// <summary>
    /// Same inputs as Schedule apart from allowLessonSplitting, which this method does not take.
    /// </summary>
    Task<ScheduleResponse> ScheduleStandard(List<Classroom> classrooms, List<int> teacher_ids, List<Taught> taughts,
        List<Schedule> existingSchedules, int classtimesCount, int weekdayStart, int weekdayEnd);
}
