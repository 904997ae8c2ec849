/*
 * Preview window for a teacher import. It shows the source file name, binds the parsed items to a
 * grid and displays totals per status. Confirm passes all items to the import service and reports
 * inserted, updated and error counts. It then closes with a true result, while Cancel closes with
 * false. If the import throws, an error box is shown and the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WelriFen.App.Services;

namespace WelriFen.App
{
    public partial class ImportPreviewWindow : Window
    {
        /// <summary>
        /// The same list is bound to the grid and passed to the import on confirm.
        /// </summary>
        private readonly List<TeacherImportItem> _items;
        private readonly TeacherImportService _importService;

        public ImportPreviewWindow(
            string filePath,
            List<TeacherImportItem> items,
            TeacherImportService importService)
        {
            InitializeComponent();

            _items = items;
            _importService = importService;

            // Set file name
            lblFileName.Content = $"File: {System.IO.Path.GetFileName(filePath)}";

            // Bind data to grid
            previewGrid.ItemsSource = _items;

            // Update statistics
            UpdateStats();
        }

        /// <summary>
        /// Counts are recomputed from the item statuses. Confirm stays enabled only while at least
        /// one item is not an Error, so an empty or all-error list disables it.
        /// </summary>
        private void UpdateStats()
        {
            lblTotalCount.Content = _items.Count.ToString();
            lblNewCount.Content = _items.Count(i => i.Status == ImportStatus.New).ToString();
            lblUpdateCount.Content = _items.Count(i => i.Status == ImportStatus.Update).ToString();
            lblErrorCount.Content = _items.Count(i => i.Status == ImportStatus.Error).ToString();

            // Disable import button if no valid items
            btnConfirmImport.IsEnabled = _items.Any(i => i.Status != ImportStatus.Error);
        }

        private void BtnConfirmImport_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The whole list is passed, including items marked as Error.
                var result = _importService.ExecuteImport(_items);

                var message = $"Import completed!\n\n" +
                              $"Inserted: {result.InsertedCount}\n" +
                              $"Updated: {result.UpdatedCount}\n" +
                              $"Errors: {result.ErrorCount}";

                // At most five error lines are shown. For example, with 8 errors, five are listed,
                // followed by "... and 3 more errors".
                if (result.Errors.Count > 0)
                {
                    message += "\n\nErrors:\n" + string.Join("\n", result.Errors.Take(5));
                    if (result.Errors.Count > 5)
                    {
                        message += $"\n... and {result.Errors.Count - 5} more errors";
                    }
                }

                // The icon is a warning whenever the result reports any errors, and information
                // otherwise.
                System.Windows.MessageBox.Show(
                    message, 
                    "Import Result", 
                    MessageBoxButton.OK, 
                    result.ErrorCount > 0 ? MessageBoxImage.Warning : MessageBoxImage.Information);

                // A true result lets the caller know the import ran.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. DialogResult stays unset, so the user can
                // retry or cancel.
                System.Windows.MessageBox.Show(
                    "Error during import: " + ex.Message, 
                    "Import Error",
                    MessageBoxButton.OK, 
                    MessageBoxImage.Error);
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result tells the caller that nothing was imported.
            DialogResult = false;
            Close();
        }
    }
}
