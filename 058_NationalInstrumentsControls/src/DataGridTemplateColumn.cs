using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Primitives.Tables.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A <see cref="DataGrid"/> column whose cells show a template over the data context its providers make.
    /// </summary>
    public class DataGridTemplateColumn : DataGridColumn
    {
        /// <summary>Identifies the <see cref="CellTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register(
            nameof(CellTemplate), typeof(DataTemplate), typeof(DataGridTemplateColumn), new PropertyMetadata(null, TemplateChangedShim));

        /// <summary>Identifies the <see cref="CellEditingTemplate"/> dependency property.</summary>
        public static readonly DependencyProperty CellEditingTemplateProperty = DependencyProperty.Register(
            nameof(CellEditingTemplate), typeof(DataTemplate), typeof(DataGridTemplateColumn), new PropertyMetadata(null, TemplateChangedShim));

        /// <summary>Initializes a new instance of the <see cref="DataGridTemplateColumn"/> class with no providers.</summary>
        public DataGridTemplateColumn()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="DataGridTemplateColumn"/> class over a property of the items.</summary>
        public DataGridTemplateColumn(PropertyDescriptor valueProperty)
            : this(valueProperty, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridTemplateColumn"/> class over a property of the items, with more
        /// properties that each cell's data context carries; the same provider makes the header's data context.
        /// </summary>
        public DataGridTemplateColumn(PropertyDescriptor valueProperty, IEnumerable<PropertyDescriptor> cellProperties)
        {
            var provider = cellProperties == null
                ? new PropertyDescriptorCellDataContextProvider(valueProperty, this)
                : new PropertyDescriptorCellDataContextProvider(valueProperty, cellProperties, this);
            CellDataContextProvider = provider;
            HeaderDataContextProvider = provider;
        }

        /// <summary>Gets or sets the template of a cell that is not edited.</summary>
        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }

        /// <summary>Gets or sets the template of a cell that is edited; without one the cell template is edited in place.</summary>
        public DataTemplate CellEditingTemplate
        {
            get { return (DataTemplate)GetValue(CellEditingTemplateProperty); }
            set { SetValue(CellEditingTemplateProperty, value); }
        }

        /// <summary>Gets or sets the appearance the column gives its cells when they are drawn.</summary>
        public ICellRenderer DefaultCellAppearance { get; set; }

        /// <summary>Gets or sets the provider of the data context of the column's cells.</summary>
        public ICellDataContextProvider CellDataContextProvider { get; set; }

        /// <summary>Gets or sets the provider of the data context of the column's header.</summary>
        public ICellDataContextProvider HeaderDataContextProvider { get; set; }

        private static void TemplateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DataGridTemplateColumn)d).OnTemplatePropertyChanged();
        }

        /// <summary>
        /// Invoked when <see cref="CellTemplate"/> or <see cref="CellEditingTemplate"/> changes; the grid draws its cells again.
        /// </summary>
        protected virtual void OnTemplatePropertyChanged()
        {
            InvalidateDataGridRender();
        }
    }
}
