namespace WelriFen.Common;

/// <summary>
///     Represents a Taught assignment that could not be fully placed into the schedule.
///     Included in ScheduleResponse so callers can surface missing lessons to the user.
/// </summary>
public class UnplacedTaught
{
    /// <summary>
    /// Gets or sets the identifier of the taught assignment.
    /// </summary>
    public int taught_id { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for this classroom.
    /// </summary>
    public int classroom_id { get; set; }
    /// <summary>
    /// These three strings have no default and stay null unless set, unlike reason, which starts
    /// empty.
    /// </summary>
    public string subject_name { get; set; }
    public string classroom_name { get; set; }
    public string placement_form { get; set; }

    /// <summary>
    /// Gets or sets a human-readable explanation of why this item could not be placed.
    /// </summary>
    public string reason { get; set; } = "";
}
