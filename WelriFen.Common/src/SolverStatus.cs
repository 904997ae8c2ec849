namespace WelriFen.Common;

/// <summary>
///     Represents the possible outcome statuses of the schedule optimization solver.
/// </summary>
public enum SolverStatus
{
    /// <summary>
    ///     The solver could not determine whether the model is valid or what the outcome was. Initial default state.
    /// </summary>
    Unknown = 0,

    /// <summary>
    ///     The model definition itself is malformed before solving begins.
    /// </summary>
    ModelInvalid = 1,

    /// <summary>
    ///     The solver has found at least one complete and valid schedule.
    /// </summary>
    Feasible = 2,

    /// <summary>
    ///     The problem has no valid solution given the inputs and constraints.
    /// </summary>
    Infeasible = 3,

    /// <summary>
    ///     The solver has found the best schedule among all feasible options.
    /// </summary>
    Optimal = 4,

    /// <summary>
    ///     Weekdays are out of range (Must be 1–7)
    /// </summary>
    InvalidWeekdays = 5,

    /// <summary>
    ///     Start or End parameters overlap, Start must be lower than End
    /// </summary>
    InvalidClassroomStartEnd = 6,

    /// <summary>
    ///     Subject is not allowed for placement
    /// </summary>
    InvalidSubjects = 7,

    /// <summary>
    ///     The input data failed a feasibility check before solving began
    /// </summary>
    ValidationError = 8
}
