/*
 * Shows parsed lesson import rows in a grid with per-status counts and lets the user confirm or
 * cancel. The caller passes the rows and the same import service that produced them. Confirming
 * hands that list to the service's ExecuteImport, reports the counts and at most five error
 * messages, then closes with DialogResult true so the owner can reload. Cancelling closes with
 * DialogResult false.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MessageBox = System.Windows.MessageBox;
using WelriFen.App.Services;

namespace WelriFen.App;

/// <summary>
/// Dialog window for previewing lesson import data and showing status (New, Update, Error).
/// </summary>
public partial class LessonImportPreviewWindow : Window
{
    private readonly List<LessonImportItem> _items;
    private readonly LessonImportService _importService;

    public LessonImportPreviewWindow(string filePath, List<LessonImportItem> items, LessonImportService importService)
    {
        InitializeComponent();
        _items = items;
        _importService = importService;

        lblFileName.Content = "File: " + Path.GetFileName(filePath);
        // The grid is bound to the same list instance that ExecuteImport later receives.
        previewGrid.ItemsSource = _items;
        // Counts and the button state are computed once here, from each item's Status as it was
        // set before this window was created.
        UpdateStats();
    }

    private void UpdateStats()
    {
        lblTotalCount.Content = _items.Count.ToString();
        lblNewCount.Content = _items.Count(i => i.Status == ImportStatus.New).ToString();
        lblUpdateCount.Content = _items.Count(i => i.Status == ImportStatus.Update).ToString();
        lblErrorCount.Content = _items.Count(i => i.Status == ImportStatus.Error).ToString();

        // Import is enabled when at least one row is not Error, so a file whose rows are all
        // errors leaves nothing to confirm.
        btnConfirmImport.IsEnabled = _items.Any(i => i.Status != ImportStatus.Error);
    }

    private void BtnConfirmImport_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            var result = _importService.ExecuteImport(_items);

            string message = $"Import completed!\n\n" +
                             $"Inserted: {result.InsertedCount}\n" +
                             $"Updated: {result.UpdatedCount}\n" +
                             $"Errors: {result.ErrorCount}";

            if (result.Errors.Count > 0)
            {
                // Only the first five errors are listed. With 8 errors the message shows five and
                // then "... and 3 more errors".
                message += "\n\nErrors:\n" + string.Join("\n", result.Errors.Take(5));
                if (result.Errors.Count > 5)
                    message += $"\n... and {result.Errors.Count - 5} more errors";
            }

            MessageBox.Show(message, "Import Result", MessageBoxButton.OK,
                result.ErrorCount > 0 ? MessageBoxImage.Warning : MessageBoxImage.Information);

            DialogResult = true;
            Close();
        }
        catch (Exception ex)
        {
            // On an exception DialogResult is not set and the window stays open, so the user can
            // retry or cancel.
            MessageBox.Show($"Error during import: {ex.Message}", "Import Error",
                MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }

    private void BtnCancel_Click(object sender, RoutedEventArgs e)
    {
        DialogResult = false;
        Close();
    }
}
