/*
 * Attached property that runs a command when a DataGrid row is double-clicked with the left
 * button, passing the row's Item as the parameter. Setting the property hooks the grid's
 * MouseDoubleClick event, and setting it to null unhooks it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DataGrid = System.Windows.Controls.DataGrid;

namespace WelriFen.App.Views
{
    public static partial class RowDoubleClick
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.RegisterAttached(
                "Command",
                typeof(ICommand),
                typeof(RowDoubleClick),
                new PropertyMetadata(null, OnCommandChanged));

        public static ICommand? GetCommand(DependencyObject obj)
        {
            return (ICommand?)obj.GetValue(CommandProperty);
        }

        public static void SetCommand(DependencyObject obj, ICommand? value)
        {
            obj.SetValue(CommandProperty, value);
        }

        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // On any element other than a DataGrid, the property is ignored.
            if (d is not DataGrid grid)
            {
                return;
            }

            // Unhooking first means repeated sets never attach the handler twice.
            grid.MouseDoubleClick -= OnMouseDoubleClick;

            if (e.NewValue is not null)
            {
                grid.MouseDoubleClick += OnMouseDoubleClick;
            }
        }

        private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (sender is not DataGrid grid || e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            var row = FindAncestor<DataGridRow>(e.OriginalSource as DependencyObject);
            // If no DataGridRow is found above the clicked element, no command runs.
            if (row is null)
            {
                return;
            }

            var command = GetCommand(grid);
            var item = row.Item;

            // When the command is null or CanExecute is false, the event is left unhandled.
            if (command?.CanExecute(item) == true)
            {
                command.Execute(item);
                // Marked handled only after the command actually ran.
                e.Handled = true;
            }
        }
    }
}
