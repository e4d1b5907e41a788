using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part; 295's .NET type viewer shows a type as namespace > type with it).

    /// <summary>
    /// A line of a <see cref="ShellDataTypeTreeView"/>: a type's icon and description, with its child items below it,
    /// shown expanded while they are at most <see cref="MaximumCountToExpand"/> (as <see cref="ShellDataTypeViewer"/>
    /// expands a cluster of few fields).
    /// </summary>
    public class DataTypeTreeViewItem : ShellTreeViewItem
    {
        private readonly Image _icon = new Image { Width = 16, Height = 16, Margin = new System.Windows.Thickness(0, 0, 4, 0) };
        private readonly TextBlock _description = new TextBlock();
        private int _maximumCountToExpand;

        /// <summary>Initializes a new instance of the <see cref="DataTypeTreeViewItem"/> class, a root.</summary>
        public DataTypeTreeViewItem()
            : this(null)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DataTypeTreeViewItem"/> class.</summary>
        /// <param name="parent">The item it is made for (the caller adds it to the parent's <see cref="ChildItems"/>), or null.</param>
        public DataTypeTreeViewItem(DataTypeTreeViewItem parent)
        {
            var header = new StackPanel { Orientation = Orientation.Horizontal };
            header.Children.Add(_icon);
            header.Children.Add(_description);
            Header = header;
            ItemsSource = ChildItems;
            ChildItems.CollectionChanged += (sender, args) => UpdateExpansion();
        }

        /// <summary>Gets the items below this one.</summary>
        public ObservableCollection<DataTypeTreeViewItem> ChildItems { get; } = new ObservableCollection<DataTypeTreeViewItem>();

        /// <summary>Gets or sets the description of the type shown.</summary>
        public string TypeDescription
        {
            get => _description.Text;
            set => _description.Text = value;
        }

        /// <summary>Gets or sets the icon of the type shown.</summary>
        public ImageSource TypeForIcon
        {
            get => _icon.Source;
            set => _icon.Source = value;
        }

        /// <summary>Gets or sets the most child items the item is shown expanded with.</summary>
        public int MaximumCountToExpand
        {
            get => _maximumCountToExpand;
            set
            {
                _maximumCountToExpand = value;
                UpdateExpansion();
            }
        }

        private void UpdateExpansion()
        {
            IsExpanded = ChildItems.Count > 0 && ChildItems.Count <= MaximumCountToExpand;
        }
    }

    /// <summary>
    /// The shell's tree of data types: its items are <see cref="DataTypeTreeViewItem"/>s (each its own container).
    /// </summary>
    public class ShellDataTypeTreeView : ShellTreeView
    {
    }
}
