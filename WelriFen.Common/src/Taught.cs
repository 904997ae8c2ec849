namespace WelriFen.Common;

/// <summary>
///     Represents a scheduling requirement: a specific subject to be delivered by one or more
///     teachers within a given classroom.
///     <remarks>
///         <para><b>Properties:</b></para>
///         <para>id - An identifier of this requirement</para>
///         <para>
///             classroom_id - Unique classroom identifier that links this requirement to a specific
///             classroom entity.
///         </para>
///         <para>Subject - The subject to be taught, including its weekly hours.</para>
///         <para>Teachers - The teachers delivering the subject.</para>
///     </remarks>
/// </summary>
public class Taught
{
    /// <summary>
    /// Assigning Teacher routes through its setter, which replaces Teachers with a one-element
    /// list.
    /// </summary>
    public Taught(int id, int classroom_id, Subject subject, Teacher teacher)
    {
        this.id = id;
        this.classroom_id = classroom_id;
        Subject = subject;
        Teacher = teacher;
    }

    /// <summary>
    /// Builds a two-teacher requirement; reading Teacher on such an instance throws, because
    /// Single() requires exactly one element.
    /// </summary>
    public Taught(int id, int classroom_id, Subject subject, Teacher teacher, Teacher teacher2)
    {
        this.id = id;
        this.classroom_id = classroom_id;
        Subject = subject;
        Teachers = [teacher, teacher2];
    }

    /// <summary>
    /// Gets or sets the unique identifier for this entity.
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for this classroom.
    /// </summary>
    public int classroom_id { get; set; }

    /// <summary>
    /// Gets or sets the subject taught.
    /// </summary>
    public Subject Subject { get; set; }
    /// <summary>
    /// Not set by either constructor; stays null unless assigned separately.
    /// </summary>
    public string subject_name { get; set; }
    public string classroom_name { get; set; }

    /// <summary>
    /// Gets or sets the single teacher of this requirement.
    /// </summary>
    public Teacher Teacher { get => Teachers.Single(); set => Teachers = [value]; }

    /// <summary>
    /// Gets or sets the teachers of this requirement.
    /// </summary>
    public List<Teacher> Teachers { get; set; } = [];
};
