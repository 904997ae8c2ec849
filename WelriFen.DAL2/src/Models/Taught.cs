/*
 * Links a classroom, a subject and up to two teachers. It exposes read-only name and hours
 * shortcuts through those navigations, plus its Schedules.
 */
namespace WelriFen.DAL2.Models;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

public class Taught
{
    public int Id { get; set; }

    public int? TeacherId { get; set; }

    public int? Teacher2Id { get; set; }

    public int ClassroomId { get; set; }

    public int SubjectId { get; set; }


    /// <summary>
    /// These return null when the navigation is not loaded. TeacherName comes from Teacher only,
    /// never from Teacher2.
    /// </summary>
    public string ClassName { get { return this.Classroom?.Name; } }
    public string SubjectName { get { return this.Subject?.Name; } }
    public string TeacherName { get { return Teacher?.Name; } }
    public long? LessonWeeklyHours { get { return Subject?.WeeklyHours; } }

    /// <summary>
    /// Marked NotMapped, so this value is kept only in memory.
    /// </summary>
    [NotMapped]
    public long? Remaining { get; set; }

    public virtual Classroom Classroom { get; set; }

    public virtual Subject Subject { get; set; }

    public virtual Teacher Teacher { get; set; }
    public virtual Teacher Teacher2 { get; set; }

    public virtual ICollection<Schedule> Schedules { get; set; } = new List<Schedule>();
}
