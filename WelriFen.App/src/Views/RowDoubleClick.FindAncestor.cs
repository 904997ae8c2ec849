using System.Windows;
using System.Windows.Media;

namespace WelriFen.App.Views
{
    public static partial class RowDoubleClick
    {
        /// <summary>
        /// Walks the visual tree up from the element clicked; null when no ancestor of type T is
        /// found.
        /// </summary>
        private static T? FindAncestor<T>(DependencyObject? current) where T : DependencyObject
        {
            while (current is not null)
            {
                if (current is T match)
                {
                    return match;
                }
                // Text runs are content elements, not visuals, and have only a logical parent.
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }
    }
}
