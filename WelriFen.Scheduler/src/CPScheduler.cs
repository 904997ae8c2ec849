/*
 * Builds a weekly timetable as a CP-SAT model in which one boolean per taught, day and classtime
 * says whether that lesson is held in that slot. Schedule validates the inputs and creates these
 * variables. It then fixes pinned slots, closes slots blocked by teacher unavailability or
 * classroom opening hours, and demands each taught's weekly hour count. HandlePlacementForm then
 * forces lessons into contiguous blocks, after which teacher and classroom clash limits are added.
 * After a time-limited solve, every variable set to 1 becomes a Schedule entry in the response.
 */
using WelriFen.Common;
using Google.OrTools.Sat;
using Microsoft.Extensions.Logging;

namespace WelriFen.Scheduler;

public class CPScheduler : IScheduler
{
    private readonly ILogger logger;

    public CPScheduler(ILogger<CPScheduler> logger)
    {
        this.logger = logger;
    }

    // Uses CP-SAT solver to build the weekly schedule
    public async Task<ScheduleResponse> Schedule(
        List<Classroom> classrooms,
        List<int> teacher_ids,
        List<Taught> taughts,
        List<Schedule> existingSchedules,
        int classtimesCount,
        int weekdayStart,
        int weekdayEnd,
        bool allowLessonSplitting = true)
    {
        
        // The model build and solve run on a thread-pool task, so awaiting callers are not blocked
        // during a solve of up to 60 seconds; any exception inside is rethrown from the outer
        // catch as an InvalidOperationException wrapping the cause.
        return await Task.Run(() =>
        {
            try
            {
                // Validate input parameters
                if (weekdayEnd - weekdayStart < 0)
                {
                    // An empty week is returned as an invalid model rather than thrown, e.g. start
                    // 5 with end 4; start equal to end gives a single day.
                    return new ScheduleResponse(SolverStatus.ModelInvalid, "weekdayStart must be less than or equal to weekdayEnd/");
                }
                
                // Calculate range of weekdays (e.g., if weekdayEnd=7 and weekdayStart=1, this creates [1,2,3,4,5,6,7])
                List<int> days = Enumerable.Range(weekdayStart, weekdayEnd - weekdayStart + 1).ToList();
                // Classtimes are numbered from 1, so a count of 6 gives ids 1 to 6; a count of 0
                // gives no slots, and a negative count makes Range throw into the outer catch.
                List<int> classtimeIds = Enumerable.Range(1, classtimesCount).ToList();

                // Keeps one teacher object per id, the first seen across all taughts; the
                // unavailability lookup below can index by any teacher of any taught because every
                // one of them is a key here.
                List<Teacher> teachers = taughts
                    .SelectMany(t => t.Teachers)
                    .GroupBy(t => t.id)
                    .Select(g => g.First())
                    .ToList();
                
                // Validate resource availability before attempting to schedule
                Validator.CheckTeacherFeasibility(teachers, taughts, classrooms, classtimesCount, true);
                // This check and the one above sit outside the inner try, so an exception from
                // them is not turned into a ValidationError response but wrapped by the outer
                // catch.
                Validator.CheckClassroomFeasibility(classrooms, taughts, classtimesCount, true);
                
                // Validate that we have enough weekly capacity for all teachers
                try
                {
                    // Exceptions from these two checks become a ValidationError response carrying
                    // the exception message instead of propagating.
                    Validator.CheckTeacherWeeklyCapacity(taughts, days, teachers, classtimesCount);
                    Validator.CheckWeeklyHoursWithPlacementForm(taughts);
                }
                catch (Exception e)
                {
                    logger.LogError(e, "Scheduler data validation failed.");
                    return new ScheduleResponse(
                        SolverStatus.ValidationError,
                        e.Message);
                }
                
                // Initialize empty lists if no existing schedules are provided
                if (existingSchedules == null) existingSchedules = new List<Schedule>(); 

                // Create lookup dictionary for classroom-specific hour schedules
                var classrooms_dict = classrooms.ToDictionary(c => c.id);
                
                // ============================================================
                // CP-SAT MODEL SETUP
                // ============================================================
                
                // Create CP-SAT model and variables
                var model = new CpModel();
                // x[(taught, day, classtime)] is 1 when that taught is held in that slot; every
                // later constraint and the result extraction read this dictionary. With 10
                // taughts, 5 days and 6 classtimes it holds 300 variables.
                var x = new Dictionary<(int taught_id, int day, int classtime_id), BoolVar>();
                foreach (var t in taughts)
                {
                    foreach (var d in days)
                    {
                        foreach (var ct in classtimeIds)
                        {
                            x[(t.id, d, ct)] = model.NewBoolVar($"x_{t.id}_{d}_{ct}");
                        }
                    }
                }

                // Apply pinned schedules
                foreach (var pin in existingSchedules)
                {
                    // Pins outside the built day or classtime range are skipped silently; a pin
                    // inside it forces its slot on, so a pin clashing with another constraint
                    // makes the model infeasible rather than raising an error.
                    if (x.ContainsKey((pin.taught_id, pin.week_day, pin.classtime_id)))
                        model.Add(x[(pin.taught_id, pin.week_day, pin.classtime_id)] == 1);
                }

                // Apply unavailability constraints - forbid scheduling at unavailable time slots
                var teacherUnavailability = teachers.ToDictionary(
                    teacher => teacher.id, 
                    teacher => 
                    {
                        // A blank unable_dates maps to null, meaning no restriction for that
                        // teacher.
                        if (!string.IsNullOrWhiteSpace(teacher.unable_dates))
                        {
                            return UnableDatesParser.Parse(teacher.unable_dates, classtimesCount);
                        }
                        return null;
                    }
                );
                
                // Apply teacher unavailability constraints if teacher has date restrictions
                // e.g., If teacher is unavailable on Monday 3rd hour, forbid any classes at Monday 3rd hour
                
                foreach (var t in taughts)
                {
                    foreach (var teacher in t.Teachers)
                    {
                        // This lookup cannot miss, because teachers was built from these same
                        // taughts.
                        var unavailability = teacherUnavailability[teacher.id];
                        if (unavailability != null)
                        {
                            foreach (var day in unavailability.Days.Keys)
                            {
                                var unavailableHours = unavailability.Days[day];
                                // A null hour list blocks the whole day; in both branches
                                // TryGetValue skips days or classtimes outside the built ranges
                                // instead of throwing.
                                if (unavailableHours == null)
                                {
                                    // full day unavailable – zero all classtimes
                                    foreach (var ct in classtimeIds)
                                        if (x.TryGetValue((t.id, day, ct), out var xvar))
                                            model.Add(xvar == 0);
                                }
                                else
                                {
                                    // partial-day – only listed hours are unavailable
                                    foreach (var ct in unavailableHours)
                                        if (x.TryGetValue((t.id, day, ct), out var xvar))
                                            model.Add(xvar == 0);
                                }
                            }
                        }
                    }
                }

                // Apply classroom-specific time range constraints - forbid subject at times classroom is not open
                foreach (var t in taughts)
                {
                    foreach (var d in days)
                    {
                        // Opening hours are read only for days 1 to 5, so any other day in the
                        // range gets no classroom time limit.
                        if (d < 1 || d > 5) continue;
                        // Throws KeyNotFoundException if a taught names a classroom missing from
                        // classrooms; the outer catch wraps it.
                        var classroom = classrooms_dict[t.classroom_id];
                        int start_week_day = d switch
                        {
                            1 => classroom.Mo_S,
                            2 => classroom.Tu_S,
                            3 => classroom.We_S,
                            4 => classroom.Th_S,
                            5 => classroom.Fr_S,
                            _ => 0
                        };
                        int end_week_day = d switch
                        {
                            1 => classroom.Mo_E,
                            2 => classroom.Tu_E,
                            3 => classroom.We_E,
                            4 => classroom.Th_E,
                            5 => classroom.Fr_E,
                            _ => 0
                        };
                        
                        foreach (var ct in classtimeIds)
                        {
                            // Slots outside the inclusive range from start to end are closed: with
                            // Mo_S 2, Mo_E 5 and 6 classtimes, slots 1 and 6 on day 1 are
                            // forbidden. A day whose start and end are both 0 closes every slot,
                            // since classtime ids begin at 1.
                            if ((ct < start_week_day || ct > end_week_day)
                                 && x.ContainsKey((t.id, d, ct)))
                            model.Add(x[(t.id, d, ct)] == 0);
                        }
                    }
                }

                // ------------ Weekly hours: Σ x == weekly_hours ------------
                // Each subject must be scheduled exactly as many times per week as specified in Subject.weekly_hours
                // e.g., If subject needs 3 hours per week, exactly 3 classtime slots must be assigned across all days
                foreach (var t in taughts)
                {
                    var lhs = new List<BoolVar>();
                    foreach (var d in days)
                    {
                        foreach (var ct in classtimeIds)
                        {
                            lhs.Add(x[(t.id, d, ct)]);
                        }
                    }
                    // Every taught gets this equality, so weekly_hours 0 keeps it out of the week,
                    // and more pinned slots than weekly_hours, or more hours than days times
                    // classtimes, make the model infeasible.
                    model.Add(LinearExpr.Sum(lhs) == t.Subject.weekly_hours);
                }

                // Lessons are placed in the blocks of their placement form, or as one block
                // when splitting is not allowed
                HandlePlacementForm(taughts, model, days, classtimeIds, x, allowLessonSplitting);

                // ============================================================
                // TEACHER CONFLICT PREVENTION
                // ============================================================
                // No teacher should be scheduled in two different classes at the same time
                foreach (var teacher_id in teacher_ids)
                {
                    foreach (var d in days)
                    {
                        foreach (var c in classtimeIds)
                        {
                            // Find all teaching assignments for this teacher
                            var weekdaytaughts = taughts.Where(t => t.Teachers.Any(tt => tt.id == teacher_id));
                            // Built for the ids passed in teacher_ids, not for the teachers
                            // derived from taughts; for each slot the sum runs over every taught
                            // listing this teacher, and an id with no taughts yields an empty sum
                            // that always holds.
                            var weekdaytaughtVars = weekdaytaughts.Select(t => x[(t.id, d, c)]);
                            // Sum of all assignments for any day and classtim must be <= 1
                            model.Add(LinearExpr.Sum(weekdaytaughtVars) <= 1);
                        }
                    }
                }

                // ============================================================
                // CLASSROOM CONFLICT PREVENTION
                // ============================================================
                // No two classes can be in the same classroom at the same time
                foreach (var classroom in classrooms)
                {
                    foreach (var d in days)
                    {
                        foreach (var c in classtimeIds)
                        {
                            // Find all classes scheduled for this classroom
                            var weekdaytaughts = taughts.Where(t => t.classroom_id == classroom.id);
                            // Every taught assigned to this room is summed per slot, so at most
                            // one class uses a room at a time; a room with no taughts gives an
                            // empty sum that always holds.
                            var weekdaytaughtVars = weekdaytaughts.Select(t => x[(t.id, d, c)]);
                            // Sum of all classes in this classroom for         this day and classtime  must be <= 1
                            model.Add(LinearExpr.Sum(weekdaytaughtVars) <= 1);
                        }
                    }
                }

                // ============================================================
                // SOLVE THE CPModel
                // ============================================================
                var solver = new CpSolver();
                solver.StringParameters = "max_time_in_seconds:60";
                // This assignment replaces the one above. The solve runs for up to 60 seconds with
                // search logging to stdout, presolve and probing level 2, and a random seed from 1
                // to 999, so two calls with identical input may return different timetables.
                solver.StringParameters = $"max_time_in_seconds:60,log_search_progress:true,cp_model_presolve:true,cp_model_probing_level:2,log_to_stdout:true,random_seed:{Random.Shared.Next(1, 1000)}";
                var status = solver.Solve(model);
                var scheduleResult = new List<Schedule>();

                // Only Optimal and Feasible statuses yield slots, and any other status returns an
                // empty list; pinned slots appear in the result too, since they are ordinary x
                // variables set to 1.
                if (status == CpSolverStatus.Optimal || status == CpSolverStatus.Feasible)
                {
                    foreach (var kvp in x.Keys)
                    {
                        if (solver.Value(x[kvp]) == 1)
                        {
                            scheduleResult.Add(new Schedule()
                            {
                                week_day = kvp.day,
                                classtime_id = kvp.classtime_id,
                                taught_id = kvp.taught_id,
                            });
                        }
                    }
                }

                // The CP-SAT status enum is converted to SolverStatus by its integer value, and
                // the message is empty on this path whatever the status.
                return new ScheduleResponse(
                    (SolverStatus)(int)status,
                    "",
                    null,
                    scheduleResult);

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Scheduling failed", ex);
            }
        });
    }
    
    // Backward compatibility wrapper - preserves existing API
    public async Task<ScheduleResponse> ScheduleStandard(
        List<Classroom> classrooms,
        List<int> teacher_ids,
        List<Taught> taughts,
        List<Schedule> existingSchedules,
        int classtimesCount,
        int weekdayStart,
        int weekdayEnd)
    {
        // Always allows splitting, so each taught's own placement_form decides its blocks.
        return await Schedule(classrooms, teacher_ids, taughts, existingSchedules, classtimesCount, weekdayStart, weekdayEnd, true);
    }

    /// <summary>
    /// Splits a taught's weekly hours into contiguous blocks described by placement_form. For
    /// example, "2+1" means one 2-slot block and one 1-slot block. Each block is placed once per
    /// week, at most one block per day. Without splitting, the whole weekly_hours form one block.
    /// The x variables must already exist for every taught, day and classtime.
    /// </summary>
    static private void HandlePlacementForm(List<Taught> taughts, CpModel model, List<int> days, List<int> classtimeIds, Dictionary<(int taught_id, int day, int classtime_id), BoolVar> x, bool allowLessonSplitting)
    {
        // m counts classtimes; block positions below are zero-based indexes idx into classtimeIds,
        // not classtime ids, though the variable names print the id.
        int m = classtimeIds.Count;
        foreach (var t in taughts)
        {
            // With splitting on, placement_form is used as written; with it off, weekly_hours as
            // text becomes one block, e.g. 3 gives "3". A null or blank form adds no block rules,
            // so that taught's hours may fall in any open slots.
            var placementForm = allowLessonSplitting ? t.Subject.placement_form : (t.Subject.weekly_hours > 0 ? t.Subject.weekly_hours.ToString() : null);
            if (!string.IsNullOrWhiteSpace(placementForm))
            {
                // "2+1" parses to [2, 1] and empty pieces such as in "2++1" are dropped; a
                // non-numeric piece makes int.Parse throw, which the outer catch in Schedule
                // wraps.
                var blocks = placementForm.Split('+', StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s.Trim())).ToList();
                var start = new Dictionary<(int b, int d, int i), BoolVar>();
                for (int b = 0; b < blocks.Count; b++)
                {
                    foreach (var d in days)
                    {
                        for (int idx = 0; idx < m; idx++)
                        {
                            var ct = classtimeIds[idx];
                            // start[(b, d, idx)] is 1 when block b begins at index idx on day d.
                            start[(b, d, idx)] = model.NewBoolVar($"start_b{b}_t{t.id}_d{d}_ti{ct}");
                        }
                    }
                }

                foreach (var d in days)
                {
                    var classSum = new List<BoolVar>();
                    foreach (var ct in classtimeIds)
                        classSum.Add(x[(t.id, d, ct)]);
                    var blockSum = new List<LinearExpr>();
                    for (int b = 0; b < blocks.Count; b++)
                    {
                        int size = blocks[b];
                        for (int idx = 0; idx < m; idx++)
                            blockSum.Add(start[(b, d, idx)] * size);
                    }
                    // The lessons on a day must equal the sizes of blocks starting that day: with
                    // blocks [2, 1], the day where block 0 starts has exactly 2 lessons, and a day
                    // with no start has none.
                    model.Add(LinearExpr.Sum(classSum) == LinearExpr.Sum(blockSum));
                }

                var blockUsedOnDay = new Dictionary<(int blockIdx, int day), BoolVar>();
                for (int b = 0; b < blocks.Count; b++)
                {
                    foreach (var d in days)
                    {
                        var blockUsed = model.NewBoolVar($"blockUsed_b{b}_t{t.id}_d{d}");
                        blockUsedOnDay[(b, d)] = blockUsed;
                        var blockStartVars = new List<BoolVar>();
                        for (int idx = 0; idx < m; idx++)
                            blockStartVars.Add(start[(b, d, idx)]);
                        // blockUsed is tied both ways to whether block b has any start on day d,
                        // so the per-week and per-day counts below can be stated on it.
                        model.Add(LinearExpr.Sum(blockStartVars) >= 1).OnlyEnforceIf(blockUsed);
                        model.Add(LinearExpr.Sum(blockStartVars) == 0).OnlyEnforceIf(blockUsed.Not());
                    }
                }

                for (int b = 0; b < blocks.Count; b++)
                {
                    var perBlockVars = days.Select(d => blockUsedOnDay[(b, d)]);
                    // Each block lands on exactly one day of the week.
                    model.Add(LinearExpr.Sum(perBlockVars) == 1);
                }

                foreach (var d in days)
                {
                    var usedPerDay = new List<BoolVar>();
                    for (int b = 0; b < blocks.Count; b++)
                        usedPerDay.Add(blockUsedOnDay[(b, d)]);
                    // At most one block per day, so the 2-slot and 1-slot parts of "2+1" fall on
                    // different days.
                    model.Add(LinearExpr.Sum(usedPerDay) <= 1);
                }

                for (int b = 0; b < blocks.Count; b++)
                {
                    var starts = new List<BoolVar>();
                    foreach (var d in days)
                        for (int idx = 0; idx < m; idx++)
                            starts.Add(start[(b, d, idx)]);
                    // Each block starts exactly once in the week, which turns the at-least-one
                    // rule above into exactly one start on its day. The week's total then equals
                    // the sum of block sizes, so a form not adding up to weekly_hours makes the
                    // model infeasible.
                    model.Add(LinearExpr.Sum(starts) == 1);
                }

                foreach (var d in days)
                    for (int idx = 0; idx < m; idx++)
                    {
                        var contentVars = new List<BoolVar>();
                        for (int b = 0; b < blocks.Count; b++)
                            contentVars.Add(start[(b, d, idx)]);
                        // Two blocks may not start at the same index on the same day; with a
                        // single block there is nothing to compare.
                        if (contentVars.Count > 1)
                            model.Add(LinearExpr.Sum(contentVars) <= 1);
                    }

                if (blocks.Count > days.Count)
                {
                    // Blocks need separate days, so more blocks than days can never be placed;
                    // this exception ends the whole Schedule call through its outer catch.
                    throw new InvalidOperationException($"Taught {t.id}: {blocks.Count} blocks but only {days.Count} days available");
                }
                for (int b = 0; b < blocks.Count; b++)
                {
                    int size = blocks[b];
                    foreach (var d in days)
                        for (int idx = 0; idx < m; idx++)
                        {
                            var y = start[(b, d, idx)];
                            // A start forces the next size slots on; with the day total equal to
                            // that size, no other slot of the taught is used that day, giving one
                            // contiguous run. With 6 classtimes and size 2, idx 4 covers
                            // classtimes 5 and 6.
                            if (idx + size <= m)
                            {
                                var classVars = new List<BoolVar>();
                                for (int k = 0; k < size; k++)
                                {
                                    int ct = classtimeIds[idx + k];
                                    classVars.Add(x[(t.id, d, ct)]);
                                }
                                model.Add(LinearExpr.Sum(classVars) == size).OnlyEnforceIf(y);
                            }
                            else
                            {
                                // A block that would run past the last classtime cannot start
                                // here, e.g. size 2 at idx 5 of 6.
                                model.Add(y == 0);
                            }
                        }
                }

                for (int b = 0; b < blocks.Count; b++)
                {
                    int size = blocks[b];
                    foreach (var d in days)
                        for (int idx = 0; idx < m; idx++)
                        {
                            // When the block ends at the last index there is no following slot to
                            // check.
                            if (idx + size >= m) continue;
                            var currentBlock = start[(b, d, idx)];
                            int nextIdx = idx + size;
                            for (int otherB = 0; otherB < blocks.Count; otherB++)
                            {
                                if (otherB == b) continue;
                                var otherBlockNext = start[(otherB, d, nextIdx)];
                                // Forbids a different block from starting right where block b ends
                                // on the same day, so two blocks cannot join into one longer run.
                                model.Add(currentBlock + otherBlockNext <= 1);
                            }
                        }
                }
            }
        }
    }
}
