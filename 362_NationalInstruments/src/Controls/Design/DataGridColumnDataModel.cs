/*
 * Wraps one data grid column model for the columns editor, keeping an editable copy of its header
 * and an index into the list of column types, and raises PropertyChanged when either is set. The
 * editor data model handles that event by writing both values back to the column model inside a
 * transaction, calling SetColumnType to rebuild the column element. A second class supplies
 * factory methods that build new column elements: text boxes get zero minimum height, and the
 * selectors start with one item built from default values.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Provides the Data Model for columns inside the DataGridColumnsEditor
    /// </summary>
    public class DataGridColumnDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Index into _columnTypes of the column element's type, derived in the constructor from
        /// the element's runtime type.
        /// </summary>
        private int _columnType;
        private string _header;
        private readonly IReadOnlyList<DataGridColumnType> _columnTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnDataModel"/> class
        /// </summary>
        /// <param name="element">The LVDataGridColumn model</param>
        /// <param name="columnTypes">The set of possible column types</param>
        public DataGridColumnDataModel(LVDataGridColumnModel element, IReadOnlyList<DataGridColumnType> columnTypes)
        {
            ColumnModel = element;
            // The header is copied once here, so later changes made directly to ColumnModel.Header
            // do not show up in this wrapper.
            _header = ColumnModel.Header;
            _columnTypes = columnTypes;
            var modelType = ColumnModel.ColumnElement.GetType();
            // Matching is on the exact runtime type, so a subclass of a listed ElementType does
            // not match, and FirstOrDefault gives null when nothing matches.
            var model = columnTypes.FirstOrDefault(c => c.ElementType == modelType);
            _columnType = ListHelper.IndexOf(columnTypes, model);
        }

        internal LVDataGridColumnModel ColumnModel { get; }

        /// <summary>
        /// Gets or sets the header for this model element
        /// </summary>
        public string Header
        {
            get { return _header; }
            set
            {
                // The stored header may differ from the assigned one when it collides with another
                // column's header.
                _header = UniquifiedHeader(value);
                RaisePropertyChanged("Header");
            }
        }

        private string UniquifiedHeader(string header)
        {
            var columnsModel = ColumnModel.DataGridOwner;
            if (columnsModel != null)
            {
                // The other columns' headers are passed without this column, so keeping its own
                // current name is not treated as a clash.
                return NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(columnsModel.Columns.Where(x =>
                    x != ColumnModel).Select(x => x.Header), header);
            }
            // With no owning grid, the header is stored unchanged.
            return header;
        }

        /// <summary>
        /// Gets or sets the column type for this model element
        /// </summary>
        public int ColumnType
        {
            get { return _columnType; }
            set
            {
                // The setter only records the index and notifies listeners; the column element is
                // rebuilt when the editor's handler calls SetColumnType.
                _columnType = value;
                RaisePropertyChanged("ColumnType");
            }
        }

        internal void SetColumnType(int value)
        {
            var currentType = ColumnModel.ColumnElement.GetType();
            // An out-of-range index falls back to the first type; with three types, 5 or -1 both
            // become 0.
            if (value < 0 || value >= _columnTypes.Count)
            {
                value = 0;
            }
            // A new element is always created, even when the type is unchanged, so the previous
            // element's settings are replaced.
            ColumnModel.ColumnElement = _columnTypes[value].ElementFactoryMethod(ElementCreateInfo.ForNew);

            // The grid's items source is refreshed, using the column's Index, only when the
            // element's type differs from before.
            if (ColumnModel.ColumnElement.GetType() != currentType)
            {
                ColumnModel.DataGridOwner.UpdateItemsSource(
                    ColumnsCollectionModificationType.TypeChanged, ColumnModel.Index);
            }
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary> Raises the <see cref="PropertyChanged" /> event for a specific property.</summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    // A couple of special ways we create elements when we are new.
    internal class LVDataGridColumnElementCreationHelper
    {
        public static NumericTextBoxModel CreateNumericTextBox(IElementCreateInfo info)
        {
            // Set the min height the same as in data grid.
            var model = NumericTextBoxModel.Create(info);
            model.MinHeight = 0;
            return model;
        }

        public static StringControlModel CreateStringControl(IElementCreateInfo info)
        {
            // Set the min height the same as in data grid.
            var model = StringControlModel.Create(info);
            model.MinHeight = 0;
            return model;
        }

        public static ComboBoxSelectorModel CreateComboBoxSelector(IElementCreateInfo info)
        {
            var model = ComboBoxSelectorModel.Create(info);

            // The selector's properties are set explicitly to their declared defaults rather than
            // left as they came from Create.
            model.ValueType = (ValriTor)model.DefaultValue(LVSelectorModel.ValueTypeSymbol);
            model.VisualMode = (SelectorVisualMode)model.DefaultValue(LVSelectorModel.VisualModeSymbol);
            model.IsTypeAheadEnabled = (bool)model.DefaultValue(LVSelectorModel.IsTypeAheadEnabledSymbol);
            model.AllowUndefinedValueEntry = (bool)model.DefaultValue(LVSelectorModel.AllowUndefinedValueEntrySymbol);
            // One item with default value and display value is added so the new selector does not
            // start empty.
            var newItem = (ComboBoxSelectorInfoModel)model.CreateInfoModel();
            newItem.DisplayValue = newItem.DefaultValue(SelectorInfoModel.DisplayValueSymbol);
            newItem.Value = newItem.DefaultValue(SelectorInfoModel.ValueSymbol);
            model.AddSelectorInfo(newItem);
            return model;
        }

        public static EnumSelectorModel CreateEnumSelector(IElementCreateInfo info)
        {
            var model = EnumSelectorModel.Create(info);
            var newItem = (EnumSelectorInfoModel)model.CreateInfoModel();
            newItem.ValueType = (ValriTor)newItem.DefaultValue(SelectorInfoModel.ValueTypeSymbol);

            newItem.Value = newItem.DefaultValue(SelectorInfoModel.ValueSymbol);
            newItem.DisplayValue = newItem.DefaultValue(SelectorInfoModel.DisplayValueSymbol);
            model.AddSelectorInfo(newItem);
            // The enum data type is regenerated after the item is added so that it includes that
            // item.
            NationalInstruments.DataTypes.ValriTor selectorDatatype = SelectorHelpers.RegenerateEnumType(model);
            model.UpdateDataType(model, selectorDatatype);
            return model;
        }

        public static RingSelectorModel CreateRingSelector(IElementCreateInfo info)
        {
            var model = RingSelectorModel.Create(info);
            model.ValueType = (ValriTor)model.DefaultValue(LVSelectorModel.ValueTypeSymbol);
            model.IsTypeAheadEnabled = (bool)model.DefaultValue(LVSelectorModel.IsTypeAheadEnabledSymbol);
            model.AllowUndefinedValueEntry = (bool)model.DefaultValue(LVSelectorModel.AllowUndefinedValueEntrySymbol);
            model.AllowNonSequentialValues = (bool)model.DefaultValue(RingSelectorModel.AllowNonSequentialValuesSymbol);
            var newItem = (RingSelectorInfoModel)model.CreateInfoModel();

            newItem.ValueType = (ValriTor)newItem.DefaultValue(SelectorInfoModel.ValueTypeSymbol);
            newItem.Value = newItem.DefaultValue(SelectorInfoModel.ValueSymbol);
            newItem.DisplayValue = newItem.DefaultValue(SelectorInfoModel.DisplayValueSymbol);
            model.AddSelectorInfo(newItem);
            return model;
        }

        public static StatusIndicatorModel CreateStatusIndicator(IElementCreateInfo info)
        {
            // No adjustments are made to this element.
            var model = StatusIndicatorModel.Create(info);
            return model;
        }
    }

}
