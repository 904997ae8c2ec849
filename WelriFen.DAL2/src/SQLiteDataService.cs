/*
 * Implements IDataService over Entity Framework Core, with each method opening its own short-lived
 * WelriFen2Context, doing one unit of work and disposing it, so the entities it returns are
 * detached and carry only the navigations its query Includes. Schedules point at taughts through
 * TaughtId, and taughts point at a subject, a classroom and up to two teachers (TeacherId and
 * Teacher2Id). The cascading deletes therefore clear schedules first, then taughts, then the
 * parent row. Set-based calls (ExecuteDelete, ExecuteUpdate) run at once against the database,
 * while Add, Remove and Update are only written by the SaveChanges that follows them.
 */
using Microsoft.EntityFrameworkCore;
using WelriFen.DAL2.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelriFen.DAL2
{
    public class SQLiteDataService : IDataService
    {
        /// <summary>
        /// Creates the schema when the database does not exist yet, then seeds it from the embedded
        /// SQL script. Seeding happens only when Teachers, Subjects and Classrooms are all empty,
        /// so a database with rows in any one of them is left untouched.
        /// </summary>
        public void PopulateSampleDataIfEmpty()
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Database.EnsureCreated();
                // If any one of the three tables holds rows, the script is skipped, which keeps
                // repeated calls from inserting the sample data twice.
                if (!ctx.Teachers.Any() && !ctx.Subjects.Any() && !ctx.Classrooms.Any())
                {
                    ctx.Database.ExecuteSqlRaw(Properties.Resources.sampledb);
                }
            }
        }

        /// <summary>
        /// Remove attaches the detached classtime and marks it Deleted, so only its key needs to be
        /// correct for the delete to reach the right row.
        /// </summary>
        public void DeleteItem(Classtime classtime)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Classtimes.Remove(classtime);
                ctx.SaveChanges();
            }
        }
        public void DeleteItem(Taught taught)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Taughts.Remove(taught);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Matches on TaughtId, WeekDay and ClasstimeId instead of Id, so it works for schedule
        /// objects whose Id was never filled in. Every row with that combination is deleted, not
        /// just one.
        /// </summary>
        public void DeleteItem(Schedule schedule)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules
                   .Where(x => x.TaughtId == schedule.TaughtId && x.WeekDay == schedule.WeekDay && x.ClasstimeId == schedule.ClasstimeId)
                   .ExecuteDelete();
            }
        }
        /// <summary>
        /// Deletes a subject together with everything that depends on it, in dependency order.
        /// </summary>
        public void DeleteLessonWithTaughtsAndSchedules(Subject lesson)
        {
            using (var ctx = new WelriFen2Context())
            {
                // Schedules reach the subject only through their taught, so they must go before
                // the taughts are removed. Each ExecuteDelete runs immediately, before
                // SaveChanges.
                ctx.Schedules.Where(s => s.Taught.SubjectId == lesson.Id).ExecuteDelete();
                ctx.Taughts.Where(t => t.SubjectId == lesson.Id).ExecuteDelete();
                // Remove and SaveChanges delete the subject row itself after its dependents are
                // gone.
                ctx.Subjects.Remove(lesson);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Classroom counterpart of DeleteLessonWithTaughtsAndSchedules, with the same order:
        /// schedules, then taughts, then the classroom.
        /// </summary>
        public void DeleteClassWithTaughtsAndSchedules(Classroom classroom)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules.Where(s => s.Taught.ClassroomId == classroom.Id).ExecuteDelete();
                ctx.Taughts.Where(t => t.ClassroomId == classroom.Id).ExecuteDelete();
                ctx.Classrooms.Remove(classroom);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Unlike the subject and classroom deletes, the teacher's taughts are kept. Only their
        /// schedules are deleted, and the teacher's slot on each taught is set to null.
        /// </summary>
        public void DeleteTeacherWithTaughtsAndSchedules(Teacher teacher)
        {
            using (var ctx = new WelriFen2Context())
            {
                // Schedules are removed for taughts where the teacher fills either slot, so a
                // co-taught lesson loses its timetable entries too.
                ctx.Schedules.Where(s => s.Taught.TeacherId == teacher.Id || s.Taught.Teacher2Id == teacher.Id).ExecuteDelete();
                // Two separate updates are used because a teacher may occupy TeacherId on some
                // taughts and Teacher2Id on others. Each update nulls only the matching column, so
                // the other teacher on a shared taught stays assigned.
                ctx.Taughts.Where(t => t.TeacherId == teacher.Id).ExecuteUpdate(x => x.SetProperty(xx => xx.TeacherId, (int?)null));
                ctx.Taughts.Where(t => t.Teacher2Id == teacher.Id).ExecuteUpdate(x => x.SetProperty(xx => xx.Teacher2Id, (int?)null));
                ctx.Teachers.Remove(teacher);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Loads and deletes every taught whose subject has the given name, then returns the
        /// removed entities. EF fills their Ids when loading, so callers can still use them
        /// afterwards. Their schedules are not touched here.
        /// </summary>
        public List<Taught> DeleteLessonTaughts(string lessonName)
        {
            using (var ctx = new WelriFen2Context())
            {
                var list = ctx.Taughts.Where(x => x.Subject.Name == lessonName).ToList();
                ctx.Taughts.RemoveRange(list);
                ctx.SaveChanges();
                // ToList returns a new list holding the same removed entities.
                return list.ToList();
            }
        }
        /// <summary>
        /// Same as DeleteLessonTaughts, but selects taughts by classroom name.
        /// </summary>
        public List<Taught> DeleteClassTaughts(string className)
        {
            using (var ctx = new WelriFen2Context())
            {
                var list = ctx.Taughts.Where(s => s.Classroom.Name == className).ToList();
                ctx.Taughts.RemoveRange(list);
                ctx.SaveChanges();
                return list.ToList();
            }
        }
        /// <summary>
        /// Deletes every schedule of one taught in a single statement. An unknown id deletes
        /// nothing.
        /// </summary>
        public void DeleteSchedules(int taughtId)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules
                   .Where(x => x.TaughtId == taughtId)
                   .ExecuteDelete();
            }
        }
        /// <summary>
        /// The ids are collected into a local list so the Contains filter can become an IN over
        /// TaughtId. An empty list deletes nothing.
        /// </summary>
        public void DeleteTaughtsSchedules(List<Taught> taughts)
        {
            using (var ctx = new WelriFen2Context())
            {
                var ids = taughts.Select(tt => tt.Id).ToList();
                ctx.Schedules
                   .Where(x => ids.Contains(x.TaughtId))
                   .ExecuteDelete();
            }
        }
        /// <summary>
        /// Empties the whole Schedules table in one statement.
        /// </summary>
        public void DeleteScheduleItems()
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules.ExecuteDelete();
            }
        }
        /// <summary>
        /// Deletes the timetable entries of every taught where the teacher fills either slot, but
        /// keeps the taughts themselves.
        /// </summary>
        public void DeleteTeacherSchedules(Teacher teacher)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules.Where(x => x.Taught.TeacherId == teacher.Id || x.Taught.Teacher2Id == teacher.Id).ExecuteDelete();
            }
        }
        public List<Classroom> GetClassrooms()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classrooms.ToList();
            }
        }
        public List<Location> GetLocations()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Locations.ToList();
            }
        }
        /// <summary>
        /// Classtimes whose Timer is exactly "00:00" are left out of this list, although
        /// GetClasstimesCount and ClasstimeExists still include them.
        /// </summary>
        public List<Classtime> GetClasstimes()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classtimes
                    .Where(x => x.Timer != "00:00")
                    .ToList();
            }
        }
        /// <summary>
        /// Subjects are returned sorted by Name, the same way GetTeachers sorts teachers.
        /// </summary>
        public List<Subject> GetLessons()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Subjects.OrderBy(s => s.Name).ToList();
            }
        }
        public List<Schedule> GetSchedules()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Schedules.ToList();
            }
        }
        /// <summary>
        /// Filters through the taught, so schedules for taughts the teacher shares as second
        /// teacher are included. Taught itself is not loaded.
        /// </summary>
        public List<Schedule> GetSchedules(int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Schedules
                    .Where(x => x.Taught.TeacherId == teacherId || x.Taught.Teacher2Id == teacherId)
                    .ToList();
            }
        }
        /// <summary>
        /// Same filter as GetSchedules(int), with Taught loaded but not its own navigations.
        /// </summary>
        public List<Schedule> GetSchedulesWithTaught(int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Schedules
                    .Include(x => x.Taught)
                    .Where(x => x.Taught.TeacherId == teacherId || x.Taught.Teacher2Id == teacherId)
                    .ToList();
            }
        }
        /// <summary>
        /// Loads Taught with its Classroom and Subject, which is enough to label each slot without
        /// more queries. The teachers on the taught are not loaded.
        /// </summary>
        public List<Schedule> GetSchedulesWithTaughtDeep(int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Schedules
                    .Include(x => x.Taught)
                        .ThenInclude(x => x.Classroom)
                    .Include(x => x.Taught)
                        .ThenInclude(y => y.Subject)
                    .Where(x => x.Taught.TeacherId == teacherId || x.Taught.Teacher2Id == teacherId)
                    .ToList();
            }
        }
        /// <summary>
        /// Any over the local id array is turned into an IN filter on TaughtId. An empty taught
        /// list gives an empty result.
        /// </summary>
        public List<Schedule> GetSchedules(List<Taught> taughts)
        {
            using (var ctx = new WelriFen2Context())
            {
                var ids = taughts.Select(tt => tt.Id).ToArray();

                return ctx.Schedules
                    .Where(x => ids.Any(u => u == x.TaughtId))
                    .ToList();
            }
        }
        /// <summary>
        /// Loads every navigation of Taught (subject, classroom, both teachers), so the results can
        /// be shown with no context open.
        /// </summary>
        public List<Schedule> GetSchedulesDeep(List<Taught> taughts)
        {
            using (var ctx = new WelriFen2Context())
            {
                List<int> taughtIds = taughts.Select(tt => tt.Id).ToList();
                return ctx.Schedules
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Subject)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Classroom)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Teacher)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Teacher2)
                    .Where(x => taughtIds.Contains(x.TaughtId))
                    .ToList();
            }
        }
        /// <summary>
        /// Like GetSchedulesDeep, but selects by the taught's classroom instead of a taught list.
        /// </summary>
        public List<Schedule> GetSchedulesDeepByClassroomId(int classroomId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Schedules
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Subject)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Classroom)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Teacher)
                    .Include(s => s.Taught)
                        .ThenInclude(tt => tt.Teacher2)
                    .Where(s => s.Taught.ClassroomId == classroomId)
                    .ToList();
            }
        }
        /// <summary>
        /// Lighter form of GetSchedulesDeep that loads only Taught, without its navigations.
        /// </summary>
        public List<Schedule> GetSchedulesWithTaught(List<Taught> taughts)
        {
            using (var ctx = new WelriFen2Context())
            {
                List<int> taughtIds = taughts.Select(tt => tt.Id).ToList();
                return ctx.Schedules
                    .Include(x => x.Taught)
                    .Where(x => taughtIds.Contains(x.TaughtId))
                    .ToList();
            }
        }
        /// <summary>
        /// Returns a class's taughts with all navigations loaded. When blankTeacherName is true,
        /// only the taughts that lack a usable first teacher are kept.
        /// </summary>
        public List<Taught> GetTaughtWithTeacherLessonAndClass(int classId, bool blankTeacherName)
        {
            using (var ctx = new WelriFen2Context())
            {
                var temp = ctx.Taughts
                    .Include(x => x.Subject)
                    .Include(x => x.Classroom)
                    .Include(x => x.Teacher)
                    .Include(x => x.Teacher2)
                    .Where(x => x.ClassroomId == classId);

                if (blankTeacherName)
                {
                    // Counts as blank: no TeacherId, no matching teacher row, or a teacher whose
                    // Name is null or empty. Teacher2 plays no part in this test.
                    temp = temp.Where(x => x.TeacherId == null || x.Teacher == null || string.IsNullOrEmpty(x.Teacher.Name));
                }

                return temp.ToList();
            }
        }
        /// <summary>
        /// Returns null when no taught has this id. Only Classroom is loaded.
        /// </summary>
        public Taught GetTaughtWithClass(int taughtId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts
                    .Include(x => x.Classroom)
                    .Where(x => x.Id == taughtId)
                    .FirstOrDefault();
            }
        }
        /// <summary>
        /// Both Where calls combine as AND: the taught must be in this class and have the teacher
        /// in either slot.
        /// </summary>
        public List<Taught> GetTaught(int classId, int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts
                    .Include(x => x.Subject)
                    .Include(x => x.Classroom)
                    .Where(x => x.TeacherId == teacherId || x.Teacher2Id == teacherId)
                    .Where(x => x.ClassroomId == classId)
                    .ToList();
            }
        }
        public List<Taught> GetTaughts(int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts
                    .Include(x => x.Subject)
                    .Include(x => x.Classroom)
                    .Where(x => x.TeacherId == teacherId || x.Teacher2Id == teacherId)
                    .ToList();
            }
        }
        /// <summary>
        /// Filters by names rather than ids, so it compares whatever Name values the Classroom and
        /// Teacher rows hold. With no teacherName, every taught of the class is returned.
        /// </summary>
        public List<Taught> GetTaught(string className, string? teacherName = null)
        {
            using (var ctx = new WelriFen2Context())
            {
                var temp = ctx.Taughts
                    .Where(x => x.Classroom.Name == className);
                if (teacherName != null)
                {
                    // The teacher name is matched against either slot, and this filter keeps only
                    // taughts that have a first teacher.
                    temp = temp.Where(x => x.Teacher != null && (x.Teacher.Name == teacherName || (x.Teacher2 != null && x.Teacher2.Name == teacherName)));
                }
                return temp.ToList();
            }
        }
        public List<Teacher> GetTeachers()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Teachers.OrderBy(t => t.Name).ToList();
            }
        }
        /// <summary>
        /// Find returns null when no row has this key. Because the context is new, the lookup
        /// always goes to the database.
        /// </summary>
        public Teacher? GetTeacher(int teacherId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Teachers.Find(teacherId);
            }
        }
        public Subject? GetSubject(int subjectId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Subjects.Find(subjectId);
            }
        }
        public Classroom? GetClassroom(int classroomId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classrooms.Find(classroomId);
            }
        }
        /// <summary>
        /// Loads Subject, Classroom and the first Teacher but not Teacher2. Returns null when the
        /// id is unknown.
        /// </summary>
        public Taught? GetTaught(int taughtId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts
                    .Include(t => t.Subject)
                    .Include(t => t.Classroom)
                    .Include(t => t.Teacher)
                    .Where(t => t.Id == taughtId)
                    .FirstOrDefault();
            }
        }
        public List<Taught> GetTaughts()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts.ToList();
            }
        }
        /// <summary>
        /// Loads every taught with all four navigations, for views that list the whole table.
        /// </summary>
        public List<Taught> GetTaughtsWithTeachersClassesLessons()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts
                    .Include(x => x.Subject)
                    .Include(x => x.Classroom)
                    .Include(x => x.Teacher)
                    .Include(x => x.Teacher2)
                    .ToList();
            }
        }

        /// <summary>
        /// The teacher passed in is tracked and inserted as it is, so after SaveChanges it holds
        /// the generated key.
        /// </summary>
        public void InsertItem(Teacher teacher)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Teachers.Add(teacher);
                ctx.SaveChanges();
            }
        }
        public void InsertItem(Classtime classtime)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Classtimes.Add(classtime);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Only the foreign keys are copied into a fresh Taught, so just one Taught row is
        /// inserted, whatever navigation objects the argument carries. The argument's own Id is not
        /// updated.
        /// </summary>
        public void InsertItem(Taught taught)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Taughts.Add(new Taught { ClassroomId = taught.ClassroomId, SubjectId = taught.SubjectId, TeacherId = taught.TeacherId, Teacher2Id = taught.Teacher2Id });
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Inserts a copy built from the three key fields, then writes the generated Id back onto
        /// the caller's object so it can be deleted or updated later.
        /// </summary>
        public void InsertSchedule(Schedule schedule)
        {
            using (var ctx = new WelriFen2Context())
            {
                var sch = new Schedule(schedule.TaughtId, schedule.WeekDay, schedule.ClasstimeId);
                var entity = ctx.Schedules.Add(sch);
                ctx.SaveChanges();
                // Reading the Id before SaveChanges would give no database key, which is why this
                // assignment comes after the save.
                schedule.Id = entity.Entity.Id;
            }
        }
        /// <summary>
        /// Copies are added for each input and saved in one SaveChanges. Unlike InsertSchedule, the
        /// inputs' Ids are not set afterwards.
        /// </summary>
        public void InsertSchedules(IEnumerable<Schedule> schedules)
        {
            using (var ctx = new WelriFen2Context())
            {
                foreach (var schedule in schedules)
                {
                    var sch = new Schedule(schedule.TaughtId, schedule.WeekDay, schedule.ClasstimeId);
                    ctx.Schedules.Add(sch);
                }
                ctx.SaveChanges();
            }
        }
        public void InsertItem(Subject subject)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Subjects.Add(subject);
                ctx.SaveChanges();
            }
        }
        public void InsertItem(Location location)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Locations.Add(location);
                ctx.SaveChanges();
            }
        }
        public void UpdateItem(Location location)
        {
            using (var ctx = new WelriFen2Context())
            {
                // Update tracks the location as modified, so its name is written.
                ctx.Locations.Update(location);
                ctx.SaveChanges();
            }
        }
        public void InsertItem(Classroom classroom)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Classrooms.Add(classroom);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Unlike InsertSchedules, the given objects are added directly, so their Ids are filled
        /// after the save, along with anything reachable from them that EF treats as new.
        /// </summary>
        public void InsertItems(List<Schedule> schedules)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Schedules.AddRange(schedules);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// Update marks every property of the detached teacher as modified, so all columns are
        /// written from this object, not just the changed ones.
        /// </summary>
        public void UpdateItem(Teacher teacher)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Teachers.Update(teacher);
                ctx.SaveChanges();
            }
        }
        public void UpdateItem(Classtime classtime)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Classtimes.Update(classtime);
                ctx.SaveChanges();
            }
        }
        /// <summary>
        /// Same full-row update as for teachers. If the taught carries loaded navigations, those
        /// entities are tracked as well.
        /// </summary>
        public void UpdateItem(Taught taught)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Taughts.Update(taught);
                ctx.SaveChanges();
            }
        }
        public void UpdateItem(Subject subject)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Subjects.Update(subject);
                ctx.SaveChanges();
            }
        }
        public void UpdateItem(Classroom classroom)
        {
            using (var ctx = new WelriFen2Context())
            {
                ctx.Classrooms.Update(classroom);
                ctx.SaveChanges();
            }
        }

        /// <summary>
        /// The Exists methods each run a single EXISTS-style query on the key and load no entity.
        /// </summary>
        public bool ClasstimeExists(int id)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classtimes.Any(e => e.Id == id);
            }
        }
        public bool ClassroomExists(int id)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classrooms.Any(e => e.Id == id);
            }
        }
        public bool TaughtExists(int taughtId)
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Taughts.Any(e => e.Id == taughtId);
            }
        }

        /// <summary>
        /// Counts every classtime, including those that GetClasstimes filters out.
        /// </summary>
        public int GetClasstimesCount()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Classtimes.Count();
            }
        }
        public List<Duty> GetDuties()
        {
            using (var ctx = new WelriFen2Context())
            {
                return ctx.Duties.ToList();
            }
        }
        /// <summary>
        /// Replaces the whole Duties table with the given set: the old rows are deleted at once by
        /// ExecuteDelete, then the new ones are added and written by SaveChanges.
        /// </summary>
        public void UpsertDuties(IEnumerable<Duty> duties)
        {
            using (var ctx = new WelriFen2Context())
            {
                // This delete is not part of the later SaveChanges, so if that save throws, the
                // old duties stay deleted. An empty input leaves the table empty.
                ctx.Duties.ExecuteDelete();
                foreach (var duty in duties)
                {
                    ctx.Duties.Add(duty);
                }
                ctx.SaveChanges();
            }
        }
    }
}
