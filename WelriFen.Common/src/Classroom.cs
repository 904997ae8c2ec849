namespace WelriFen.Common;

/// <summary>
///     Represents a physical classroom and its weekly availability window.
///     <remarks><b>Properties:</b>
///         <para>
///             id - Unique classroom identifier.
///         </para>
///         <para>Mo_S - Weekly start slot on Monday for the classroom</para>
///         <para>Mo_E - Weekly end slot on Monday for the classroom</para>
///         <para>Tu_S - Weekly start slot on Tuesday for the classroom</para>
///         <para>Tu_E - Weekly end slot on Tuesday for the classroom</para>
///         <para>We_S - Weekly start slot on Wednesday for the classroom</para>
///         <para>We_E - Weekly end slot on Wednesday for the classroom</para>
///         <para>Th_S - Weekly start slot on Thursday for the classroom</para>
///         <para>Th_E - Weekly end slot on Thursday for the classroom</para>
///         <para>Fr_S - Weekly start slot on Friday for the classroom</para>
///         <para>Fr_E - Weekly end slot on Friday for the classroom</para>
///     </remarks>
/// </summary>
public class Classroom
{
    /// <summary>
    ///     Gets or sets the start slot of the available period for Monday.
    /// </summary>
    public int Mo_S { get; set; }

    /// <summary>
    ///     Gets or sets the end slot of the available period for Monday.
    /// </summary>
    public int Mo_E { get; set; }

    /// <summary>
    ///     Gets or sets the start slot of the available period for Tuesday.
    /// </summary>
    public int Tu_S { get; set; }

    /// <summary>
    ///     Gets or sets the end slot of the available period for Tuesday.
    /// </summary>
    public int Tu_E { get; set; }

    /// <summary>
    ///     Gets or sets the start slot of the available period for Wednesday.
    /// </summary>
    public int We_S { get; set; }

    /// <summary>
    ///     Gets or sets the end slot of the available period for Wednesday.
    /// </summary>
    public int We_E { get; set; }

    /// <summary>
    ///     Gets or sets the start slot of the available period for Thursday.
    /// </summary>
    public int Th_S { get; set; }

    /// <summary>
    ///     Gets or sets the end slot of the available period for Thursday.
    /// </summary>
    public int Th_E { get; set; }

    /// <summary>
    ///     Gets or sets the start slot of the available period for Friday.
    /// </summary>
    public int Fr_S { get; set; }

    /// <summary>
    ///     Gets or sets the end slot of the available period for Friday.
    /// </summary>
    public int Fr_E { get; set; }

    /// <summary>
    /// Gets or sets the unique identifier for this entity.
    /// </summary>
    public int id { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Classroom"/> class.
    /// </summary>
    public Classroom() { }
}
