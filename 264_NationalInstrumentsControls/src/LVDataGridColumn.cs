using System;
using System.Collections;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a column within an <see cref="LVDataGrid"/>.
    /// </summary>
    public class LVDataGridColumn : DataGridTemplateColumn
    {
        private IComparer _columnComparer;

        public static readonly DependencyProperty ItemValueIndexProperty = DependencyProperty.Register(
            "ItemValueIndex",
            typeof(int),
            typeof(LVDataGridColumn),
            new PropertyMetadata(0));

        public int ItemValueIndex
        {
            get { return (int)GetValue(ItemValueIndexProperty); }
            set { SetValue(ItemValueIndexProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LVDataGridColumn" /> class.
        /// </summary>
        public LVDataGridColumn()
        {
            // Cell values go through the parent grid, which maps the view row to the source row
            // and builds edited rows.
            var propertyDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableIndex>(
                "Value",
                GetCellValue,
                SetCellValue);

            // A row counts as allocated only when it lies within the source; with no parent or
            // source the lifted comparison gives false.
            var isAllocatedDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<TableIndex>(
                "IsAllocated",
                x => x.RowIndex < ParentDataGrid?.ItemsSource?.Count);

            CellDataContextProvider = new TableIndexDataContextProvider(
                propertyDescriptor,
                this,
                isAllocatedDescriptor.MakeEnumerable());

            HeaderTemplate = DataGridDefaultColumnProvider.DefaultColumnHeaderTemplate;
            var headerDescriptor = PropertyDescriptorHelpers.CreateDelegatingDescriptor<DataGridColumn>(nameof(DataGridColumn.Header), item => item.Header);
            HeaderDataContextProvider = new PropertyDescriptorCellDataContextProvider(
                headerDescriptor,
                this);
        }

        /// <summary>
        /// Gets or sets the IValueProvider that supplies the default value of the column data type.
        /// </summary>
        public IValueProvider DefaultColumnTypeValueProvider { get; set; }

        /// <summary>
        /// Gets or sets the LVDataGrid that the column belongs to.
        /// </summary>
        protected LVDataGrid ParentDataGrid
        {
            get { return base.ParentDataGrid as LVDataGrid; }
            set { base.ParentDataGrid = value; }
        }

        /// <summary>
        /// Invoked when the column templates are changed.
        /// </summary>
        protected override void OnTemplatePropertyChanged()
        {
            base.OnTemplatePropertyChanged();
            // The cached comparer comes from the cell template, so a template change must clear it
            // for rebuilding.
            _columnComparer = null;
        }

        /// <summary>
        /// Sets the IValueProvider which supplies the default column type value with a given System.Type.
        /// </summary>
        /// <param name="type">System.Type of the lvDataGridColumn model.</param>
        public void SetDefaultValueType(Type type)
        {
            DefaultColumnTypeValueProvider = new DefaultValueProvider(type);
        }

        /// <summary>
        /// The comparer is built once from a loaded instance of the cell template, and stays null
        /// when the element offers no IComparer. A null result is not cached, so the template is
        /// loaded again on the next access.
        /// </summary>
        internal IComparer ColumnComparer => _columnComparer ?? (_columnComparer = TryGetComparerFromColumnElement(TryGetColumnElementFromCellTemplate()));

        private FrameworkElement TryGetColumnElementFromCellTemplate()
        {
            if (CellTemplate == null)
            {
                return null;
            }

            var loader = new TabularCellLoader(CellTemplate);
            return loader.LoadFrameworkElement(null);
        }

        private static IComparer TryGetComparerFromColumnElement(FrameworkElement columnElement)
        {
            var services = columnElement as IServiceProvider;
            return services?.GetService<IComparer>();
        }

        private object GetCellValue(TableIndex index)
        {
            return ParentDataGrid?.GetCellValue(index);
        }

        private void SetCellValue(TableIndex index, object value)
        {
            ParentDataGrid?.SetCellValue(index, value);
        }
    }
}
