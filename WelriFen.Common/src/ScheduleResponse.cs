namespace WelriFen.Common;

/// <summary>
///     Represents the response containing a schedule and model identifiers.
/// </summary>
/// <param name="status">
///     Indicates the overall operational status of the schedule optimization solver
///     and the execution outcome of the run.
///     <remarks>
///         <para><b>Statuses:</b></para>
///         <para><c>Unknown( 0 )</c> —>  The solver could not determine whether the model is valid or what the outcome was</para>
///         <para><c>ModelInvalid( 1 )</c> —>  The model definition itself is malformed before solving begins</para>
///         <para><c>Feasible( 2 )</c> —>  The solver has found at least one complete and valid schedule</para>
///         <para><c>Infeasible( 3 )</c> —>  The problem has no valid solution given the inputs and constraints</para>
///         <para><c>Optimal( 4 )</c> —>  The solver has found the best schedule among all feasible options </para>
///         <para><c>InvalidWeekdays( 5 )</c> —>  Weekdays are out of range (Must be 1–7)</para>
///         <para><c>InvalidClassroomStartEnd( 6 )</c> —>  Start or End parameters overlap, Start must be lower than End</para>
///         <para><c>InvalidSubjects( 7 )</c> —>  Subject is not allowed for placement</para>
///         <para><c>ValidationError( 8 )</c> —>  The input failed a feasibility check before solving</para>
///     </remarks>
/// </param>
/// <param name="model_ids">
///     Represents the mapping of model identifiers to their corresponding store IDs.
///     Each key-value pair connects a model identifier (value) to its associated ID (key),
///     enabling efficient lookup and reference within the scheduling system.
/// </param>
/// <param name="schedules">
///     A collection of <see cref="Schedule" /> objects representing the teacher schedule.
///     Each <see cref="Schedule" /> contains details such as week_day, classtime_id and taught_id.
///     null if not existed.
/// </param>
public record ScheduleResponse(
    SolverStatus status,
    string msg,
    System.Collections.IDictionary model_ids = null,
    List<Schedule> schedules = null,
    List<UnplacedTaught> unplaced_taughts = null
);
