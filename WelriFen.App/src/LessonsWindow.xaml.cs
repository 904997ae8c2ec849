/*
 * Manages the lesson list. It loads subjects from the data service into a grid and creates,
 * updates or deletes them from four text fields. Selecting a row copies its values into the
 * fields. Each text or selection change recomputes which buttons are enabled, based on whether a
 * Subject built from the current input passes isValidate. After each write the fields are cleared
 * and the list is reloaded from the service. Import parses a chosen file, analyzes it for
 * duplicates and shows the preview dialog, and it reloads only if that dialog confirms.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
using WelriFen.App.Services;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App;

/// <summary>
/// Interaction logic for LessonsWindow.xaml
/// </summary>
public partial class LessonsWindow : Window
{
    private readonly IDataService _dataService;
    private List<Subject> _lessons = new();

    public bool IsLicenseActive { get; set; } = true;

    public LessonsWindow(IDataService dataService)
    {
        InitializeComponent();
        _dataService = dataService;
        LoadData();
        UpdateButtonStatus();
    }

    private void LoadData()
    {
        try
        {
            // A null result from GetLessons becomes an empty list, so the grid is never bound to
            // null. On an exception the previous list and grid contents stay as they were.
            _lessons = _dataService.GetLessons()?.ToList() ?? new List<Subject>();
            dataGrid.ItemsSource = _lessons;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error loading lessons: " + ex.Message, "Error",
                            MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private void ClearTextFields()
    {
        txtLessonName.Text = "";
        txtShortName.Text = "";
        txtWeeklyHours.Text = "";
        txtPlacementForm.Text = "";
    }

    private Subject CreateLessonFromInputValues()
    {
        string name = txtLessonName.Text;
        string shortName = txtShortName.Text;
        // Empty or non-numeric hours become 0; for example, "abc" gives 0. Whether 0 is accepted
        // is up to isValidate.
        int weeklyHours = int.TryParse(txtWeeklyHours.Text, out var h) ? h : 0;
        string placementForm = txtPlacementForm.Text;
        return new Subject(name, shortName, weeklyHours, placementForm);
    }

    // NEW button click event
    private void BtnNew_Click(object sender, RoutedEventArgs e)
    {
        Subject newLesson = CreateLessonFromInputValues();
        // Invalid input is silently ignored here; the button is normally disabled in that case by
        // UpdateButtonStatus.
        if (newLesson.isValidate())
        {
            _dataService.InsertItem(newLesson);
            ClearTextFields();
            LoadData();
        }
    }

    // UPDATE button click event
    private void BtnUpdate_Click(object sender, RoutedEventArgs e)
    {
        if (dataGrid.SelectedItem is Subject lessonToUpdate)
        {
            // The selected instance is modified in place and then passed to UpdateItem. No
            // isValidate check is done here, so this relies on the button being disabled for
            // invalid input.
            lessonToUpdate.Name = txtLessonName.Text;
            lessonToUpdate.ShortName = txtShortName.Text;
            lessonToUpdate.WeeklyHours = int.TryParse(txtWeeklyHours.Text, out var h) ? h : 0;
            lessonToUpdate.PlacementForm = txtPlacementForm.Text;
            _dataService.UpdateItem(lessonToUpdate);
            ClearTextFields();
            LoadData();
        }
    }

    // DELETE button click event
    private void BtnDelete_Click(object sender, RoutedEventArgs e)
    {
        if (dataGrid.SelectedItem is Subject lessonToDelete)
        {
            // There is no confirmation prompt. The selected subject goes to the service's delete
            // call, and the grid is reloaded afterwards.
            _dataService.DeleteLessonWithTaughtsAndSchedules(lessonToDelete);
            ClearTextFields();
            LoadData();
        }
    }

    private void UpdateButtonStatus()
    {
        bool validate = CreateLessonFromInputValues().isValidate();
        bool isItemSelected = dataGrid.SelectedItem != null;
        btnNew.IsEnabled = validate;
        // Update needs both valid input and a selection. Delete needs only a selection, whatever
        // the fields contain.
        btnUpdate.IsEnabled = validate && isItemSelected;
        btnDelete.IsEnabled = isItemSelected;
    }

    private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        UpdateButtonStatus();
    }

    private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (dataGrid.SelectedItem is Subject selected)
        {
            txtLessonName.Text = selected.Name;
            txtShortName.Text = selected.ShortName;
            txtWeeklyHours.Text = selected.WeeklyHours.ToString();
            txtPlacementForm.Text = selected.PlacementForm;
        }
        else
        {
            // Nothing is selected, for example after a reload replaces ItemsSource, so the fields
            // are emptied.
            ClearTextFields();
        }
        UpdateButtonStatus();
    }

    private void BtnImport_Click(object sender, RoutedEventArgs e)
    {
        var dialog = new OpenFileDialog
        {
            Title = "Select Lessons Import File",
            Filter = "Excel Files (*.xlsx)|*.xlsx|CSV Files (*.csv)|*.csv|All Files (*.*)|*.*",
            FilterIndex = 1
        };

        // ShowDialog returns bool?, so both cancel and null end the import here.
        if (dialog.ShowDialog() != true) return;

        try
        {
            // One service instance is used for parsing, duplicate analysis and, via the preview,
            // execution.
            var importService = new LessonImportService(_dataService);
            var items = importService.ParseFile(dialog.FileName);

            if (items.Count == 0)
            {
                MessageBox.Show("No valid records found in file.", "Import",
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // This must run before the preview is constructed, because the preview reads each
            // item's Status only in its constructor.
            importService.AnalyzeForDuplicates(items);

            var previewWindow = new LessonImportPreviewWindow(dialog.FileName, items, importService)
            {
                Owner = this
            };

            if (previewWindow.ShowDialog() == true)
            {
                ClearTextFields();
                LoadData();
            }
        }
        catch (IOException)
        {
            MessageBox.Show("Cannot read the file. If it is open in Excel, close it and try again.",
                "Import Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        catch (Exception ex)
        {
            MessageBox.Show($"Error reading file: {ex.Message}", "Import Error",
                MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
