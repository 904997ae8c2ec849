/*
 * Window for listing, adding, editing and deleting teachers through IDataService, and for
 * importing them from a file. The grid shows _teachers sorted by name, and selecting a row copies
 * its fields into the three text boxes. Every text change or selection change reruns the
 * isValidate check that enables the buttons. Each add, update or delete writes through the data
 * service, clears the text boxes and reloads the whole list. Import parses the chosen file, runs
 * duplicate analysis and opens a preview dialog, and the list is reloaded only when that dialog
 * returns true.
 */
using Microsoft.Win32;
using WelriFen.App.Services;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

namespace WelriFen.App
{
    public partial class TeachersWindow : Window
    {
        private readonly IDataService _dataService;
        /// <summary>
        /// Replaced wholesale on each LoadData rather than edited in place, and the grid's
        /// ItemsSource is repointed to the new list.
        /// </summary>
        private List<Teacher> _teachers = new List<Teacher>();
        public bool IsLicenseActive { get; set; } = true;

        public TeachersWindow(IDataService dataService)
        {
            InitializeComponent();
            _dataService = dataService;
            LoadData();
            // Sets the buttons' first enabled state; after this it follows text and selection
            // changes.
            UpdateButtonStatus();
        }

        private void LoadData()
        {
            try
            {
                // A null result becomes an empty list, so the grid always gets a list. If the call
                // throws, the previous list stays bound and only the message is shown.
                _teachers = _dataService.GetTeachers()?.OrderBy(t => t.Name).ToList() ?? new List<Teacher>();
                dataGrid.ItemsSource = _teachers;
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error loading teachers: {ex.Message}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ClearTextFields()
        {
            txtTeacherName.Text = "";
            txtTeacherBranch.Text = "";
            txtEducationBranch.Text = "";
        }

        private void BtnNew_Click(object sender, RoutedEventArgs e)
        {
            Teacher newTeacher = new Teacher
            {
                Name = txtTeacherName.Text,
                TeacherBranch = txtTeacherBranch.Text,
                EducationBranch = txtEducationBranch.Text
            };

            // When isValidate returns false, nothing is inserted and no message is shown.
            if (newTeacher.isValidate())
            {
                _dataService.InsertItem(newTeacher);
                ClearTextFields();
                LoadData();
            }
        }

        private void BtnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.SelectedItem is not Teacher selectedTeacher) return;

            // Validity is not rechecked here, because the button is enabled only when
            // UpdateButtonStatus found valid text and a selected row. The selected instance is
            // edited directly before being passed to UpdateItem.
            selectedTeacher.Name = txtTeacherName.Text;
            selectedTeacher.TeacherBranch = txtTeacherBranch.Text;
            selectedTeacher.EducationBranch = txtEducationBranch.Text;

            _dataService.UpdateItem(selectedTeacher);
            ClearTextFields();
            LoadData();
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid.SelectedItem is not Teacher selectedTeacher) return;

            // Removal goes through this data service method rather than DeleteItem.
            _dataService.DeleteTeacherWithTaughtsAndSchedules(selectedTeacher);
            ClearTextFields();
            LoadData();
        }

        private void UpdateButtonStatus()
        {
            // Throwaway Teacher that is never saved, so the buttons follow the same isValidate
            // rule BtnNew_Click uses.
            var testTeacher = new Teacher
            {
                Name = txtTeacherName.Text,
                TeacherBranch = txtTeacherBranch.Text,
                EducationBranch = txtEducationBranch.Text
            };

            bool isValid = testTeacher.isValidate();
            bool itemSelected = dataGrid.SelectedItem != null;

            btnNew.IsEnabled = isValid;
            // Update needs both valid text and a selection, while Delete needs only a selection
            // and stays enabled even with invalid text.
            btnUpdate.IsEnabled = isValid && itemSelected;
            btnDelete.IsEnabled = itemSelected;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateButtonStatus();
        }

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting the boxes raises TextChanged, which rechecks the buttons. The call after the
            // if/else still covers a selection change that leaves the text unchanged.
            if (dataGrid.SelectedItem is Teacher selected)
            {
                txtTeacherName.Text = selected.Name;
                txtTeacherBranch.Text = selected.TeacherBranch;
                txtEducationBranch.Text = selected.EducationBranch;
            }
            else
            {
                ClearTextFields();
            }
            UpdateButtonStatus();
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = "Select Teachers Import File",
                Filter = "Excel Files (*.xlsx)|*.xlsx|CSV Files (*.csv)|*.csv|All Files (*.*)|*.*",
                FilterIndex = 1
            };

            // Both Cancel (false) and a null result end the import.
            if (dialog.ShowDialog() != true) return;

            try
            {
                var importService = new TeacherImportService(_dataService);
                var items = importService.ParseFile(dialog.FileName);

                // An empty parse result stops here, before duplicate analysis and the preview.
                if (items.Count == 0)
                {
                    MessageBox.Show("No valid records found in file.", "Import", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // Duplicate analysis runs on the parsed list before the preview window receives
                // that same list and service instance.
                importService.AnalyzeForDuplicates(items);

                var previewWindow = new ImportPreviewWindow(dialog.FileName, items, importService)
                {
                    Owner = this
                };

                if (previewWindow.ShowDialog() == true)
                {
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing, analysis or the preview dialog is reported here as a
                // read error.
                MessageBox.Show($"Error reading file: {ex.Message}", "Import Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
