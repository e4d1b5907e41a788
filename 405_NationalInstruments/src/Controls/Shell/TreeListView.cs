using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

// Written new (declared in no part): the tree whose rows are split in columns, which the menu document's editor of part
// 318 lists the menu's items in (one row a menu item, its columns the item's name, tag, shortcut and type).
namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A tree view whose items show their data in the cells of <see cref="Columns"/> (a grid view row each), with their
    /// children below them.
    /// </summary>
    public class TreeListView : TreeView
    {
        /// <summary>Gets the columns of the rows.</summary>
        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride() => new TreeListViewItem();

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListViewItem;
    }

    /// <summary>
    /// A row of a <see cref="TreeListView"/>: its header is a grid view row (the template's PART_Header) in the tree's
    /// columns, indented by its level, with a button that expands it when it has children; its children follow.
    /// </summary>
    public class TreeListViewItem : TreeViewItem
    {
        /// <summary>The indentation of a level of the tree.</summary>
        public const double LevelIndent = 16;

        /// <summary>ItemsControl's internal setter of a container's alternation index, which the tree sets itself for the
        /// rows that are visible.</summary>
        public static readonly MethodInfo SetAlternationIndexMethod =
            typeof(ItemsControl).GetMethod("SetAlternationIndex", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(DependencyObject), typeof(int) }, null);

        private static readonly ControlTemplate DefaultTemplate = CreateTemplate();

        /// <summary>Initializes a new instance of the <see cref="TreeListViewItem"/> class.</summary>
        public TreeListViewItem()
        {
            Template = DefaultTemplate;
        }

        /// <summary>Gets the level of the row: 0 for a row of the tree, one more for each parent row.</summary>
        public int Level => ItemsControlFromItemContainer(this) is TreeListViewItem parent ? parent.Level + 1 : 0;

        /// <summary>Gets the tree of the row.</summary>
        public TreeListView ParentTreeListView
        {
            get
            {
                ItemsControl owner = ItemsControlFromItemContainer(this);
                while (owner is TreeListViewItem parent)
                {
                    owner = ItemsControlFromItemContainer(parent);
                }
                return owner as TreeListView;
            }
        }

        /// <summary>Gives the visible rows below this one (when it is expanded) their alternation indexes, one after another
        /// from <paramref name="startIndex"/>, each row's children after it.</summary>
        /// <param name="startIndex">The alternation index of the first child row.</param>
        public void SetAlternationIndexes(int startIndex)
        {
            SetChildAlternationIndexes(startIndex);
        }

        private int SetChildAlternationIndexes(int index)
        {
            var count = ParentTreeListView?.AlternationCount ?? 0;
            if (count == 0 || !IsExpanded)
            {
                return index;
            }
            foreach (var item in Items)
            {
                if (ItemContainerGenerator.ContainerFromItem(item) is TreeListViewItem child && child.Visibility == Visibility.Visible)
                {
                    SetAlternationIndexMethod.Invoke(null, new object[] { child, index % count });
                    index = child.SetChildAlternationIndexes((index + 1) % count);
                }
            }
            return index;
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride() => new TreeListViewItem();

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListViewItem;

        private static ControlTemplate CreateTemplate()
        {
            var expander = new FrameworkElementFactory(typeof(ToggleButton));
            expander.SetValue(WidthProperty, LevelIndent);
            expander.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(IsExpanded)) { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            expander.SetBinding(VisibilityProperty, new Binding(nameof(HasItems)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new HiddenWhenFalseConverter() });

            var header = new FrameworkElementFactory(typeof(GridViewRowPresenter), "PART_Header");
            header.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(Header)) { RelativeSource = RelativeSource.TemplatedParent });
            header.SetBinding(GridViewRowPresenterBase.ColumnsProperty, new Binding(nameof(TreeListView.Columns)) { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(TreeListView), 1) });

            var row = new FrameworkElementFactory(typeof(DockPanel));
            row.SetBinding(MarginProperty, new Binding(nameof(Level)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new IndentConverter() });
            row.AppendChild(expander);
            row.AppendChild(header);

            var rowBorder = new FrameworkElementFactory(typeof(Border));
            rowBorder.SetBinding(Border.BackgroundProperty, new Binding(nameof(Background)) { RelativeSource = RelativeSource.TemplatedParent });
            rowBorder.AppendChild(row);

            var children = new FrameworkElementFactory(typeof(ItemsPresenter), "ItemsHost");
            children.SetBinding(VisibilityProperty, new Binding(nameof(IsExpanded)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });

            var root = new FrameworkElementFactory(typeof(StackPanel));
            root.AppendChild(rowBorder);
            root.AppendChild(children);
            return new ControlTemplate(typeof(TreeListViewItem)) { VisualTree = root };
        }

        private sealed class IndentConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => new Thickness((value is int level ? level : 0) * LevelIndent, 0, 0, 0);

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => throw new System.NotSupportedException();
        }

        private sealed class HiddenWhenFalseConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => value is bool visible && visible ? Visibility.Visible : Visibility.Hidden;

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
                => throw new System.NotSupportedException();
        }
    }
}
