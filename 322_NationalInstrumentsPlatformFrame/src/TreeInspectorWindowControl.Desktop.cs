using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

// Written new: the Diagnostics window's tree inspector in its plainest working form. The older generation's inspector
// (TreeInspectorWindowControl.cs, its markup and its view models) stays out: it builds on 094's source model, which
// can't stand beside 405.
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Shows the visual tree of the window it sits in, each element by its type and name, read again each time the
    /// inspector is loaded.
    /// </summary>
    public class TreeInspectorWindowControl : TreeView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeInspectorWindowControl"/> class.
        /// </summary>
        public TreeInspectorWindowControl()
        {
            Loaded += (sender, e) =>
            {
                Items.Clear();
                Items.Add(CreateItem((DependencyObject)Window.GetWindow(this) ?? this));
            };
        }

        private static TreeViewItem CreateItem(DependencyObject visual)
        {
            var name = (visual as FrameworkElement)?.Name;
            var item = new TreeViewItem { Header = string.IsNullOrEmpty(name) ? visual.GetType().Name : visual.GetType().Name + " " + name };
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
            {
                item.Items.Add(CreateItem(VisualTreeHelper.GetChild(visual, i)));
            }
            return item;
        }
    }
}
