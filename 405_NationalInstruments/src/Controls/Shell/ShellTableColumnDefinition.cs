using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Describes a column of a <see cref="ShellTable"/>: its width, its header and its header grouping. The table's header
    /// grid holds the column's <see cref="HeaderGridColumnDefinition"/>; every row grid holds a column that follows the
    /// width the header column takes.
    /// </summary>
    public class ShellTableColumnDefinition : ShellTableDefinitionBase
    {
        /// <summary>
        /// Identifies the Header property.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(ShellTableColumnDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the HeaderTemplate property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(ShellTableColumnDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the HeaderGrouping property.
        /// </summary>
        public static readonly DependencyProperty HeaderGroupingProperty =
            DependencyProperty.Register("HeaderGrouping", typeof(object), typeof(ShellTableColumnDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the HeaderGroupingTemplate property.
        /// </summary>
        public static readonly DependencyProperty HeaderGroupingTemplateProperty =
            DependencyProperty.Register("HeaderGroupingTemplate", typeof(DataTemplate), typeof(ShellTableColumnDefinition), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the RowColumnMaxWidth property: the width a row's cell starting in this column may take.
        /// </summary>
        public static readonly DependencyProperty RowColumnMaxWidthProperty =
            DependencyProperty.Register("RowColumnMaxWidth", typeof(double), typeof(ShellTableColumnDefinition), new PropertyMetadata(double.PositiveInfinity));

        private static readonly DependencyProperty RowColumnWidthProperty =
            DependencyProperty.Register("RowColumnWidth", typeof(GridLength), typeof(ShellTableColumnDefinition), new PropertyMetadata(GridLength.Auto));

        private static readonly DependencyProperty HeaderColumnWidthProperty =
            DependencyProperty.Register("HeaderColumnWidth", typeof(GridLength), typeof(ShellTableColumnDefinition), new PropertyMetadata(GridLength.Auto));

        private GridLength _width = new GridLength(1, GridUnitType.Star);
        private double _minWidth;
        private double _maxWidth = double.PositiveInfinity;
        private ColumnDefinition _headerGridColumnDefinition;

        /// <summary>
        /// Gets or sets the width of the column in the header grid (star widths share the table's width).
        /// </summary>
        public GridLength Width
        {
            get { return _width; }
            set
            {
                VerifyNotSealed();
                _width = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the column.
        /// </summary>
        public double MinWidth
        {
            get { return _minWidth; }
            set
            {
                VerifyNotSealed();
                _minWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of the column.
        /// </summary>
        public double MaxWidth
        {
            get { return _maxWidth; }
            set
            {
                VerifyNotSealed();
                _maxWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the header content.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template of the header.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the header grouping content: a grouping header spans from this column to the next column that
        /// has one.
        /// </summary>
        public object HeaderGrouping
        {
            get { return GetValue(HeaderGroupingProperty); }
            set { SetValue(HeaderGroupingProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template of the header grouping.
        /// </summary>
        public DataTemplate HeaderGroupingTemplate
        {
            get { return (DataTemplate)GetValue(HeaderGroupingTemplateProperty); }
            set { SetValue(HeaderGroupingTemplateProperty, value); }
        }

        /// <summary>
        /// Gets the width a row's cell starting in this column may take.
        /// </summary>
        public double RowColumnMaxWidth
        {
            get { return (double)GetValue(RowColumnMaxWidthProperty); }
        }

        /// <summary>
        /// Gets the index of the column in its table.
        /// </summary>
        public int ColumnIndex { get; private set; } = -1;

        /// <summary>
        /// Gets whether the column shows a header.
        /// </summary>
        public bool HasHeader
        {
            get { return Header != null || HeaderTemplate != null; }
        }

        /// <summary>
        /// Gets whether a header grouping starts at this column.
        /// </summary>
        public bool HasHeaderGrouping
        {
            get { return HeaderGrouping != null || HeaderGroupingTemplate != null; }
        }

        /// <summary>
        /// Gets the column of the table's header grid: it has this definition's width, and its actual width sets the
        /// width of the column in every row.
        /// </summary>
        public ColumnDefinition HeaderGridColumnDefinition
        {
            get
            {
                return _headerGridColumnDefinition ?? (_headerGridColumnDefinition = new ColumnDefinition
                {
                    Width = Width,
                    MinWidth = MinWidth,
                    MaxWidth = MaxWidth
                });
            }
        }

        /// <summary>
        /// Creates a grid column that follows the width of the header column: for a header grouping grid, the header
        /// column's width; for a row, that width plus the extra width the table gives the column.
        /// </summary>
        /// <param name="isHeaderGrouping">Whether the column is for the header grouping grid.</param>
        public ColumnDefinition ToGridColumnDefinition(bool isHeaderGrouping)
        {
            var result = new ColumnDefinition();
            var widthProperty = isHeaderGrouping ? HeaderColumnWidthProperty : RowColumnWidthProperty;
            BindingOperations.SetBinding(result, ColumnDefinition.WidthProperty, new Binding(widthProperty.Name) { Source = this });
            return result;
        }

        /// <summary>
        /// Takes the actual width of the header column for the rows, adding an extra width (the last column takes the
        /// space of the hidden scroll bar).
        /// </summary>
        /// <param name="extraWidth">The width added to the row columns.</param>
        internal void UpdateRowColumnWidth(double extraWidth)
        {
            var headerWidth = HeaderGridColumnDefinition.ActualWidth;
            SetValueIfChanged(HeaderColumnWidthProperty, new GridLength(headerWidth));
            SetValueIfChanged(RowColumnWidthProperty, new GridLength(headerWidth + extraWidth));
            SetValueIfChanged(RowColumnMaxWidthProperty, headerWidth + extraWidth);
        }

        internal void SetColumnIndex(int index)
        {
            ColumnIndex = index;
        }

        /// <summary>
        /// Setting an equal value would start another layout pass from the header grid's LayoutUpdated.
        /// </summary>
        private void SetValueIfChanged(DependencyProperty property, object value)
        {
            if (!Equals(GetValue(property), value))
            {
                SetValue(property, value);
            }
        }
    }
}
