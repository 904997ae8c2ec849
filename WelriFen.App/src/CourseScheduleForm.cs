/*
 * Drives a teacher-centred weekly timetable editor. The form tracks the selected teacher and the
 * selected lesson, rebuilds two 5-by-16 slot arrays (weekday by classtime) from the data service,
 * and sets a state and text for every cell whenever either selection changes. A click on a cell
 * either books or releases a lesson hour, writing to the database before the in-memory lists
 * change; with the alternate flag it instead toggles the teacher's unavailable slots, which are
 * stored as a serialized string. Two automatic runs convert the database models into the Common
 * scheduler types and await the scheduler; a successful status that returns schedules replaces
 * every stored schedule and reloads the view. The refresh order matters: LoadDelivery sets the
 * total that LoadSchedule subtracts from, and getWeeklyClassTimes must build a fresh array before
 * getClassSchedules and UpdateScheduleButtons read it.
 */
using System.Collections;
using System.Data;
using Microsoft.Extensions.Logging;
using WelriFen.Common;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using Classroom = WelriFen.DAL2.Models.Classroom;
using Schedule = WelriFen.DAL2.Models.Schedule;
using Subject = WelriFen.DAL2.Models.Subject;
using Taught = WelriFen.DAL2.Models.Taught;
using Teacher = WelriFen.DAL2.Models.Teacher;
using CommonSchedule = WelriFen.Common.Schedule;
using CommonTaught = WelriFen.Common.Taught;
using CommonTeacher = WelriFen.Common.Teacher;
using WPF_AssignmentWindow = WelriFen.WPF.App.AssignmentWindow;

namespace WelriFen.App
{
    /// <summary>
    /// Form for course scheduling, including management of teacher schedules, weekly class times, duty locations, and automatic allocation functionalities.
    /// </summary>
    public partial class CourseScheduleForm : DataForm
    {
        /// <summary>
        /// Bundles what PrepareSchedulerData builds for AutoAllocateStandard: the converted
        /// classrooms, every teacher id, the converted lessons with their teachers, the schedules
        /// already stored, and the number of classtime rows.
        /// </summary>
        private record SchedulerInputData(
            List<Common.Classroom> Classrooms,
            List<int> TeacherIds,
            List<CommonTaught> Taughts,
            List<CommonSchedule> Schedules,
            int ClasstimesCount
        );
        /// <summary>
        /// Schedules of the selected teacher only, each with its Taught loaded. LoadSchedule
        /// replaces the list, TryAssignSlot adds or removes one entry after each database write,
        /// and UpdateRemainingHours and ToggleUnavailableSlot read it, so it has to stay in step
        /// with the stored rows.
        /// </summary>
        private List<Schedule> _teacherSchedules = [];

        /// <summary>
        /// Slot states for the class of the selected lesson, indexed [weekday - 1, classtime - 1],
        /// so WeekDay 1 to 5 and classtime ids 1 to 16 map to 0..4 and 0..15. getWeeklyClassTimes
        /// replaces the whole array rather than clearing it.
        /// </summary>
        private ScheduleGrid.SlotState[,] _weeklyClassTimes = new ScheduleGrid.SlotState[5, 16];
        /// <summary>
        /// Which lesson the selected teacher holds in each slot, with the same indexing. In
        /// UpdateScheduleButtons a non-null entry takes precedence over the class state.
        /// </summary>
        private Taught[,] _weeklyTeacherTimes = new Taught[5, 16];

        /// <summary>
        /// _teacher follows the teachers binding source and _taught follows the lessons binding
        /// source. _taught is null while no lesson row is selected, and most slot handlers then
        /// return early.
        /// </summary>
        private Teacher? _teacher;
        private Taught? _taught;
        /// <summary>
        /// Counters shown in the three stats boxes. The total is the sum of the teacher's lesson
        /// weekly hours, assigned counts their schedules, and remain is total minus assigned,
        /// floored at zero when LoadSchedule computes it.
        /// </summary>
        private long _totalHours;
        private long _assignedHours;
        private long _remainHours;

        /// <summary>
        /// The engine awaited by both automatic runs, and the logger handed to the PDF printer and
        /// used when a PDF export throws.
        /// </summary>
        private readonly IScheduler scheduler;
        private readonly ILogger<CourseScheduleForm> logger;

        // Progress bar for automatic scheduling
        private readonly ProgressBar progressBarScheduling = new();

        /// <summary>
        /// Initializes a new instance of the CourseScheduleForm class.
        /// </summary>
        /// <param name="dataSvc">The data service for accessing database entities.</param>
        /// <param name="scheduler">The scheduling engine.</param>
        /// <param name="logger">The logger instance.</param>
        public CourseScheduleForm(IDataService dataSvc, IScheduler scheduler, ILogger<CourseScheduleForm> logger) : base(dataSvc)
        {
            // InitializeComponent must run first, because every line after it reads designer
            // controls.
            InitializeComponent();

            this.scheduler = scheduler;
            this.logger = logger;

            // Setting this again in code keeps the locations grid on its designer columns, so no
            // extra column is generated for each DutySchedule property.
            dgvLocations.AutoGenerateColumns = false;
            // The classtime count read here is passed to InitSchedule before LoadData puts any
            // data into the cells.
            var count = dataService.GetClasstimesCount();
            SG.InitSchedule(count);
            InitializeProgressBar();
            // LoadData runs last, after the progress bar has been added, so every control it
            // touches already exists.
            LoadData();
        }

        /// <summary>
        /// Loads teachers, locations, delivery, and schedule data from database.
        /// </summary>
        public void LoadData()
        {
            // Loads in dependency order. LoadTeachers picks the first teacher, LoadDelivery uses
            // that teacher to fill the lessons and the total hours, and LoadSchedule needs that
            // total for the remaining hours. The last three steps rebuild the class slots, overlay
            // the class's bookings and then set every cell. No lesson is selected yet at this
            // point, so getWeeklyClassTimes leaves an empty array and getClassSchedules returns at
            // once.
            LoadTeachers();
            LoadLocations();
            LoadDelivery();
            LoadSchedule();
            getWeeklyClassTimes();
            getClassSchedules();
            UpdateScheduleButtons();
        }

        #region Load Methods

        /// <summary>
        /// Loads schedule of selected teacher and updates hours and weekly class times.
        /// </summary>
        private void LoadSchedule()
        {
            // Both arrays and both counters are reset before the early return, so switching to no
            // teacher also drops the previous teacher's bookings.
            _weeklyTeacherTimes = new Taught[5, 16];
            _assignedHours = 0;
            _remainHours = 0;
            // Without a teacher only the assigned and remaining boxes are written; the total box
            // is set by LoadDelivery or UpdateTeacherSelection.
            if (_teacher is null)
            {
                txtAssignedHours.Text = $"{_assignedHours}";
                txtRemainHours.Text = $"{_remainHours}";
                return;
            }
            // A null result from the data service is treated as an empty list.
            _teacherSchedules = dataService.GetSchedulesWithTaught(_teacher.Id) ?? [];
            for (int i = 0; i < _teacherSchedules.Count; i++)
            {
                Schedule sc = _teacherSchedules[i];
                // Each stored schedule fills one slot from its one-based weekday and classtime, so
                // WeekDay 3 with ClasstimeId 5 lands at [2, 4]. If two schedules share a slot, the
                // later one stays in the array but both count toward the assigned hours.
                _weeklyTeacherTimes[sc.WeekDay - 1, sc.ClasstimeId - 1] = sc.Taught;
                _assignedHours++;
            }
            // Worked example: a total of 20 with 12 schedules gives 8, and a total of 20 with 23
            // schedules gives -3, which is shown as 0.
            _remainHours = Math.Max(_totalHours - _assignedHours, 0);
            txtAssignedHours.Text = $"{_assignedHours}";
            txtRemainHours.Text = $"{_remainHours}";
            // Refreshes the Remaining value of each lesson row from the list just loaded.
            UpdateRemainingHours();
        }

        /// <summary>
        /// Loads teachers from database and populates the teachers grid, setting unavailable dates.
        /// </summary>
        private void LoadTeachers()
        {
            try
            {
                // The list itself becomes the grid's data source, so a null list leaves the grid
                // empty and skips the parsing below.
                List<Teacher>? teachers = dataService.GetTeachers();
                var count = dataService.GetClasstimesCount();
                bsTeachers.DataSource = teachers;
                if (teachers != null)
                {
                    foreach (Teacher teacher in teachers)
                    {
                        // Each teacher's unavailability string is parsed against the classtime
                        // count. In the parsed Days map the key is the one-based weekday, and a
                        // null set stands for the whole day.
                        var teacherUAT = UnableDatesParser.Parse(teacher.UnableDates, count);
                        foreach (KeyValuePair<int, HashSet<int>> kvp in teacherUAT.Days)
                        {
                            // Keys are one-based weekdays, so key 1 writes row 0.
                            int day = kvp.Key - 1;
                            if (kvp.Value is null)
                            {
                                // A whole-day entry marks every classtime of that day, up to the
                                // classtime count.
                                for (int i = 0; i < count; i++)
                                {
                                    _weeklyClassTimes[day, i] = ScheduleGrid.SlotState.UnableDate;
                                }
                            }
                            else
                            {
                                // Single entries are one-based classtimes, so classtime 4 marks
                                // column 3.
                                foreach (var hour in kvp.Value)
                                {
                                    _weeklyClassTimes[day, hour - 1] = ScheduleGrid.SlotState.UnableDate;
                                }
                            }
                        }
                    }
                }

                // Moving to the first row makes Current point at it, so the selection read next is
                // the first teacher. An empty list leaves Current null.
                if (bsTeachers.Count > 0)
                {
                    bsTeachers.MoveFirst();
                }
                // With no current row, UpdateTeacherSelection also sets the three stats boxes to
                // zero.
                _teacher = UpdateTeacherSelection();
            }
            catch (Exception e)
            {
                // An exception from the data service or from the parsing lands here, so the form
                // still opens with whatever had loaded before it.
                MessageBox.Show("Error loading teachers: " + e.Message);
            }
        }

        /// <summary>
        /// Updates the teacher selection from the binding source.
        /// </summary>
        /// <returns>The selected Teacher, or null if none selected.</returns>
        private Teacher? UpdateTeacherSelection()
        {
            // The as-cast gives null when the current item is not a Teacher; only an empty binding
            // source also zeroes the stats boxes.
            if (bsTeachers.Current != null)
            {
                return bsTeachers.Current as Teacher;
            }
            else
            {
                txtTotalHours.Text = "0";
                txtAssignedHours.Text = "0";
                txtRemainHours.Text = "0";
                return null;
            }
        }

        /// <summary>
        /// Loads delivery (lessons) for selected teacher and computes total hours.
        /// </summary>
        private void LoadDelivery()
        {
            try
            {
                // Calculate total hours
                _totalHours = 0;
                // Without a current teacher the total falls to 0 and the selected lesson is
                // dropped, while the lessons grid keeps its current data source.
                if (bsTeachers.Current == null)
                {
                    txtTotalHours.Text = $"{_totalHours}";
                    _taught = null;
                    return;
                }
                if (bsTeachers.Current is Teacher current)
                {
                    var taughts = dataService.GetTaughts(current.Id) ?? [];
                    // Lessons with no LessonWeeklyHours count as 0, so weekly hours of 4, 2 and
                    // none give a total of 6. This total uses each lesson's own hours, while
                    // UpdateRemainingHours and TryAssignSlot use the subject's WeeklyHours.
                    _totalHours = taughts.Sum(x => x.LessonWeeklyHours ?? 0);
                    bsDelivery.DataSource = taughts;
                    txtTotalHours.Text = $"{_totalHours}";
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error loading delivery taughts: " + e.Message);
            }
        }

        /// <summary>
        /// Updates the remaining hours column in the delivery grid based on schedule assignments.
        /// </summary>
        private void UpdateRemainingHours()
        {
            // Returns when no lesson list is bound yet or the list is empty.
            if (bsDelivery.DataSource is null || bsDelivery.Count == 0)
                return;

            // count schedule assignments per taught
            Dictionary<int, int> assignedCounts = [];
            // Counts schedules per lesson id over the selected teacher's schedules. A lesson with
            // no schedules gets no key and counts as 0 below.
            foreach (var schedule in _teacherSchedules)
            {
                if (!assignedCounts.ContainsKey(schedule.Taught.Id))
                {
                    assignedCounts[schedule.Taught.Id] = 0;
                }
                assignedCounts[schedule.Taught.Id]++;
            }

            // Walks the grid rows instead of the list and writes into the Taught item bound to
            // each row.
            foreach (DataGridViewRow row in dataGridViewDelivery.Rows)
            {
                if (row.Index >= 0 && row.Index < dataGridViewDelivery.Rows.Count)
                {
                    if (row.DataBoundItem is Taught taught)
                    {
                        // Remaining is based on the subject's weekly hours: WeeklyHours 4 with 3
                        // schedules gives 1, and 4 with 5 schedules gives 0 rather than -1.
                        int weekLessonHours = taught.Subject.WeeklyHours;

                        int assigned = 0;
                        if (assignedCounts.ContainsKey(taught.Id))
                            assigned = assignedCounts[taught.Id];

                        int remaining = Math.Max(weekLessonHours - assigned, 0);
                        // The value is set on the bound object only; nothing in this method writes
                        // it to the database.
                        taught.Remaining = remaining;
                    }
                }
            }
        }

        /// <summary>
        /// Handles teacher selection changed event, refreshing schedule and UI.
        /// </summary>
        private void DataGridViewTeachers_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged also fires when the selection is cleared; only an actual row
            // selection triggers the refresh.
            if (dataGridViewTeachers.SelectedRows.Count > 0)
            {
                // The lesson selection is cleared first, so the slot arrays are rebuilt for the
                // new teacher without a lesson and no lesson of the previous teacher carries over.
                dataGridViewDelivery.ClearSelection();
                _taught = null;
                _teacher = UpdateTeacherSelection();
                // Same order as LoadData: LoadDelivery runs before LoadSchedule, so the remaining
                // hours are computed from the new total.
                LoadDelivery();
                LoadSchedule();
                getWeeklyClassTimes();
                getClassSchedules();
                UpdateScheduleButtons();
                UpdateRemainingHours();
            }
        }

        /// <summary>
        /// Handles delivery selection changed event, refreshing selected taught and schedule.
        /// </summary>
        private void DataGridViewDelivery_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridViewDelivery.SelectedRows.Count > 0)
            {
                // A new lesson only rebuilds the slot views. The teacher's schedule list and
                // counters are kept, because they do not depend on which lesson is selected.
                _taught = bsDelivery.Current as Taught;
                getWeeklyClassTimes();
                getClassSchedules();
                UpdateScheduleButtons();
            }
        }

        /// <summary>
        /// Loads locations and builds the DutySchedule list for the duty grid.
        /// </summary>
        private void LoadLocations()
        {
            // A null location list leaves the duty grid bound to its previous rows.
            List<Location>? loc = dataService.GetLocations();
            if (loc != null)
            {
                // One row per location, keyed by its id so each duty can be matched with one
                // lookup. Dictionary.Add throws on a repeated id.
                Dictionary<int, DutySchedule> dutySchedule = [];
                foreach (Location item in loc)
                {
                    dutySchedule.Add(item.Id, new DutySchedule { LocationId = item.Id, LocationName = item.Name });
                }

                // Duties whose location is not in the list are skipped.
                List<Duty>? duties = dataService.GetDuties();
                if (duties != null)
                {
                    foreach (Duty d in duties)
                    {
                        if (dutySchedule.ContainsKey(d.LocationId))
                        {
                            // Weekdays 1 to 5 fill Mo to Fr and any other weekday is ignored. A
                            // second duty for the same location and day overwrites the first.
                            if (d.Weekday == 1) dutySchedule[d.LocationId].Mo = d.Description;
                            else if (d.Weekday == 2) dutySchedule[d.LocationId].Tu = d.Description;
                            else if (d.Weekday == 3) dutySchedule[d.LocationId].We = d.Description;
                            else if (d.Weekday == 4) dutySchedule[d.LocationId].Th = d.Description;
                            else if (d.Weekday == 5) dutySchedule[d.LocationId].Fr = d.Description;
                        }
                    }
                }

                // Rows are sorted by location id, so their order does not depend on the
                // dictionary.
                bsDuties.DataSource = dutySchedule.Values.OrderBy(v => v.LocationId).ToList();
                colLocationId.Visible = false;
                // Fixed 50-pixel rows with auto sizing turned off replace the designer's all-cells
                // row sizing.
                dgvLocations.RowTemplate.Height = 50;
                dgvLocations.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            }
        }

        #endregion

        #region Schedule Matrix Methods

        /// <summary>
        /// Builds the weekly class times for the selected taught, based on classroom assigned days and classtimes.
        /// </summary>
        private void getWeeklyClassTimes()
        {
            // The array is replaced on every call, so every slot starts at the enum's default
            // value and earlier marks, including the unavailability written by LoadTeachers, are
            // gone.
            _weeklyClassTimes = new ScheduleGrid.SlotState[5, 16];
            if (_taught is null)
                return;
            // A lesson without a classroom leaves every slot at the default.
            Classroom? classroom = _taught.Classroom;
            if (classroom != null)
            {
                if (classroom.MoS != 0)
                {
                    // Marks the class's Monday range, one-based and inclusive: MoS 2 and MoE 5
                    // mark columns 1 to 4, and an end below the start marks nothing. Tuesday to
                    // Friday repeat the pattern in rows 1 to 4.
                    for (int cls = classroom.MoS; cls != 0 && cls <= classroom.MoE; cls++)
                    {
                        _weeklyClassTimes[0, cls - 1] = ScheduleGrid.SlotState.Available;
                    }
                }
                if (classroom.TuS != 0)
                {
                    for (int cls = classroom.TuS; cls != 0 && cls <= classroom.TuE; cls++)
                    {
                        _weeklyClassTimes[1, cls - 1] = ScheduleGrid.SlotState.Available;
                    }
                }
                if (classroom.WeS != 0)
                {
                    for (int cls = classroom.WeS; cls != 0 && cls <= classroom.WeE; cls++)
                    {
                        _weeklyClassTimes[2, cls - 1] = ScheduleGrid.SlotState.Available;
                    }
                }
                if (classroom.ThS != 0)
                {
                    for (int cls = classroom.ThS; cls != 0 && cls <= classroom.ThE; cls++)
                    {
                        _weeklyClassTimes[3, cls - 1] = ScheduleGrid.SlotState.Available;
                    }
                }
                if (classroom.FrS != 0)
                {
                    for (int cls = classroom.FrS; cls != 0 && cls <= classroom.FrE; cls++)
                    {
                        _weeklyClassTimes[4, cls - 1] = ScheduleGrid.SlotState.Available;
                    }
                }

                // override with classtimes if available
                List<Classtime>? classtimes = dataService.GetClasstimes();


                // When classtimes exist, the ranges above are discarded and rebuilt, so only real
                // classtimes inside each day's range become available.
                if (classtimes is not null && classtimes.Count() > 0)
                {
                    _weeklyClassTimes = new ScheduleGrid.SlotState[5, 16]; // clear
                    foreach (var classtime in classtimes)
                    {
                        // A classtime counts only if its id is in 1..16 and its timer is neither
                        // empty nor "00:00". A start or end of 0 switches the whole day off here.
                        // Example: with MoS 1, MoE 6 and classtimes 1 to 6 where classtime 4 is
                        // timed "00:00", Monday columns 0, 1, 2, 4 and 5 become available.
                        if (classtime.Id > 0 && classtime.Id <= 16 && !string.IsNullOrEmpty(classtime.Timer) && classtime.Timer != "00:00")
                        {
                            if (classroom.MoS != 0 && classroom.MoE != 0 && classtime.Id >= classroom.MoS && classtime.Id <= classroom.MoE)
                                _weeklyClassTimes[0, classtime.Id - 1] = ScheduleGrid.SlotState.Available;
                            if (classroom.TuS != 0 && classroom.TuE != 0 && classtime.Id >= classroom.TuS && classtime.Id <= classroom.TuE)
                                _weeklyClassTimes[1, classtime.Id - 1] = ScheduleGrid.SlotState.Available;
                            if (classroom.WeS != 0 && classroom.WeE != 0 && classtime.Id >= classroom.WeS && classtime.Id <= classroom.WeE)
                                _weeklyClassTimes[2, classtime.Id - 1] = ScheduleGrid.SlotState.Available;
                            if (classroom.ThS != 0 && classroom.ThE != 0 && classtime.Id >= classroom.ThS && classtime.Id <= classroom.ThE)
                                _weeklyClassTimes[3, classtime.Id - 1] = ScheduleGrid.SlotState.Available;
                            if (classroom.FrS != 0 && classroom.FrE != 0 && classtime.Id >= classroom.FrS && classtime.Id <= classroom.FrE)
                                _weeklyClassTimes[4, classtime.Id - 1] = ScheduleGrid.SlotState.Available;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the weekly teacher schedule grid for the selected taught entries, showing assignments.
        /// </summary>
        private void getClassSchedules()
        {
            // Needs a selected lesson, because the class whose bookings are overlaid comes from
            // it.
            if (_taught is null)
                return;

            List<Taught>? taughts = dataService.GetTaughtWithTeacherLessonAndClass(_taught.ClassroomId, false);
            if (taughts != null)
            {
                // Every stored schedule of that class's lessons, so the overlay covers the whole
                // class, whichever teacher holds each slot.
                List<Schedule> taughtSchedules = dataService.GetSchedulesWithTaught(taughts) ?? [];
                for (int i = 0; i < taughtSchedules.Count; i++)
                {
                    if (_taught.TeacherId.HasValue)
                    {
                        // A slot held by the same teacher as the selected lesson becomes
                        // AssignedToCurrent and its class name goes to SetButtonText; a slot held
                        // by any other teacher becomes AssignedToOther. This overlays the array
                        // built by getWeeklyClassTimes, so it has to run after that method.
                        if (_taught.TeacherId == taughtSchedules[i].Taught.TeacherId)
                        {
                            _weeklyClassTimes[taughtSchedules[i].WeekDay - 1, taughtSchedules[i].ClasstimeId - 1]
                                = ScheduleGrid.SlotState.AssignedToCurrent;
                            // One extra query per matching schedule, to read the class name.
                            Taught? taughtWithClass = dataService.GetTaughtWithClass(taughtSchedules[i].TaughtId);
                            if (taughtWithClass != null)
                            {
                                SG.SetButtonText(taughtSchedules[i].WeekDay - 1, taughtSchedules[i].ClasstimeId - 1, taughtWithClass.ClassName ?? "");
                            }
                        }
                        else
                        {
                            _weeklyClassTimes[taughtSchedules[i].WeekDay - 1, taughtSchedules[i].ClasstimeId - 1]
                                = ScheduleGrid.SlotState.AssignedToOther;
                        }
                    }
                    else
                    {
                        System.Diagnostics.Debugger.Break();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the schedule buttons based on the current schedule, selected teacher, and selected taught.
        /// </summary>
        private void UpdateScheduleButtons()
        {
            // Starts from an empty unavailability, so a teacher without an UnableDates string has
            // no blocked slots.
            TeacherUnavailability? teacherUnable = new();
            if (_teacher is not null)
            {
                if (!string.IsNullOrEmpty(_teacher.UnableDates))
                {
                    // Parsed against the array width of 16, not against the classtime count used
                    // elsewhere.
                    teacherUnable = UnableDatesParser.Parse(_teacher.UnableDates, _weeklyClassTimes.GetLength(1));
                }
            }
            // Visits all 5 x 16 positions, whatever the classtime count is.
            for (int r = 0; r < 5; r++)
            {
                for (int c = 0; c < 16; c++)
                {
                    // reset button
                    SG.SetButtonText(r, c, "");
                    // The teacher's own booking wins over the class state. Its class name goes to
                    // SetButtonText, and its state is current when it is the selected lesson,
                    // other for another lesson, and disabled when no lesson is selected.
                    var teacherTaught = _weeklyTeacherTimes[r, c];
                    if (teacherTaught != null)
                    {
                        // One query per booked cell; if no lesson comes back, an empty string is
                        // used.
                        var className = dataService.GetTaughtWithClass(teacherTaught.Id)?.Classroom.Name;
                        SG.SetButtonText(r, c, className ?? "");
                        if (_taught is not null)
                        {
                            if (teacherTaught.Id == _taught.Id)
                            {
                                SG.SetButtonState(r, c, ScheduleGrid.SlotState.AssignedToCurrent);
                            }
                            else
                            {
                                SG.SetButtonState(r, c, ScheduleGrid.SlotState.AssignedToOther);
                            }
                        }
                        else
                        {
                            SG.SetButtonState(r, c, ScheduleGrid.SlotState.Disabled);
                        }
                    }
                    else
                    {
                        // Free cells follow the class array. Disabled stays disabled, Available
                        // and UnableDate are decided again from the teacher's unavailability, and
                        // the two assigned states pass through, with AssignedToOther becoming
                        // AssignedToOtherTeacher.
                        if (_weeklyClassTimes[r, c] == ScheduleGrid.SlotState.Disabled)
                        {
                            SG.SetButtonState(r, c, ScheduleGrid.SlotState.Disabled);
                        }
                        else if (_weeklyClassTimes[r, c] == ScheduleGrid.SlotState.Available || _weeklyClassTimes[r, c] == ScheduleGrid.SlotState.UnableDate)
                        {
                            // A cell is unavailable when its one-based weekday is a key whose set
                            // is either null (the whole day) or holds its one-based classtime.
                            // Example: Days {2: null} blocks every free Tuesday cell, while Days
                            // {2: {3}} blocks only row 1, column 2.
                            if (teacherUnable.Days is not null &&
                                teacherUnable.Days.ContainsKey(r + 1) &&
                                ((teacherUnable.Days[r + 1] is null) || (teacherUnable.Days[r + 1].Contains(c + 1))))
                            {
                                // not available
                                SG.SetButtonState(r, c, ScheduleGrid.SlotState.UnableDate);
                            }
                            else
                            {
                                SG.SetButtonState(r, c, ScheduleGrid.SlotState.Available);
                            }
                        }
                        else if (_weeklyClassTimes[r, c] == ScheduleGrid.SlotState.AssignedToCurrent)
                        {
                            SG.SetButtonState(r, c, ScheduleGrid.SlotState.AssignedToCurrent);
                        }
                        else if (_weeklyClassTimes[r, c] == ScheduleGrid.SlotState.AssignedToOther)
                        {
                            SG.SetButtonState(r, c, ScheduleGrid.SlotState.AssignedToOtherTeacher);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attempts to assign or remove a slot using the clicked schedule cell.
        /// </summary>
        private void TryAssignSlot(Button? clickedButton, int row, int col)
        {
            // Returns when no lesson is selected, because every booking belongs to one lesson.
            if (_taught is null)
                return;
            try
            {
                // Perform the processing for button 'Click'
                if (clickedButton is not null)
                {
                    // Row is the weekday index and col is the classtime index, as ScheduleGrid
                    // reports them; Tag holds the button's text.
                    if (_weeklyClassTimes[row, col] == ScheduleGrid.SlotState.Available)
                    {
                        // Check if we already have enough entries
                        if (_teacherSchedules.Where(x => x.TaughtId == _taught.Id).Count() >= _taught.Subject.WeeklyHours)
                        {
                            // Reached when this lesson already has as many schedules as its
                            // subject's weekly hours; for example, WeeklyHours 3 with 3 existing
                            // schedules refuses a fourth.
                            MessageBox.Show("Total hours have already been assigned.",
                                "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        // The check below matches on teacher name, weekday and classtime. If the
                        // teacher is already booked in this slot for any lesson, the click does
                        // nothing and no message is shown.
                        var newSchedule = new Schedule(_taught.Id, row + 1, col + 1)
                        {
                            Taught = _taught
                        };
                        // check that no other entry with same teacher exists for this time slot
                        if (!_teacherSchedules.Any(x =>
                            x.Taught.TeacherName == newSchedule.Taught.TeacherName &&
                            x.WeekDay == newSchedule.WeekDay &&
                            x.ClasstimeId == newSchedule.ClasstimeId))
                        {
                            // The in-memory entry carries the Taught reference, because later
                            // checks read teacher data from it. The row written to the database
                            // holds only the ids, and is written first, so a failed write leaves
                            // the view as it was.
                            dataService.InsertSchedule(new Schedule(_taught.Id, row + 1, col + 1));
                            _teacherSchedules.Add(newSchedule);
                            _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.AssignedToCurrent;
                            _weeklyTeacherTimes[row, col] = _taught;
                            SG.SetButtonState(clickedButton, ScheduleGrid.SlotState.AssignedToCurrent);
                            SG.SetButtonText(clickedButton, _taught.ClassName ?? "");
                            // The counters change by one per click without reading the database
                            // again; LoadSchedule recomputes them on the next reload.
                            _assignedHours++;
                            _remainHours--;
                        }
                    }
                    else if (_weeklyClassTimes[row, col] == ScheduleGrid.SlotState.AssignedToCurrent)
                    {
                        // remove from our schedule
                        var newSchedule = new Schedule(_taught.Id, row + 1, col + 1)
                        {
                            Taught = _taught
                        };
                        // The entry to remove is matched on teacher id, weekday and classtime, not
                        // on lesson id, so any lesson of this teacher booked in the slot matches,
                        // and that entry's own TaughtId is used for the delete.
                        var foundItem = _teacherSchedules.FirstOrDefault(x =>
                            x.Taught.Teacher?.Id == newSchedule.Taught.Teacher?.Id &&
                            x.WeekDay == newSchedule.WeekDay &&
                            x.ClasstimeId == newSchedule.ClasstimeId);
                        if (foundItem != null)
                        {
                            // The row is deleted first, by the found entry's lesson id, weekday
                            // and classtime, the same key the insert used.
                            dataService.DeleteItem(new Schedule(foundItem.TaughtId, row + 1, col + 1));
                            _teacherSchedules.Remove(foundItem);
                            _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.Available;
                            _weeklyTeacherTimes[row, col] = null;
                            SG.SetButtonState(clickedButton, ScheduleGrid.SlotState.Available);
                            SG.SetButtonText(clickedButton, "");
                            _assignedHours--;
                            _remainHours++;
                        }
                    }
                    // Runs for every clicked cell, including unable, disabled or other-teacher
                    // cells where nothing changed, so the boxes are simply rewritten.
                    txtAssignedHours.Text = $"{_assignedHours}";
                    txtRemainHours.Text = $"{_remainHours}";
                    UpdateRemainingHours();
                }
                else
                {
                    // A null button only writes a diagnostic line to the console.
                    Console.WriteLine($"Clicked Button - Tag = {clickedButton?.Tag}");
                }
            }
            catch (Exception e)
            {
                // An exception from InsertSchedule or DeleteItem ends the click here, before the
                // in-memory lists change.
                MessageBox.Show("Error saving schedule: " + e.Message);
            }
        }

        /// <summary>
        /// Toggles the unavailable slot for the teacher on the Available slots in the schedule grid.
        /// </summary>
        private void ToggleUnavailableSlot(Button? clickedButton, int row, int col)
        {
            // Needs both selections: the teacher whose string is edited, and the lesson whose
            // teacher id is used for the booking check.
            if (_teacher is null || _taught is null)
                return;
            // Only free or unable cells can toggle; booked and disabled cells are ignored.
            if (_weeklyClassTimes[row, col] == ScheduleGrid.SlotState.Available ||
                _weeklyClassTimes[row, col] == ScheduleGrid.SlotState.UnableDate)
            {
                // The stored string is kept so the catch block can restore it.
                var unableDates = _teacher.UnableDates;
                try
                {
                    var weekday = row + 1;
                    var ctid = col + 1;
                    // A slot this teacher already teaches cannot be marked unavailable, and the
                    // message names the class that holds it.
                    var foundItem = _teacherSchedules.FirstOrDefault(x =>
                                x.Taught.TeacherId == _taught.TeacherId &&
                                x.WeekDay == weekday &&
                                x.ClasstimeId == ctid);
                    if (foundItem != null)
                    {
                        MessageBox.Show("This teacher already has been assigned to class " + foundItem.Taught.ClassName + " for this slot.");
                        return;
                    }

                    var classTimeCount = dataService.GetClasstimesCount();
                    // Parsed with the real classtime count, so a whole-day entry expands to
                    // exactly that many classtimes below.
                    var teacherUnable = UnableDatesParser.Parse(_teacher.UnableDates, classTimeCount);
                    // Add unavailable to unabledates string
                    if (teacherUnable.Days.ContainsKey(weekday))
                    {
                        if (teacherUnable.Days[weekday] is null)
                        {
                            // make slots unavailable
                            teacherUnable.Days[weekday] = [];
                            // Turns a whole-day block into an explicit set that frees only the
                            // clicked slot. Example: with 8 classtimes and a click on Tuesday
                            // classtime 3, the set becomes {1, 2, 4, 5, 6, 7, 8}.
                            foreach (var item in Enumerable.Range(1, classTimeCount).Except([ctid]).ToList())
                            {
                                teacherUnable.Days[weekday].Add(item);
                                // Closed slots and slots taken by others keep their state.
                                if (_weeklyClassTimes[row, item - 1] == ScheduleGrid.SlotState.Available)
                                    _weeklyClassTimes[row, item - 1] = ScheduleGrid.SlotState.UnableDate;
                            }
                            // mark the current slot as available
                            _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.Available;
                        }
                        else
                        {
                            // Clicking a classtime already in the set frees it; clicking one not
                            // in the set adds it.
                            if (teacherUnable.Days[weekday].Contains(ctid))
                            {
                                // slot already unavailable, remove it; a day left without
                                // slots is dropped, since an empty set stands for the whole day
                                teacherUnable.Days[weekday].Remove(ctid);
                                if (teacherUnable.Days[weekday].Count == 0)
                                    teacherUnable.Days.Remove(weekday);
                                _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.Available;
                            }
                            else
                            {
                                // add unable date
                                teacherUnable.Days[weekday].Add(ctid);
                                _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.UnableDate;
                            }
                        }
                    }
                    else
                    {
                        // initiate slot unavailable
                        teacherUnable.Days.Add(weekday, [ctid]);
                        // A day with no entry starts with just the clicked classtime, so Wednesday
                        // classtime 5 gives Days {3: {5}}.
                        _weeklyClassTimes[row, col] = ScheduleGrid.SlotState.UnableDate;
                    }
                    // The serialized string is stored on the teacher and saved, and
                    // UpdateScheduleButtons then recomputes every cell from the new string.
                    _teacher.UnableDates = UnableDatesParser.Serialize(teacherUnable);
                    dataService.UpdateItem(_teacher);
                    UpdateScheduleButtons();
                }
                catch (Exception e)
                {
                    // The toggle was not saved, so the teacher keeps the stored slots.
                    _teacher.UnableDates = unableDates;
                    MessageBox.Show("Error saving unavailable slots: " + e.Message);
                }
            }
        }
        #endregion

        #region Clicked buttons

        /// <summary>
        /// Handles the print button click, exporting the current schedule and duties to a PDF file.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Hauptmenü: Plan in PDF speichern (nutzung einer Physikalischen PDF Drucker ausgeschlossen)
            // Check license status
            if (!IsLicenseActive)
            {
                // Without an active license the export stops before any dialog opens.
                MessageBox.Show(
                    "PDF printing is a premium feature. Please activate your license to use this feature.",
                    "Premium Feature",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // Holds the path of the last file written; after success, Explorer is opened on it.
            string? saveFilePath = null;

            using var folderBrowserDialog = new FolderBrowserDialog
            {
                Description = "Select a folder to save the PDF file",
                ShowNewFolderButton = true
            };

            // Optional: Set initial directory if one was previously used
            string? lastUsedFolder = Settings.Default.PdfSaveFolder;
            // Opens in the last folder used if it still exists, and otherwise in the application's
            // startup folder.
            folderBrowserDialog.SelectedPath = string.IsNullOrEmpty(lastUsedFolder) || !Directory.Exists(lastUsedFolder)
                ? Application.StartupPath
                : lastUsedFolder;

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder is saved to settings before any file is written, so it is
                // remembered even if the export fails.
                Settings.Default.PdfSaveFolder = folderBrowserDialog.SelectedPath;
                Settings.Default.Save();

                // Get current local date
                var now = DateTime.Now;
                // File names use month, day and year, in that order and without zero padding.
                string fileName = $"WeeklySchedule[Teacher]_{now.Month}.{now.Day}.{now.Year}.pdf";
                saveFilePath = Path.Combine(folderBrowserDialog.SelectedPath, fileName);

                PDFPrinter printer = new(logger);

                try
                {
                    // The three files are written in order: teachers, then classes, then duties.
                    // Each step runs only if the one before it returned true, and the success
                    // message needs all three; a false result from any step ends the export
                    // without a message.
                    if (printer.printTeacherPDF(dataService, saveFilePath))
                    {
                        fileName = $"WeeklySchedule[Classes]_{now.Month}.{now.Day}.{now.Year}.pdf";
                        saveFilePath = Path.Combine(folderBrowserDialog.SelectedPath, fileName);
                        if (printer.printClassPDF(dataService, saveFilePath))
                        {
                            fileName = $"WeeklySchedule[Duties]_{now.Month}.{now.Day}.{now.Year}.pdf";
                            saveFilePath = Path.Combine(folderBrowserDialog.SelectedPath, fileName);
                            // This printer method takes the path first and the data service
                            // second, unlike the two calls before it.
                            if (printer.printDutiesPDF(saveFilePath, dataService))
                            {
                                MessageBox.Show("PDF files have been created successfully!", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // Explorer is opened with the duties file, the last one written.
                                printer.OpenOrActivateExplorer(saveFilePath);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and then rethrown, so it leaves this click handler.
                    logger.LogError(ex, "PDFPrinter error");
                    throw;
                }
            }
        }

        /// <summary>
        /// Handles the deallocate button click, clearing all schedules for all teachers.
        /// </summary>
        private void btnDeallocate_Click(object sender, EventArgs e)
        {
            // Hauptmenü: Plan aufheben
            var result = MessageBox.Show(
                "This will clear ALL schedules for ALL teachers. Are you sure you want to continue?",
                "Clear All Schedules",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            // Only an explicit Yes deletes; No keeps every schedule.
            if (result == DialogResult.Yes)
            {
                // Removes the stored schedules of all teachers, then rebuilds the selected
                // teacher's view from the now empty table. The total hours are kept, so the
                // remaining hours go back to the total.
                dataService.DeleteScheduleItems();
                LoadSchedule();
                getWeeklyClassTimes();
                getClassSchedules();
                UpdateScheduleButtons();
            }
        }

        /// <summary>
        /// Handles the auto-allocate button click, triggering automatic schedule allocation.
        /// </summary>
        private async void btnDelivery_Click(object sender, EventArgs e)
        {
            // AutoAllocateSchedules wraps its body in its own try/catch, so exceptions raised
            // there are handled there and do not reach this async void handler.
            await AutoAllocateSchedules();
        }

        /// <summary>
        /// Handles the standard schedule button click, triggering strict placement allocation.
        /// </summary>
        private async void btnStandardSchedule_Click(object sender, EventArgs e)
        {
            // Same pattern as the other run button, for the standard run.
            await AutoAllocateStandard();
        }

        /// <summary>
        /// Initializes the progress bar for scheduling operations.
        /// </summary>
        private void InitializeProgressBar()
        {
            // Docked at the bottom of the form and hidden until a run starts.
            progressBarScheduling.Dock = DockStyle.Bottom;
            progressBarScheduling.Height = 23;
            progressBarScheduling.Visible = false;
            // Added after InitializeComponent, outside the designer's layout panels.
            Controls.Add(progressBarScheduling);
        }

        /// <summary>
        /// Resets the scheduling UI to its default state.
        /// </summary>
        private void ResetSchedulingUI()
        {
            // Undoes what a run changes before it awaits: hides the progress bar, enables both run
            // buttons, restores the designer's title and clears the wait cursor.
            progressBarScheduling.Visible = false;
            btnDelivery.Enabled = true;
            btnStandardSchedule.Enabled = true;
            Text = "LESSON SCHEDULE ACCORDING TO TEACHERS";
            UseWaitCursor = false;
        }

        /// <summary>
        /// Performs automatic schedule allocation by calling scheduler, updating progress bar, and writing back the results.
        /// </summary>
        private async Task AutoAllocateSchedules()
        {
            // Everything, including the await, is inside this try, so any exception resets the
            // form and is shown with its stack trace and the decoded Data entries.
            try
            {
                var result = MessageBox.Show(
                    "This will automatically allocate all courses to teachers. Continue?",
                    "Auto Allocate",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Returning here needs no reset, because nothing on the form has changed yet.
                if (result != DialogResult.Yes)
                    return;

                var splitResult = MessageBox.Show(
                    "Allow lesson splitting?\n\nYes = split across days per placement form.\nNo = schedule each lesson as one block on a single day.",
                    "Lesson Splitting",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // Yes lets the scheduler split a lesson's hours across days and No asks for one
                // block per lesson; with No, the failure message also adds the splitting hint.
                bool allowLessonSplitting = splitResult == DialogResult.Yes;

                // Initialize progress bar
                progressBarScheduling.Value = 0;
                // From here on every early return calls ResetSchedulingUI, because the buttons are
                // disabled and the wait cursor is on.
                progressBarScheduling.Visible = true;
                UseWaitCursor = true;
                btnDelivery.Enabled = false;
                btnStandardSchedule.Enabled = false;

                // IProgress<T> automatically marshals callbacks back to the UI thread
                _ = new Progress<(int percentComplete, string status)>(e =>
                    {
                        var (percentComplete, status) = e;
                        progressBarScheduling.Value = percentComplete;

                        // Optional: update status label if you have one
                        if (!string.IsNullOrEmpty(status))
                        {
                            this.Text = "Course Schedule - " + status;
                        }
                    });

                // Get data
                List<Teacher> teachers = dataService.GetTeachers() ?? [];
                // Every list is read fresh from the database, independent of the form's selection,
                // and a null list becomes empty.
                List<Classtime> classtimes = dataService.GetClasstimes() ?? [];
                List<Classroom> classrooms = dataService.GetClassrooms() ?? [];
                List<Subject> lessons = dataService.GetLessons() ?? [];
                List<Taught> taughts = dataService.GetTaughtsWithTeachersClassesLessons() ?? [];
                List<Schedule> schedules = dataService.GetSchedules() ?? [];

                // The run stops on missing teachers, classes or lessons before the scheduler is
                // called.
                if (teachers.Count == 0)
                {
                    MessageBox.Show("Cannot continue because no teachers are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ResetSchedulingUI();
                    return;
                }
                if (classrooms.Count == 0)
                {
                    MessageBox.Show("Cannot continue because no classes are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ResetSchedulingUI();
                    return;
                }
                if (lessons.Count == 0)
                {
                    MessageBox.Show("Cannot continue because no lessons are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ResetSchedulingUI();
                    return;
                }
                // check for missing teacher for any lesson
                if (taughts.Any(tt => tt.Teacher is null || tt.Teacher.Id == 0))
                {
                    // Only the first lesson without a teacher is reported, and a teacher id of 0
                    // counts as missing. After this check every lesson has a first teacher for the
                    // Teacher! accesses in the conversion below.
                    var taught = taughts.First(tt => tt.Teacher is null || tt.Teacher.Id == 0);
                    MessageBox.Show($"Class '{taught.ClassName}' does not have any teacher assigned for the subject '{taught.SubjectName}'.");
                    ResetSchedulingUI();
                    return;
                }

                // check economic feasibility
                var maxSessionsPerWeek = 5;
                // Checks each teacher's capacity: 5 days times the classtime count, minus the
                // teacher's unavailable slots. Example: 8 classtimes and 6 unavailable slots give
                // 40 - 6 = 34, so lessons totalling 36 hours trigger the question.
                var availableHours = classtimes.Count;
                foreach (var teacher in teachers)
                {
                    // Only lessons where this teacher is the first teacher count toward the hours
                    // needed.
                    var teacherTotalHours = taughts.Where(t => t.Teacher?.Id == teacher.Id).Sum(t => t.Subject.WeeklyHours);
                    var teacherTotalUnavailable = UnableDatesParser.Count(teacher.UnableDates, availableHours);
                    var teacherHours = (maxSessionsPerWeek * availableHours) - teacherTotalUnavailable;
                    if (teacherHours < teacherTotalHours)
                    {
                        var continueResult = MessageBox.Show(teacher.Name + ": needs " + teacherTotalHours + " weekly hours, but has " + teacherHours + ". Do you want to continue?",
                            "WelriFen", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        // Yes moves on to the next teacher, so several questions can appear in one
                        // run; No ends the run.
                        if (continueResult == DialogResult.No)
                        {
                            ResetSchedulingUI();
                            return;
                        }
                    }
                }


                // transistion of data to scheduler
                List<Common.Classroom> classRooms = classrooms.Select(c => new Common.Classroom
                {
                    id = c.Id,
                    Mo_S = c.MoS,
                    Mo_E = c.MoE,
                    Tu_S = c.TuS,
                    Tu_E = c.TuE,
                    We_S = c.WeS,
                    We_E = c.WeE,
                    Th_S = c.ThS,
                    Th_E = c.ThE,
                    Fr_S = c.FrS,
                    Fr_E = c.FrE
                }).ToList();

                // Every teacher id is passed, including teachers who have no lessons.
                List<int> allTeacherIds = teachers.Select(t => t.Id).ToList();

                // A lesson with a second teacher uses the constructor that takes both teachers and
                // their unavailability strings; otherwise only the first teacher is passed. Unlike
                // PrepareSchedulerData, this conversion does not set the subject and classroom
                // names.
                Func<Taught, CommonTaught> selector = (taught => taught.Teacher2 is null ?
                    new CommonTaught(
                        taught.Id,
                        taught.ClassroomId,
                        new Common.Subject(taught.SubjectId, taught.Subject.WeeklyHours, taught.Subject.PlacementForm),
                        new CommonTeacher { id = taught.Teacher!.Id, unable_dates = taught.Teacher!.UnableDates }
                        )
                    : new CommonTaught(
                        taught.Id,
                        taught.ClassroomId,
                        new Common.Subject(taught.SubjectId, taught.Subject.WeeklyHours, taught.Subject.PlacementForm),
                        new CommonTeacher { id = taught.Teacher!.Id, unable_dates = taught.Teacher!.UnableDates },
                        new CommonTeacher { id = taught.Teacher2!.Id, unable_dates = taught.Teacher2!.UnableDates }
                        ));

                List<CommonTaught> allTaughts = [.. taughts.Select(selector)];
                // Existing schedules are passed along with their ids, so the scheduler receives
                // the current bookings.
                List<CommonSchedule> allSchedules = [.. schedules.Select(s => new CommonSchedule
                {
                    id = s.Id,
                    taught_id = s.TaughtId,
                    week_day = s.WeekDay,
                    classtime_id = s.ClasstimeId
                })];

                try
                {
                    // After the classtime count come the values 1 and 5, the same as in the
                    // standard run, followed by the splitting flag.
                    var scheduleResult = await this.scheduler.Schedule(
                        classRooms,
                        allTeacherIds,
                        allTaughts,
                        allSchedules,
                        classtimes.Count,
                        1,
                        5,
                        allowLessonSplitting);
                    // Continues on the UI thread after the await, so the handler can change
                    // controls and reload the grids.
                    OnRunWorkerCompleted(scheduleResult, allowLessonSplitting);
                }
                finally
                {
                    // The finally restores the cursor even when the scheduler throws; the outer
                    // catch then resets the rest of the form.
                    UseWaitCursor = false;
                }
            }
            catch (Exception ex)
            {
                // ex.Data may carry keys such as teacher_id, which DecipherErrorData turns into
                // names.
                ResetSchedulingUI();
                var errorData = DecipherErrorData(ex.Data);
                MessageBox.Show($"Error during auto-allocation: {ex.Message}{Environment.NewLine}{Environment.NewLine}{ex.StackTrace}{Environment.NewLine}{errorData}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deciphers error context data (keys like teacher_id, subject_id) into human-readable messages.
        /// </summary>
        /// <param name="errors">The error data dictionary.</param>
        /// <returns>A string containing decipherd error context.</returns>
        private string DecipherErrorData(IDictionary errors)
        {
            // Empty input yields an empty string.
            string errorContext = "";
            if (errors.Count > 0)
            {
                // Each recognised key overwrites the text, so only the last recognised entry in
                // enumeration order is returned. Keys are cast to string, and a value is used only
                // when it is a boxed int.
                foreach (System.Collections.DictionaryEntry err in errors)
                {
                    if ((string)err.Key == "teacher_id")
                    {
                        if (err.Value is int id)
                        {
                            Teacher? modelEntry = dataService.GetTeacher(id);
                            // An id with no matching record is skipped, and any text from earlier
                            // entries is kept.
                            if (modelEntry is null)
                                continue;
                            errorContext = $"Teacher: {modelEntry.Name} (id: {modelEntry.Id})";
                        }
                    }

                    if ((string)err.Key == "subject_id")
                    {
                        if (err.Value is int id)
                        {
                            Subject? modelEntry = dataService.GetSubject(id);
                            if (modelEntry is null)
                                continue;
                            errorContext = $"Subject: {modelEntry.Name} (id: {modelEntry.Id})";
                        }
                    }

                    if ((string)err.Key == "classroom_id")
                    {
                        if (err.Value is int id)
                        {
                            Classroom? modelEntry = dataService.GetClassroom(id);
                            if (modelEntry is null)
                                continue;
                            errorContext = $"Classroom: {modelEntry.Name} (id: {modelEntry.Id})";
                        }
                    }

                    if ((string)err.Key == "taught_id")
                    {
                        if (err.Value is int id)
                        {
                            // For a lesson id the text spans four lines (id, classroom, subject
                            // and teacher), with "N/A" and id 0 when the lesson has no teacher.
                            Taught? modelEntry = dataService.GetTaught(id);
                            if (modelEntry is not null)
                            {
                                errorContext =
                                    $"Taught ID: {modelEntry.Id}{Environment.NewLine}" +
                                    $"Taught Classroom: {modelEntry.Classroom.Name} (id: {modelEntry.Classroom.Id}){Environment.NewLine}" +
                                    $"Taught Subject: {modelEntry.Subject.Name} (id: {modelEntry.Subject.Id}){Environment.NewLine}" +
                                    $"Taught Teacher: {modelEntry.Teacher?.Name ?? "N/A"} (id: {modelEntry.Teacher?.Id ?? 0})";
                            }
                        }
                    }
                }
            }
            return errorContext;
        }

        /// <summary>
        /// Processes the result of the scheduling operation and updates the database.
        /// </summary>
        /// <param name="result">The schedule response from the scheduler.</param>
        private void OnRunWorkerCompleted(ScheduleResponse result, bool allowLessonSplitting = true)
        {
            // Restores the run controls first, whatever the status. The title becomes "Course
            // Schedule", not the designer's title; the caller's finally clears the wait cursor.
            progressBarScheduling.Visible = false;
            btnDelivery.Enabled = true;
            btnStandardSchedule.Enabled = true;
            Text = "Course Schedule";

            // process results
            if (result.status == SolverStatus.Optimal || result.status == SolverStatus.Feasible)
            {
                // An Optimal or Feasible status with no schedules leaves the database untouched
                // and only reports the status and message.
                if (result.schedules is not null && result.schedules.Count > 0)
                {
                    // Only an OPTIMAL or FEASIBLE result with schedules replaces the old
                    // schedules. The view is then reloaded from the database.
                    dataService.DeleteScheduleItems();
                    dataService.InsertSchedules(result.schedules.Select(s =>
                        new Schedule(s.taught_id, s.week_day, s.classtime_id)));
                    
                    // refresh
                    LoadSchedule();
                    // Rebuilds the selected teacher's view from the new rows, in the same order as
                    // LoadData.
                    getWeeklyClassTimes();
                    getClassSchedules();
                    UpdateScheduleButtons();
                    MessageBox.Show(
                        $"Auto-allocation complete. {result.schedules.Count} new schedules created.",
                        "Auto Allocate",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(
                        $"Allocation complete with the status '{result.status}' but no schedules were returned.{Environment.NewLine}{Environment.NewLine}" +
                        $"Error message: {result.msg}",
                        
                        "Auto Allocate",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                // This return keeps a success from falling through to the failure message below.
                return;
            }

            var errorData = "";
            // On failure, the ids in model_ids are turned into names the same way as exception
            // data.
            if (result.model_ids != null)
            {
                errorData = DecipherErrorData(result.model_ids);
            }
            // The splitting hint is added only when the run was started with splitting disabled.
            var splitNote = allowLessonSplitting ? "" : $"{Environment.NewLine}{Environment.NewLine}Could not create schedule without splitting lessons. Try again with lesson splitting enabled.";
            MessageBox.Show(
                $"Scheduling did not succeed. Make sure you have enough weekly timeslots available to adjust all taughts.{Environment.NewLine}{Environment.NewLine}" +
                $"Status: {result.status}{Environment.NewLine}{Environment.NewLine}" +
                $"Error message: {result.msg}{Environment.NewLine}" +
                $"Error Data: {errorData}{splitNote}",
                
                "Auto Allocate",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Prepares all data needed for the scheduler from the database.
        /// </summary>
        /// <returns>SchedulerInputData containing all data, or null if data cannot be prepared.</returns>
        private SchedulerInputData? PrepareSchedulerData()
        {
            // Reads the same six lists as AutoAllocateSchedules and applies the same checks, but
            // returns null where that method resets the form; the caller then does the reset.
            List<Teacher> teachers = dataService.GetTeachers() ?? [];
            List<Classtime> classtimes = dataService.GetClasstimes() ?? [];
            List<Classroom> classrooms = dataService.GetClassrooms() ?? [];
            List<Subject> lessons = dataService.GetLessons() ?? [];
            List<Taught> taughts = dataService.GetTaughtsWithTeachersClassesLessons() ?? [];
            List<Schedule> schedules = dataService.GetSchedules() ?? [];

            if (teachers.Count == 0)
            {
                MessageBox.Show("Cannot continue because no teachers are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            if (classrooms.Count == 0)
            {
                MessageBox.Show("Cannot continue because no classes are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            if (lessons.Count == 0)
            {
                MessageBox.Show("Cannot continue because no lessons are defined.", "WelriFen", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            if (taughts.Any(tt => tt.Teacher is null || tt.Teacher.Id == 0))
            {
                var taught = taughts.First(tt => tt.Teacher is null || tt.Teacher.Id == 0);
                MessageBox.Show($"Class '{taught.ClassName}' does not have any teacher assigned for the subject '{taught.SubjectName}'.");
                return null;
            }

            // economic feasibility check
            var maxSessionsPerWeek = 5;
            var availableHours = classtimes.Count;
            foreach (var teacher in teachers)
            {
                var teacherTotalHours = taughts.Where(t => t.Teacher?.Id == teacher.Id).Sum(t => t.Subject.WeeklyHours);
                var teacherTotalUnavailable = UnableDatesParser.Count(teacher.UnableDates, availableHours);
                // Same capacity rule: 5 times the classtime count minus unavailable slots,
                // compared with the summed subject weekly hours.
                var teacherHours = (maxSessionsPerWeek * availableHours) - teacherTotalUnavailable;
                if (teacherHours < teacherTotalHours)
                {
                    var continueResult = MessageBox.Show(teacher.Name + ": needs " + teacherTotalHours + " weekly hours, but has " + teacherHours + ". Do you want to continue?",
                        "WelriFen", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (continueResult == DialogResult.No)
                    {
                        // Only No aborts; each teacher who is short of hours gets a separate
                        // question.
                        return null;
                    }
                }
            }

            // transform data to common types
            List<Common.Classroom> classRooms = classrooms.Select(c => new Common.Classroom
            {
                id = c.Id,
                Mo_S = c.MoS,
                Mo_E = c.MoE,
                Tu_S = c.TuS,
                Tu_E = c.TuE,
                We_S = c.WeS,
                We_E = c.WeE,
                Th_S = c.ThS,
                Th_E = c.ThE,
                Fr_S = c.FrS,
                Fr_E = c.FrE
            }).ToList();

            List<int> allTeacherIds = teachers.Select(t => t.Id).ToList();

            Func<Taught, CommonTaught> selector = (taught => taught.Teacher2 is null ?
                new CommonTaught(
                    taught.Id,
                    taught.ClassroomId,
                    new Common.Subject(taught.SubjectId, taught.Subject.WeeklyHours, taught.Subject.PlacementForm),
                    new CommonTeacher { id = taught.Teacher!.Id, unable_dates = taught.Teacher!.UnableDates }
                    )
                {
                    // Unlike the conversion in AutoAllocateSchedules, each lesson here also
                    // carries its subject name and class name.
                    subject_name = taught.SubjectName,
                    classroom_name = taught.ClassName
                }
                : new CommonTaught(
                    taught.Id,
                    taught.ClassroomId,
                    new Common.Subject(taught.SubjectId, taught.Subject.WeeklyHours, taught.Subject.PlacementForm),
                    new CommonTeacher { id = taught.Teacher!.Id, unable_dates = taught.Teacher!.UnableDates },
                    new CommonTeacher { id = taught.Teacher2!.Id, unable_dates = taught.Teacher2!.UnableDates }
                    )
                {
                    subject_name = taught.SubjectName,
                    classroom_name = taught.ClassName
                });

            List<CommonTaught> allTaughts = [.. taughts.Select(selector)];
            List<CommonSchedule> allSchedules = [.. schedules.Select(s => new CommonSchedule
            {
                id = s.Id,
                taught_id = s.TaughtId,
                week_day = s.WeekDay,
                classtime_id = s.ClasstimeId
            })];

            // The count passed on is the number of classtime rows, not the highest classtime id.
            return new SchedulerInputData(classRooms, allTeacherIds, allTaughts, allSchedules, classtimes.Count);
        }

        /// <summary>
        /// Performs standard schedule allocation with strict placement form rules by calling ScheduleStandard.
        /// Untracks lessons that cannot be placed according to their placement form.
        /// </summary>
        private async Task AutoAllocateStandard()
        {
            // Same structure as AutoAllocateSchedules: one try around everything, a confirmation,
            // disabled buttons during the await, and a reset on any failure.
            try
            {
                var result = MessageBox.Show(
                    "This will run Standard scheduling with strict placement form rules.\n\n" +
                    "Lessons that cannot be placed according to their placement form will be skipped and reported.\n\n" +
                    "Continue?",
                    "Standard Schedule",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);

                // There is no splitting question here; the standard call takes no splitting flag.
                if (result != DialogResult.Yes)
                    return;

                // Initialize progress bar
                progressBarScheduling.Value = 0;
                progressBarScheduling.Visible = true;
                UseWaitCursor = true;
                btnDelivery.Enabled = false;
                btnStandardSchedule.Enabled = false;

                // prepare data (shared helper)
                var schedulerInput = PrepareSchedulerData();
                // Null means a check failed or the user declined, and PrepareSchedulerData has
                // already shown the message.
                if (schedulerInput is null)
                {
                    ResetSchedulingUI();
                    return;
                }

                try
                {
                    // Passes the same 1 and 5 as the other run, after the classtime count.
                    var scheduleResult = await this.scheduler.ScheduleStandard(
                        schedulerInput.Classrooms,
                        schedulerInput.TeacherIds,
                        schedulerInput.Taughts,
                        schedulerInput.Schedules,
                        schedulerInput.ClasstimesCount,
                        1,
                        5);
                    OnStandardRunCompleted(scheduleResult);
                }
                finally
                {
                    // The finally restores the cursor even when the call throws.
                    UseWaitCursor = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from PrepareSchedulerData, restores the run controls
                // before the error is shown.
                ResetSchedulingUI();
                var errorData = DecipherErrorData(ex.Data);
                MessageBox.Show($"Error during standard scheduling: {ex.Message}{Environment.NewLine}{Environment.NewLine}{ex.StackTrace}{Environment.NewLine}{errorData}",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Processes the result of the standard scheduling operation and updates the database.
        /// Handles untracked taughts that could not be placed.
        /// </summary>
        /// <param name="result">The schedule response from the standard scheduler.</param>
        private void OnStandardRunCompleted(ScheduleResponse result)
        {
            // Same control reset as in OnRunWorkerCompleted.
            progressBarScheduling.Visible = false;
            btnDelivery.Enabled = true;
            btnStandardSchedule.Enabled = true;
            Text = "Course Schedule";

            if (result.status == SolverStatus.Optimal || result.status == SolverStatus.Feasible)
            {
                // Stored schedules are replaced only when schedules came back; otherwise the
                // database and the view stay as they were, but the summary below is still shown.
                if (result.schedules is not null && result.schedules.Count > 0)
                {
                    // As in OnRunWorkerCompleted, stored schedules are replaced only by a result
                    // with schedules.
                    dataService.DeleteScheduleItems();
                    dataService.InsertSchedules(result.schedules.Select(s =>
                        new Schedule(s.taught_id, s.week_day, s.classtime_id)));

                    LoadSchedule();
                    getWeeklyClassTimes();
                    getClassSchedules();
                    UpdateScheduleButtons();
                }

                // A null schedule list is reported as 0 schedules.
                var message = $"Standard scheduling complete. {result.schedules?.Count ?? 0} schedules created.";

                // Unplaced lessons turn the summary into a warning that lists each one with its
                // subject, class and placement form, showing "none" when the form is null.
                if (result.unplaced_taughts is not null && result.unplaced_taughts.Count > 0)
                {
                    message += $"{Environment.NewLine}{Environment.NewLine}" +
                               $"The following {result.unplaced_taughts.Count} lesson(s) could not be placed with strict placement form:" +
                               Environment.NewLine;
                    foreach (var unplaced in result.unplaced_taughts)
                    {
                        message += $"{Environment.NewLine}  - {unplaced.subject_name} for class {unplaced.classroom_name} " +
                                   $"(placement form: {unplaced.placement_form ?? "none"})";
                    }
                    MessageBox.Show(
                        message,
                        "Standard Schedule - Partial",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(
                        message,
                        "Standard Schedule",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                // This return keeps a success from falling through to the failure message.
                return;
            }

            var errorData = "";
            // On failure the ids are decoded as in OnRunWorkerCompleted; this message has no
            // splitting hint.
            if (result.model_ids != null)
            {
                errorData = DecipherErrorData(result.model_ids);
            }
            MessageBox.Show(
                $"Standard scheduling did not succeed.{Environment.NewLine}{Environment.NewLine}" +
                $"Status: {result.status}{Environment.NewLine}{Environment.NewLine}" +
                $"Error message: {result.msg}{Environment.NewLine}" +
                $"Error Data: {errorData}",
                "Standard Schedule",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
        /// <summary>
        /// Handles the class view button click, showing a dialog of the class schedule.
        /// </summary>
        private void btnClassView_Click(object sender, EventArgs e)
        {
            // Hauptmenü: Zeitplan für Klassen
            using var dlg = new ClassViewForm(dataService);

            // The dialog receives this form's license flag before it is shown.
            dlg.IsLicenseActive = IsLicenseActive;

            // Shown modally with this form as owner; the using declaration disposes it after it
            // closes.
            dlg.ShowDialog(this);
        }

        /// <summary>
        /// Handles the exit button click, returning to the main form.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Hauptmenü: Zurück
            Close();
        }

        /// <summary>
        /// Handles a click on a schedule grid cell, assigning the slot or toggling its unavailability.
        /// </summary>
        private void SG_ScheduleCellClicked(Button btn, int row, int col, bool alt)
        {
            // Calls with a null button are ignored. The alt flag chooses the action: toggling the
            // teacher's unavailability, or else booking or releasing the slot.
            if (btn != null)
            {
                if (alt)
                {
                    ToggleUnavailableSlot(btn, row, col);
                }
                else
                {
                    TryAssignSlot(btn, row, col);
                }
            }
        }

        /// <summary>
        /// Switches to schedule view mode.
        /// </summary>
        private void miModeSchedule_Click(object sender, EventArgs e)
        {
            // Both views share the top panel and only one is visible at a time; the two menu
            // checks are always set opposite each other.
            SG.Visible = true;
            dgvLocations.Visible = false;
            miModeSchedule.Checked = true;
            miModeLocations.Checked = false;
        }

        /// <summary>
        /// Switches to locations view mode.
        /// </summary>
        private void miModeLocations_Click(object sender, EventArgs e)
        {
            // Shows the duty grid in place of the schedule and moves the check mark to the
            // locations item.
            SG.Visible = false;
            dgvLocations.Visible = true;
            miModeSchedule.Checked = false;
            miModeLocations.Checked = true;
        }

        /// <summary>
        /// Opens the edit locations dialog.
        /// </summary>
        private void miEditLocations_Click(object sender, EventArgs e)
        {
            // Modal; the using declaration disposes the dialog when it closes.
            using var dlg = new EditLocationsForm(dataService);
            dlg.ShowDialog(this);
        }

        #endregion

        /// <summary>
        /// Saves duty locations to the database.
        /// </summary>
        private void btnSaveLocations_Click(object sender, EventArgs e)
        {
            // Saving runs only while a teacher row is current.
            if (bsTeachers.Current is not Teacher)
                return;

            List<Duty> allDuties = [];
            // The rows are read only when the source is the List<DutySchedule> bound by
            // LoadLocations; otherwise an empty list is passed to UpsertDuties.
            if (bsDuties.DataSource is List<DutySchedule> dutySchedules)
            {
                foreach (var row in dutySchedules)
                {
                    // Each non-blank day cell becomes one Duty with weekday 1 to 5, and blank or
                    // whitespace-only cells produce none. Example: a row for location 3 with Mo
                    // "Gate" and Fr "  " yields a single Duty with weekday 1.
                    if (!string.IsNullOrWhiteSpace(row.Mo))
                        allDuties.Add(new Duty { Description = row.Mo, LocationId = row.LocationId, Weekday = 1 });
                    if (!string.IsNullOrWhiteSpace(row.Tu))
                        allDuties.Add(new Duty { Description = row.Tu, LocationId = row.LocationId, Weekday = 2 });
                    if (!string.IsNullOrWhiteSpace(row.We))
                        allDuties.Add(new Duty { Description = row.We, LocationId = row.LocationId, Weekday = 3 });
                    if (!string.IsNullOrWhiteSpace(row.Th))
                        allDuties.Add(new Duty { Description = row.Th, LocationId = row.LocationId, Weekday = 4 });
                    if (!string.IsNullOrWhiteSpace(row.Fr))
                        allDuties.Add(new Duty { Description = row.Fr, LocationId = row.LocationId, Weekday = 5 });
                }
            }

            // The full set of duties for all locations is sent in one call.
            dataService.UpsertDuties(allDuties);
        }

        /// <summary>
        /// Saves duty locations immediately when a cell edit is finished.
        /// </summary>
        private void dgvLocations_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Every finished cell edit saves all rows, not just the edited one.
            btnSaveLocations_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Opens the WPF Assignment window to assign teachers to room/class/subject combinations.
        /// </summary>
        private void btnLocation_Click(object sender, EventArgs e)
        {
            // The WPF window is shown modally and shares this form's data service.
            var window = new WPF_AssignmentWindow(dataService);
            window.ShowDialog();
        }
    }
}
