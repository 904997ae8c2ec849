namespace WelriFen.Common;

/// <summary>
///     Represents a concrete scheduled section: a specific <see cref="taught_id">taught </see>
///     assignment placed at a precise time slot and day of the week.
///     <remarks>
///         This is the primary output of the scheduling solver.
///     </remarks>
/// </summary>
public class Schedule
{
    /// <summary>
    /// Gets or sets the unique identifier for this schedule entry.
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// Gets or sets the day of the week this schedule applies to.
    /// </summary>
    public int week_day { get; set; }

    /// <summary>
    /// Gets or sets which class period or slot this schedule applies to.
    /// </summary>
    public int classtime_id { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the taught assignment placed by this schedule entry.
    /// </summary>
    public int taught_id { get; set; }
}
