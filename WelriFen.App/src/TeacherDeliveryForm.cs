/*
 * Lets the user assign each classroom's lessons to teachers and review the result. The teacher and
 * classroom grids drive everything. Changing either selection reloads `bsTaught` (lessons of the
 * chosen class) and/or `bsDelivery` (that class's lessons held by the chosen teacher), then
 * refreshes the totals. Double-clicking a lesson moves it between the two lists through the data
 * service, and both lists are reloaded afterwards. The Fetch button swaps the two lesson grids for
 * a read-only board listing every class's lessons and teachers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App;

public partial class TeacherDeliveryForm : DataForm
{
    /// <summary>
    /// Order matters: `LoadTaught` needs `bsClasses.Current` and `LoadDelivery` needs
    /// `bsTeachers.Current`, so both source lists are filled first. `UpdateText` only shows figures
    /// once `LoadDelivery` has set a list.
    /// </summary>
    public TeacherDeliveryForm(IDataService dataSvc) : base(dataSvc)
    {  
        InitializeComponent();
        LoadTeachers();
        LoadClassrooms();
        LoadTaught();
        LoadDelivery();
        UpdateText();
    }

    #region Class Taught Setup
    private void LoadTeachers()
    {  
        try
        {  
            bsTeachers.DataSource = dataService.GetTeachers();
        }
        catch (Exception ex)
        {  
            MessageBox.Show("Error loading classrooms: " + ex.Message);
        }
        // Makes the first teacher current so `LoadDelivery` has a teacher to work with; an empty
        // or failed load leaves `Current` null.
        if (bsTeachers.Count > 0) bsTeachers.MoveFirst();
    }

    private void LoadClassrooms()
    {  
        try
        {  
            bsClasses.DataSource = dataService.GetClassrooms();
        }
        catch (Exception ex)
        {  
            MessageBox.Show("Error loading classes: " + ex.Message);
        }
    }

    private void LoadTaught()
    {  
        try
        {  
            // With no classroom selected, `bsTaught` keeps its previous contents.
            if (bsClasses.Current == null) return;
            if (bsClasses.Current is Classroom dc)
            {
                // Mono keeps the old position when the list is replaced, and a position past the
                // end of a shorter list breaks the grid.
                if (bsTaught.Count > 0) bsTaught.Position = 0;
                bsTaught.DataSource = dataService.GetTaughtWithTeacherLessonAndClass(dc.Id, true) ?? [];
            }
        }
        catch (Exception ex)
        {  
            MessageBox.Show("Error loading Taught: " + ex.Message);
        }
    }

    private void dataGridViewTeachers_SelectionChanged(object sender, EventArgs e)
    {  
        if (bsTeachers.Current is not null)
        {  
            LoadDelivery();
            UpdateText();
        }
    }

    private void dataGridViewClassrooms_SelectionChanged(object sender, EventArgs e)
    {  
        if (bsClasses.Current is not null)
        {  
            LoadTaught();
            LoadDelivery();
            UpdateText();
        }
    }
    #endregion


    #region Taught Delivery to Teacher
    /// <summary>
    /// Returns the first entry in the list with the selected row's classroom and subject and no
    /// teacher, which may be a different object than the selected row. It returns null when nothing
    /// is selected, no such entry exists, or the data source is not a `List&lt;Taught&gt;`.
    /// </summary>
    private Taught? UpdateTaughtSelection()
    {  
        if (bsTaught.Current is Taught taught)
        {  
            if (bsTaught.DataSource is not List<Taught> taughts) return null;
            var selectedTaught = taughts.FirstOrDefault(x =>
                x.ClassroomId == taught.ClassroomId && x.SubjectId == taught.SubjectId && !x.TeacherId.HasValue);
            return selectedTaught;
        }
        return null;
    }

    /// <summary>
    /// Assigns the current teacher to an unassigned lesson matching the double-clicked row. Nothing
    /// happens unless both a class and a teacher are selected.
    /// </summary>
    private void dataGridViewTaught_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (bsClasses.Current is null || bsTeachers.Current is null) return;
        if (e.RowIndex >= 0 && e.RowIndex < dataGridViewTaught.RowCount)
        {
            if (dataGridViewTaught.SelectedRows.Count > 0)
            {
                var taught = UpdateTaughtSelection();
                if (taught is null) return;
                if (bsTeachers.Current is Teacher teacher)
                    AssignTaughtTeacher(taught, teacher.Id);
            }
        }
    }
    
    /// <summary>
    /// Fills the delivered list for the current teacher and class. It also rebuilds the Teacher 2
    /// choices from all other teachers, so a lesson's second teacher can never be its own teacher.
    /// </summary>
    private void LoadDelivery()
    {  
        if (bsTeachers.Current is null) return;
        try
        {
            if (bsTeachers.Current is Teacher teacher)
            {
                if (bsClasses.Current is Classroom dc)
                {
                    // Reset first, as in LoadTaught.
                    if (bsDelivery.Count > 0) bsDelivery.Position = 0;
                    bsDelivery.DataSource = dataService.GetTaught(dc.Id, teacher.Id)?.ToList() ?? [];
                    var teachers = dataService.GetTeachers()?.Where(t => t.Id != teacher.Id).ToList() ?? [];
                    // The entry with Id 0 stands for no second teacher; `CellEndEdit` turns a
                    // chosen 0 back into null before saving.
                    teachers.Insert(0, new Teacher { Id = 0, Name = "[None]" });
                    colTeacher2.DataSource = teachers;
                    colTeacher2.DisplayMember = "Name";
                    colTeacher2.ValueMember = "Id";
                }
            }
        }
        catch (Exception ex)
        {  
            MessageBox.Show("Error loading Taught: " + ex.Message);
        }
    }

    private void dataGridViewDelivery_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (bsClasses.Current is null || bsTeachers.Current is null) return;
        if (e.RowIndex >= 0 && e.RowIndex < dataGridViewDelivery.RowCount)
        {
            if (bsDelivery.Current is Taught t)
                WithdrawTaughtTeacher(t);
        }
    }

    /// <summary>
    /// Runs only after `LoadDelivery` has set a `List&lt;Taught&gt;`; until then the labels keep
    /// their "0" text.
    /// </summary>
    private void UpdateText()
    {
        if (bsDelivery.DataSource is not List<Taught> taughts) return;
        int totalWeeklyHours = taughts.Sum(x => x.Subject.WeeklyHours);
        int classCounts = GetClassCounts(taughts);
        int lessonCounts = GetLessonCounts(taughts);
        txtTotalHours.Text = $"{totalWeeklyHours}";
        txtClassCounts.Text = $"{classCounts}";
        txtLessonCounts.Text = $"{lessonCounts}";
    }

    /// <summary>
    /// Only a stored lesson (nonzero `Id`) is saved and triggers the reload. For `Id` 0 the teacher
    /// is set on the object alone.
    /// </summary>
    private void AssignTaughtTeacher(Taught taught, int teacherId)
    {  
        taught.TeacherId = teacherId;
        if (taught.Id != 0)
        {
            dataService.UpdateItem(taught);
            LoadTaught();
            LoadDelivery();
            UpdateText();
        }
    }

    private void WithdrawTaughtTeacher(Taught taught)
    {  
        taught.TeacherId = null!;
        if (taught.Id != 0)
        {
            dataService.UpdateItem(taught);
            // Clearing the teacher also removes the lesson's schedules by its `Id`; this runs
            // after the update and before the lists are reloaded.
            dataService.DeleteSchedules(taught.Id);
            LoadTaught();
            LoadDelivery();
            UpdateText();
        }
    }
    #endregion

    
    // Click a day column to toggle the teacher's UnableDates (doesn't teach on that day).
    private void dataGridViewTeachers_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.RowIndex < dataGridViewTeachers.RowCount && e.ColumnIndex >= 2)
        {
            if (bsTeachers.Current is Teacher teacher)
            {
                // Monday is column 2, so it maps to "1" and Friday (column 6) to "5". For example,
                // with `UnableDates` "1,3", clicking Wednesday (column 4) removes "3" and saves
                // "1"; clicking it again saves "1,3".
                string dayOfWeek = (e.ColumnIndex - 1).ToString();
                List<string> unableDates = string.IsNullOrEmpty(teacher.UnableDates) ? [] : [.. teacher.UnableDates.Split(',')];
                if (unableDates.Contains(dayOfWeek)) unableDates.Remove(dayOfWeek); else unableDates.Add(dayOfWeek);
                teacher.UnableDates = string.Join(",", unableDates);
                dataService.UpdateItem(teacher);
            }                
        }
    }   

    /// <summary>
    /// Counts distinct class names: an entry is skipped whenever the same name appears later, so
    /// each name is counted at its last occurrence. For names A, B, A the counter drops from 3 to
    /// 2; an empty list gives 0.
    /// </summary>
    int GetClassCounts(List<Taught> taughts)
    {  
        int counter = taughts.Count;
        for (int i = 0; i < taughts.Count - 1; i++)
        {  
            for (int j = i + 1; j < taughts.Count; j++)
            {  
                if (taughts[i].ClassName == taughts[j].ClassName)
                {  
                    counter--;
                    break;
                }
            }
        }
        return counter;
    }

    /// <summary>
    /// Same distinct count as `GetClassCounts`, keyed on the subject name: subjects X, X, X give 3
    /// − 2 = 1.
    /// </summary>
    int GetLessonCounts(List<Taught> taughts)
    {  
        int counter = taughts.Count;
        for (int i = 0; i < taughts.Count - 1; i++)
        {  
            for (int j = i + 1; j < taughts.Count; j++)
            {  
                if (taughts[i].SubjectName == taughts[j].SubjectName)
                {  
                    counter--;
                    break;
                }
            }
        }
        return counter;
    }

    private void btnExit_Click(object sender, EventArgs e)
    {  
        Close();
    }

    private void dataGridViewDelivery_CurrentCellDirtyStateChanged (object? sender, EventArgs e)
    {
        if (dataGridViewDelivery.IsCurrentCellDirty)
        {
            // This forces the combobox selection to commit immediately
            // allowing CellEndEdit to fire without needing to click away
            dataGridViewDelivery.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    /// <summary>
    /// Only Teacher 2 edits are saved here; the other delivery columns are read-only.
    /// </summary>
    private void dataGridViewDelivery_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == colTeacher2.Index)
        {
            var row = dataGridViewDelivery.Rows[e.RowIndex];
            if (row.DataBoundItem is Taught t)
            {
                if (t.Teacher2Id == 0)
                    t.Teacher2Id = null; // Teacher 2 is None > update to null
                dataService.UpdateItem(t);
            }
        }
    }

    private void dataGridViewDelivery_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        // Mono parses the Teacher 2 combo's shown name as an Int32 and fails, so CellEndEdit never
        // runs; the chosen teacher is taken from the combo box and saved as CellEndEdit does.
        if (e.ColumnIndex == colTeacher2.Index && dataGridViewDelivery.EditingControl is ComboBox combo
            && dataGridViewDelivery.Rows[e.RowIndex].DataBoundItem is Taught t)
        {
            // `SelectedValue` is the chosen teacher's `Id` (the combo's value member), and 0 means
            // "[None]". Cancelling the edit drops the failing text value before the shared save
            // path runs.
            t.Teacher2Id = (int?)combo.SelectedValue;
            dataGridViewDelivery.CancelEdit();
            dataGridViewDelivery_CellEndEdit(sender, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
        }
    }

    private void dataGridViewDelivery_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Mono's combo cell shows the raw Teacher2Id; the name is looked up in the column's list.
        if (e.ColumnIndex == colTeacher2.Index && e.Value is int id
            && colTeacher2.DataSource is List<Teacher> teachers)
        {
            // An id missing from the list, such as the current teacher's own, formats as null.
            e.Value = teachers.FirstOrDefault(t => t.Id == id)?.Name;
            e.FormattingApplied = true;
        }
    }

    /// <summary>
    /// Each click flips the board between open and closed. Opening rebuilds its text from the data
    /// service, so it reflects the latest assignments.
    /// </summary>
    private void btnFetch_Click(object sender, EventArgs e)
    {
        _bulletinBoardVisible = !_bulletinBoardVisible;
        
        if (_bulletinBoardVisible)
        {
            LoadBulletinBoard();
            btnFetch.Text = "Close";
            btnFetch.BackColor = Color.LightCoral; // Light red
        }
        else
        {
            btnFetch.Text = "Fetch";
            btnFetch.BackColor = Color.LightSteelBlue; // Light blue
        }

        // Mono's table layout places controls in collection order, hidden ones too, so the open
        // board goes first and takes the cells of the lesson grids.
        tableLayoutPanel5.Controls.SetChildIndex(panelBulletinBoard, _bulletinBoardVisible ? 0 : tableLayoutPanel5.Controls.Count - 1);
        panelBulletinBoard.Visible = _bulletinBoardVisible;
        labelTaughtTitle.Visible = !_bulletinBoardVisible;
        labelDelivery.Visible = !_bulletinBoardVisible;
        dataGridViewTaught.Visible = !_bulletinBoardVisible;
        dataGridViewDelivery.Visible = !_bulletinBoardVisible;
    }
    
    /// <summary>
    /// Lists every lesson of every class, grouped by class and sorted by class name, then by
    /// subject name. Assigned teachers show in dark green; lessons with no `TeacherId` show
    /// "Unassigned" in red italics.
    /// </summary>
    private void LoadBulletinBoard()
    {   
        rtbBulletinBoard.Clear();

        var taughts = dataService.GetTaughtsWithTeachersClassesLessons(); 
        if (taughts == null || taughts.Count == 0)
        {
            rtbBulletinBoard.Text = "No class data available.";
            return;
        }

        // Missing navigation data falls back to "Unknown" for the class name; the group key still
        // includes `ClassroomId`, so unnamed classes with different ids stay in separate groups.
        var groupedByClass = taughts.GroupBy(t => new { t.ClassroomId, ClassName = t.Classroom?.Name ?? "Unknown" });

        // Sorting: Classes ordered by Name, Subjects ordered by Name
        var sortedClasses = groupedByClass.OrderBy(g => g.Key.ClassName);
        foreach (var classGroup in sortedClasses)
        {
            // Class Header (Blue/Bold)
            AppendFormattedText($"\n{classGroup.Key.ClassName}\n", 
                new Font("Microsoft Sans Serif", 11, FontStyle.Bold), Color.Navy);
            AppendFormattedText(new string('-', 40) + "\n", new Font("Consolas", 10), Color.DarkGray);

            // Subjects ordered alphabetically so they are grouped by type
            var sortedSubjects = classGroup.OrderBy(t => t.Subject?.Name);

            foreach (var taught in sortedSubjects)
            {
                string subjectName = taught.Subject?.Name ?? "Unknown";
                string teacherName = taught.Teacher?.Name ?? "Unassigned";
                // With no subject loaded, the hours show as "0".
                string hours = taught.Subject?.WeeklyHours.ToString() ?? "0";

                // Subject Name
                AppendFormattedText($"  - {subjectName} ", new Font("Consolas", 10), Color.Black);
                
                // Hours (Gray)
                AppendFormattedText($"({hours} hrs) ", new Font("Consolas", 9), Color.Gray);
                
                // Teacher Name
                Color teacherColor = taught.TeacherId.HasValue ? Color.DarkGreen : Color.Red;
                FontStyle teacherStyle = taught.TeacherId.HasValue ? FontStyle.Regular : FontStyle.Italic;
                
                AppendFormattedText($"- {teacherName}\n", new Font("Consolas", 10, teacherStyle), teacherColor);
            }
        }
        
        // Scroll to top
        rtbBulletinBoard.SelectionStart = 0;
        rtbBulletinBoard.ScrollToCaret();
    } 

    /// <summary>
    /// Styles only the text just appended: the old `TextLength` is where the new text begins. For
    /// example, appending "abc" to 10 characters selects (10, 3).
    /// </summary>
    private void AppendFormattedText(string text, Font font, Color color)
    {   
        int start = rtbBulletinBoard.TextLength;
        rtbBulletinBoard.AppendText(text);
        rtbBulletinBoard.Select(start, text.Length);
        rtbBulletinBoard.SelectionFont = font;
        rtbBulletinBoard.SelectionColor = color;
        // Collapses the selection so the styled text is no longer highlighted.
        rtbBulletinBoard.SelectionLength = 0;
    }
    /// <summary>
    /// Starts false to match the board panel being hidden by the designer setup.
    /// </summary>
    bool _bulletinBoardVisible = false;
    
}
