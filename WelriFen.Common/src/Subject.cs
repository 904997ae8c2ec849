namespace WelriFen.Common;

/// <summary>
///     Represents a subject to be taught in the school timetable model.
/// </summary>
/// <remarks>
///     <para>
///         This class defines the scheduling requirements for a specific subject,
///         including how many hours per week it is taught and the form in which
///         those hours are placed.
///     </para>
/// </remarks>
public class Subject
{
    /// <summary>
    /// Gets or sets the unique identifier for this entity.
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// Gets or sets the number of teaching hours per week.
    /// </summary>
    public int weekly_hours { get; set; }

    /// <summary>
    /// Gets or sets the form in which the weekly hours are placed.
    /// </summary>
    public string placement_form { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Subject"/> class with the specified identifier,
    /// weekly hours, and placement form.
    /// </summary>
    /// <param name="id">Unique identifier for this subject.</param>
    /// <param name="wh">Number of teaching hours allocated to this subject per week.</param>
    /// <param name="pf">Form in which the weekly hours are placed.</param>
    public Subject(int id, int wh, string pf)
    {
        // The constructor stores its arguments as given: weekly_hours is not range-checked and
        // placement_form may be null, so any validation of either falls to whoever consumes the
        // subject.
        this.id = id;
        this.weekly_hours = wh;
        this.placement_form = pf;
    }
}
