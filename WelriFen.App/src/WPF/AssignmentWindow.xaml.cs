using System.Windows;
using System.Windows.Controls;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.WPF.App
{
    /// <summary>
    /// Assigns teachers to room/class/subject combinations: every taught with its teacher and
    /// second teacher, each change saved at once.
    /// </summary>
    public partial class AssignmentWindow : Window
    {
        private readonly IDataService _dataService;

        public AssignmentWindow(IDataService dataService)
        {
            _dataService = dataService;
            InitializeComponent();
            colTeacher.ItemsSource = _dataService.GetTeachers();
            colTeacher2.ItemsSource = colTeacher.ItemsSource;
            dataGrid.ItemsSource = _dataService.GetTaughtsWithTeachersClassesLessons()
                .OrderBy(t => t.ClassName).ThenBy(t => t.SubjectName).ToList();
        }

        private void DataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction != DataGridEditAction.Commit || e.Row.Item is not Taught taught)
            {
                return;
            }
            // Only the keys are written; the loaded teachers would otherwise be saved over the new
            // keys.
            _dataService.UpdateItem(new Taught
            {
                Id = taught.Id,
                ClassroomId = taught.ClassroomId,
                SubjectId = taught.SubjectId,
                TeacherId = taught.TeacherId,
                Teacher2Id = taught.Teacher2Id
            });
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // The row still in edit is committed, so RowEditEnding saves it.
            dataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            Close();
        }
    }
}
