/*
 * View model for editing which lessons are assigned (taughts) to the selected classroom, alongside
 * the lists of classes and lessons. Load must be called to fill those lists. Changing the selected
 * classroom first saves the previous classroom's edits, then loads the new one's taughts.
 * Additions and removals stay in memory until a save, which deletes stored taughts (and their
 * schedules) missing from the list and inserts list entries not yet stored. Failures are reported
 * through ErrorOccurred instead of being thrown.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace WelriFen.App.ViewModels
{
    public partial class LessonTaughtViewModel : ObservableObject
    {
        private readonly IDataService _dataService;

        /// <summary>
        /// Receives a message for every data service failure in this class.
        /// </summary>
        public event Action<string>? ErrorOccurred;
        public ObservableCollection<Classroom> Classrooms { get; } = [];
        public ObservableCollection<Subject> Lessons { get; } = [];
        public ObservableCollection<Taught> Taughts { get; } = [];

        /// <summary>
        /// A new selection reevaluates both commands' CanExecute and raises a change for
        /// ClassTotalHours.
        /// </summary>
        [ObservableProperty]
        [NotifyCanExecuteChangedFor(nameof(AddLessonCommand))]
        [NotifyCanExecuteChangedFor(nameof(RemoveTaughtCommand))]
        [NotifyPropertyChangedFor(nameof(ClassTotalHours))]
        private Classroom? selectedClassroom;

        // Set when the selected class's taughts could not be loaded, so the emptied list is not
        // saved over the stored ones.
        private bool _taughtsLoadFailed;

        public LessonTaughtViewModel(IDataService dataService)
        {
            _dataService = dataService;
            // Makes every add, remove or clear of Taughts raise changes for the count and total
            // hours.
            Taughts.CollectionChanged += OnTaughtsChanged;
        }

        public int SelectedLessonsCount => Taughts.Count;
        /// <summary>
        /// A taught whose Subject is not loaded contributes 0 hours.
        /// </summary>
        public long LessonsTotalHours => Taughts.Sum(t => t.Subject?.WeeklyHours ?? 0);
        public long ClassTotalHours => SelectedClassroom is null ? 0 : CalculateClassHours(SelectedClassroom);

        public void Load()
        {
            try
            {
                // Separate try blocks, so a failure loading classes still lets lessons load.
                ReplaceAll(Classrooms, _dataService.GetClassrooms());
            }
            catch (Exception ex)
            {
                ErrorOccurred?.Invoke($"Error loading classes: {ex.Message}");
            }

            try
            {
                ReplaceAll(Lessons, _dataService.GetLessons());
            }
            catch (Exception ex)
            {
                ErrorOccurred?.Invoke($"Error loading lessons: {ex.Message}");
            }
        }

        partial void OnSelectedClassroomChanged(Classroom? oldValue, Classroom? newValue)
        {
            // The save must come before LoadTaughts, because SaveClass compares stored rows
            // against Taughts, which still holds the old class's entries here.
            if (oldValue is not null)
                SaveClass(oldValue);

            if (newValue is null)
            {
                // With no classroom selected, the list is cleared without touching stored data.
                Taughts.Clear();
                return;
            }

            LoadTaughts(newValue.Id);
        }

        private bool CanAddLesson(Subject? lesson) =>
            SelectedClassroom is not null && lesson is not null;

        [RelayCommand(CanExecute = nameof(CanAddLesson))]
        private void AddLesson(Subject? lesson)
        {
            // Checked again because Execute can be invoked without a prior CanExecute.
            if (SelectedClassroom is null || lesson is null)
                return;

            Taughts.Add(new Taught
            {
                Id = -Random.Shared.Next(1, 100_000_000),
                ClassroomId = SelectedClassroom.Id,
                SubjectId = lesson.Id,
                Subject = lesson
            });
        }

        private bool CanRemoveTaught(Taught? taught) =>
            SelectedClassroom is not null && taught is not null;

        [RelayCommand(CanExecute = nameof(CanRemoveTaught))]
        private void RemoveTaught(Taught? taught)
        {
            // Only the in-memory list changes; the stored row is deleted at the next save.
            if (taught is not null)
                Taughts.Remove(taught);
        }

        public void SaveCurrentClass()
        {
            if (SelectedClassroom is not null)
                SaveClass(SelectedClassroom);
        }

        private void SaveClass(Classroom classroom)
        {
            // After a failed load, Taughts is empty, so saving would delete every stored taught
            // for the class.
            if (_taughtsLoadFailed)
                return;
            try
            {
                // Stored taughts are looked up by class id, so a class of the same name keeps its
                // own.
                var existingTaught = _dataService.GetTaughtWithTeacherLessonAndClass(classroom.Id, false);
                if (existingTaught is not null)
                {
                    foreach (var ot in existingTaught)
                    {
                        // Matched by Id; entries loaded from storage keep their stored ids in the
                        // list.
                        bool stillPresent = Taughts.Any(t => t.Id == ot.Id);
                        if (!stillPresent)
                        {
                            // The taught's schedules are deleted before the taught itself.
                            _dataService.DeleteTaughtsSchedules([ot]);
                            _dataService.DeleteItem(ot);
                        }
                    }
                }

                foreach (var taught in Taughts)
                {
                    // One existence check per entry, so only entries not found are inserted.
                    if (!_dataService.TaughtExists(taught.Id))
                        _dataService.InsertItem(taught);
                }
            }
            catch (Exception ex)
            {
                ErrorOccurred?.Invoke($"Error saving lessons for class '{classroom.Name}': {ex.Message}");
            }
        }

        private void LoadTaughts(int classId)
        {
            try
            {
                ReplaceAll(Taughts, _dataService.GetTaughtWithTeacherLessonAndClass(classId, blankTeacherName: false));
                // The flag clears only after a successful load.
                _taughtsLoadFailed = false;
            }
            catch (Exception ex)
            {
                // The cleared list and the set flag together keep SaveClass from writing for this
                // class.
                Taughts.Clear();
                _taughtsLoadFailed = true;
                ErrorOccurred?.Invoke($"Error loading taughts: {ex.Message}");
            }
        }

        private void OnTaughtsChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(SelectedLessonsCount));
            OnPropertyChanged(nameof(LessonsTotalHours));
        }

        /// <summary>
        /// Sums the inclusive period range of each weekday from Monday to Friday, and a start of 0
        /// makes that day count nothing. Example: MoS=2 and MoE=6 give 6-2+1 = 5, and with TuS=0
        /// Tuesday adds nothing.
        /// </summary>
        public static long CalculateClassHours(Classroom classroom)
        {
            long total = 0;
            if (classroom.MoS != 0) total += classroom.MoE - classroom.MoS + 1;
            if (classroom.TuS != 0) total += classroom.TuE - classroom.TuS + 1;
            if (classroom.WeS != 0) total += classroom.WeE - classroom.WeS + 1;
            if (classroom.ThS != 0) total += classroom.ThE - classroom.ThS + 1;
            if (classroom.FrS != 0) total += classroom.FrE - classroom.FrS + 1;
            return total;
        }

        private static void ReplaceAll<T>(ObservableCollection<T> target, IEnumerable<T>? items)
        {
            // Clears first, so a null source leaves the collection empty. Each Add raises
            // CollectionChanged, so for Taughts the property notifications fire once per item.
            target.Clear();
            if (items is null)
                return;

            foreach (var item in items)
                target.Add(item);
        }
    }
}
