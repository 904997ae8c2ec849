namespace WelriFen.DAL2;

using System.Collections.Generic;
using WelriFen.DAL2.Models;

/// <summary>
/// Callers depend only on this contract, so any change to a signature here must be matched in every
/// implementation and every caller.
/// </summary>
public interface IDataService
{
    void PopulateSampleDataIfEmpty();

    List<Subject> GetLessons();

    List<Teacher> GetTeachers();

    Taught GetTaught(int taughtId);

    Teacher GetTeacher(int teacherId);

    /// <summary>
    /// The parameter keeps the name teacherId even though the method returns a Subject. Callers
    /// pass it by position, so renaming it does not break them.
    /// </summary>
    Subject GetSubject(int teacherId);

    Classroom GetClassroom(int classroomId);

    List<Taught> GetTaughts();

    List<Taught> GetTaughtsWithTeachersClassesLessons();

    List<Taught> GetTaughtWithTeacherLessonAndClass(int classId, bool blankTeacherName);

    Taught GetTaughtWithClass(int taught_id);

    // get all taughts for the class and teacher
    List<Taught> GetTaught(int classId, int teacherId);

    // get all taughts by teacher ID
    List<Taught> GetTaughts(int teacherId);

    /// <summary>
    /// This overload selects by class and teacher names, while GetTaught(int, int) selects by their
    /// ids. Both return a list, unlike GetTaught(int), which returns a single Taught.
    /// </summary>
    List<Taught> GetTaught(string className, string teacherName);

    List<Classroom> GetClassrooms();

    List<Location> GetLocations();

    List<Duty> GetDuties();

    List<Classtime> GetClasstimes();

    // get all schedules
    List<Schedule> GetSchedules();

    // get schedules for the given teacher
    List<Schedule> GetSchedules(int teacherId);

    // get schedules for the given teacher, including Taught and all sub-items down, including Lesson, Classroom etc.
    List<Schedule> GetSchedulesWithTaught(int teacherId);

    // get schedules for the given teacher, deep, including Taught and all sub-items down, including Lesson, Classroom AND their sub-items
    List<Schedule> GetSchedulesWithTaughtDeep(int teacherId);

    // get schedules for the given taughts list
    List<Schedule> GetSchedules(List<Taught> taughts);

    // get schedules for the given teachers' taughts list, including Taught and all sub-items down, including Lesson, Classroom etc.
    List<Schedule> GetSchedulesDeep(List<Taught> taughts);

    // get schedules for the given classroom, deep including Taught and all sub-items down, including Lesson, Classroom etc.
    List<Schedule> GetSchedulesDeepByClassroomId(int classroomId);

    // get schedules for the given taughts list, including Taught and all sub-items down, including Lesson, Classroom etc.
    List<Schedule> GetSchedulesWithTaught(List<Taught> taughts);

    // delete all taughts for a given lesson name
    List<Taught> DeleteLessonTaughts(string lessonName);

    /// <summary>
    /// Like DeleteLessonTaughts, this returns the list of Taught records, so the caller can act on
    /// them, for example by passing them to DeleteTaughtsSchedules.
    /// </summary>
    List<Taught> DeleteClassTaughts(string className);

    void DeleteTaughtsSchedules(List<Taught> taughts);

    void InsertItem(Teacher teacher);

    void UpdateItem(Teacher teacher);

    void UpdateItem(Location location);

    /// <summary>
    /// The teacher, its taughts and their schedules are removed in one call, so callers do not
    /// delete the Teacher on its own here.
    /// </summary>
    void DeleteTeacherWithTaughtsAndSchedules(Teacher teacher);

    void InsertItem(Classtime classtime);

    void InsertItem(Location location);

    void UpdateItem(Classtime classtime);

    void DeleteItem(Classtime classtime);

    void UpsertDuties(IEnumerable<Duty> duties);

    void InsertItem(Taught taught);

    void UpdateItem(Taught taught);

    void DeleteItem(Taught taught);

    /// <summary>
    /// Schedules can be added through InsertItems, InsertSchedule or InsertSchedules. The first
    /// takes a List, the last any IEnumerable.
    /// </summary>
    void InsertItems(List<Schedule> schedules);

    void DeleteItem(Schedule schedule);

    void DeleteSchedules(int taught_id);

    // delete schedules for every taught for the given teacher
    void DeleteTeacherSchedules(Teacher teacher);

    void InsertSchedule(Schedule schedule);

    void InsertSchedules(IEnumerable<Schedule> schedule);

    void InsertItem(Subject lesson);

    void UpdateItem(Subject lesson);

    void DeleteLessonWithTaughtsAndSchedules(Subject lesson);

    void InsertItem(Classroom classroom);

    void DeleteClassWithTaughtsAndSchedules(Classroom classroom);

    void UpdateItem(Classroom classroom);

    void DeleteScheduleItems();

    bool ClasstimeExists(int id);

    bool ClassroomExists(int id);

    bool TaughtExists(int id);

    int GetClasstimesCount();
}
