namespace WelriFen.Common;

/// <summary>
/// Represents a teacher in the system with scheduling constraints.
/// </summary>
/// <remarks>
/// <para>
/// Specific days/times the teacher cannot work are encoded
/// in the separate <see cref="unable_dates"/> string property and interpreted elsewhere
/// in the system.
/// </para>
/// </remarks>
public class Teacher
{
    /// <summary>
    /// Gets or sets the list of unable schedule dates within a week for this entity.
    /// </summary>
    public string unable_dates { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for this entity.
    /// </summary>
    public int id { get; set; }
}
