/*
 * Turns a TreeViewItem into a left margin equal to the parameter times the item's nesting depth.
 * Depth is found by walking visual parents to the nearest enclosing TreeViewItem, recursively.
 * Items without children count one level less, floored at zero.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrowserLibrary.Converter
{
    class LeftMarginMultiplierConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var item = value as TreeViewItem;

            if (item == null || parameter == null)
                return new Thickness(0);

            // The parameter may be a string or a number. For example, "19" for a leaf at depth 2
            // gives depth 1 and a 19-unit left margin.
            var length = System.Convert.ToDouble(parameter);
            var itemDepth = GetDepth(item);

            if (!item.HasItems)
            {
                itemDepth = System.Math.Max(0, itemDepth - 1);
            }
            
            return new Thickness(length * itemDepth, 0, 0, 0);
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private int GetDepth(TreeViewItem item)
        {
            TreeViewItem parent;
            // The loop body returns on its first pass, so it acts as an if; each recursive call
            // adds one ancestor level.
            while ((parent = GetParent(item)) != null)
            {
                return GetDepth(parent) + 1;
            }
            return 0;
        }

        private TreeViewItem GetParent(TreeViewItem item)
        {
            var parent = VisualTreeHelper.GetParent(item);

            // Skips presenters and panels between items; reaching the TreeView yields null, so
            // top-level items have depth 0.
            while (parent != null && !(parent is TreeViewItem || parent is TreeView))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }
    }
}
