// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The selector controls (264's LVSelector) keep their ring of items in a list box; the list box view models make one.
namespace System.Windows.Controls.Primitives
{
    public class Selector : ItemsControl
    {
        public int SelectedIndex { get; set; } = -1;

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < Items.Count ? Items[SelectedIndex] : null; }
            set { SelectedIndex = Items.IndexOf(value); }
        }
    }
}

namespace System.Windows.Controls
{
    public class ListBox : System.Windows.Controls.Primitives.Selector
    {
        // Nothing scrolls here.
        public void ScrollIntoView(object item)
        {
        }

        // 322's transaction logger makes its condition lists multiple-choice.
        public SelectionMode SelectionMode { get; set; }
    }

    public enum SelectionMode
    {
        Single,
        Multiple,
        Extended,
    }

    public class ListBoxItem : ContentControl
    {
        public bool IsSelected { get; set; }
    }
}

namespace System.Windows.Controls
{
    // The shell's list view (the event structure's configuration pane) is one.
    public class ListView : ListBox
    {
    }
}
