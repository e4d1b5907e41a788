using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A dictionary containing default cell templates for the SCT grid.
    /// </summary>
    public partial class DefaultCellTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
    {
        /// <summary>
        /// The width of the tree expander.
        /// </summary>
        public const double TreeExpanderWidth = 18;

        /// <summary>
        /// The right margin of the tree expander.
        /// </summary>
        public const double TreeExpanderMarginRight = 0;

        /// <summary>
        /// The indentation applied per ancestor in a tree column.
        /// </summary>
        public const int IndentPerAncestor = 16;

        /// <summary>
        /// Gets the key used to retrieve the grid's header template.
        /// </summary>
        public static readonly string HeaderTemplateKey = "HeaderTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's header template in all caps.
        /// </summary>
        public static readonly string AllCapsHeaderTemplateKey = "AllCapsHeaderTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's header checkbox template.
        /// </summary>
        public static readonly string CheckboxHeaderTemplateKey = "CheckboxHeaderTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default cell template for column's with a Tree configuration.
        /// </summary>
        public static readonly string TreeTemplateKey = "TreeTemplate";

        /// <summary>
        /// Gets the key used to retrieve the template for tree columns that use icons.
        /// </summary>
        public static readonly string TreeWithIconTemplateKey = "TreeWithIconTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's drap/drop handle cell template.
        /// </summary>
        public static readonly string DragDropTemplateKey = "DragDropTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default cell template for string type columns.
        /// </summary>
        public static readonly string StringTemplateKey = "StringTemplate";

        /// <summary>
        /// Gets the key used to retrieve the string template for columns that use icons.
        /// </summary>
        public static readonly string StringWithIconTemplateKey = "StringWithIconTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default read-only cell template for string type columns.
        /// </summary>
        public static readonly string StringReadOnlyTemplateKey = "StringReadOnlyTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's string cell editing template.
        /// </summary>
        public static readonly string StringEditingTemplateKey = "StringEditingTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's combo box cell template.
        /// </summary>
        public static readonly string ComboBoxPreviewTemplateKey = "ComboBoxPreviewTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default cell template for number type columns.
        /// </summary>
        public static readonly string NumericTemplateKey = "NumericTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default read-only cell template for number type columns.
        /// </summary>
        public static readonly string NumericReadOnlyTemplateKey = "NumericReadOnlyTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's numeric cell editing template.
        /// </summary>
        public static readonly string NumericEditingTemplateKey = "NumericEditingTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's default cell template for bool type columns.
        /// </summary>
        public static readonly string BooleanTemplateKey = "BooleanTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's desired boolean type template meant to be larger.
        /// </summary>
        public static readonly string BigBooleanTemplateKey = "BigBooleanTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's template for polymorphic columns cells.
        /// </summary>
        public static readonly string PolymorphicTemplateKey = "PolymorphicTemplate";

        /// <summary>
        /// Gets the key used to retrieve the grid's combo box style
        /// </summary>
        public static readonly string ComboBoxStyleKey = "ComboBoxStyle";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="double"/> columns
        /// </summary>
        public static readonly string NumericDoubleIndicatorTemplateKey = "NumericDoubleIndicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="double"/> columns
        /// </summary>
        public static readonly string NumericDoubleControlTemplateKey = "NumericDoubleControl";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="float"/> columns
        /// </summary>
        public static readonly string NumericSingleIndicatorTemplateKey = "NumericSingleIndicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="float"/> columns
        /// </summary>
        public static readonly string NumericSingleControlTemplateKey = "NumericSingleControl";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="long"/> columns
        /// </summary>
        public static readonly string NumericInt64IndicatorTemplateKey = "NumericInt64Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="long"/> columns
        /// </summary>
        public static readonly string NumericInt64ControlTemplateKey = "NumericInt64Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="ulong"/> columns
        /// </summary>
        public static readonly string NumericUInt64IndicatorTemplateKey = "NumericUInt64Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="ulong"/> columns
        /// </summary>
        public static readonly string NumericUInt64ControlTemplateKey = "NumericUInt64Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric texbox cell template for <see cref="int"/> columns
        /// </summary>
        public static readonly string NumericInt32ControlTemplateKey = "NumericInt32Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="int"/> columns
        /// </summary>
        public static readonly string NumericInt32IndicatorTemplateKey = "NumericInt32Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="uint"/> columns
        /// </summary>
        public static readonly string NumericUInt32ControlTemplateKey = "NumericUInt32Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="uint"/> columns
        /// </summary>
        public static readonly string NumericUInt32IndicatorTemplateKey = "NumericUInt32Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="short"/> columns
        /// </summary>
        public static readonly string NumericInt16ControlTemplateKey = "NumericInt16Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="short"/> columns
        /// </summary>
        public static readonly string NumericInt16IndicatorTemplateKey = "NumericInt16Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="ushort"/> columns
        /// </summary>
        public static readonly string NumericUInt16ControlTemplateKey = "NumericUInt16Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="ushort"/> columns
        /// </summary>
        public static readonly string NumericUInt16IndicatorTemplateKey = "NumericUInt16Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="sbyte"/> columns
        /// </summary>
        public static readonly string NumericInt8ControlTemplateKey = "NumericInt8Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="sbyte"/> columns
        /// </summary>
        public static readonly string NumericInt8IndicatorTemplateKey = "NumericInt8Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's control numeric textbox cell template for <see cref="byte"/>columns
        /// </summary>
        public static readonly string NumericUInt8ControlTemplateKey = "NumericUInt8Control";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="byte"/> columns
        /// </summary>
        public static readonly string NumericUInt8IndicatorTemplateKey = "NumericUInt8Indicator";

        /// <summary>
        /// Gets the key used to retrieve the grid's indicator numeric textbox cell template for <see cref="PrecisionDateTime"/> columns
        /// </summary>
        public static readonly string PrecisionDateTimeTemplateKey = "PrecisionDateTimeTemplate";

        /// <summary>
        /// Constructs the default cell template dictionary.
        /// </summary>
        public DefaultCellTemplateProvider()
        {
            // Loads the XAML resources. Every key must match an x:Key there, because the indexer
            // returns null for a missing key and the template is then null.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the default column header template in the case that no other
        /// column header template can be found.
        /// </summary>
        /// <param name="column">The column whose header content will be displayed in this template.</param>
        /// <returns>The DataTemplate to use as the column header.</returns>
        public virtual DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            // Always the all-caps template. The column is not consulted, and HeaderTemplateKey is
            // not used here.
            return (DataTemplate)this[AllCapsHeaderTemplateKey];
        }

        /// <summary>
        /// Gets the data template to use to render a cell in the column, in the event
        /// that no other DataTemplate can be found.  By default, this function maps the
        /// column's .NET type to specific data templates, which can be overwritten/overriden to
        /// provide type specific templates.
        /// </summary>
        /// <param name="column">The column to find a DataTemplate for.</param>
        /// <returns>The DataTemplate to use to render table cells that use this column.</returns>
        public virtual DataTemplate GetCellTemplate(IDataColumn column)
        {
            // The checks run in order and the first match wins, so reordering them changes which
            // template a column gets.
            if (column is TreeColumn)
            {
                // UseIconsInTreeView is read on each call, so it must be set before templates are
                // requested.
                return UseIconsInTreeView
                    ? (DataTemplate)this[TreeWithIconTemplateKey]
                    : (DataTemplate)this[TreeTemplateKey];
            }
            // Without icons, a PathColumn falls through to the type checks below.
            if (column is PathColumn && UseIconsInTreeView)
            {
                return (DataTemplate)this[StringWithIconTemplateKey];
            }
            if (column is DragDropColumn)
            {
                return (DataTemplate)this[DragDropTemplateKey];
            }
            // Bool columns get this template whether or not they are read-only.
            // BigBooleanTemplateKey is never chosen here.
            if (column.Type == typeof(bool))
            {
                return (DataTemplate)this[BooleanTemplateKey];
            }
            // Tested before the enum and available-value check, so a polymorphic column never gets
            // the combo box preview.
            if (column.IsPolymorphic())
            {
                return (DataTemplate)this[PolymorphicTemplateKey];
            }
            // A null AvailableValues counts as empty. Read-only enum or list columns still get the
            // combo box preview, and a numeric column with available values gets it instead of a
            // numeric template.
            if ((column.Type.IsEnum || column.AvailableValues?.Any() == true))
            {
                return (DataTemplate)this[ComboBoxPreviewTemplateKey];
            }
            // Only the generic numeric templates are chosen here, never the per-type ones from
            // GetNumericDataTemplate.
            if (column.IsNumericType())
            {
                if (!column.IsReadOnly)
                {
                    return (DataTemplate)this[NumericTemplateKey];
                }

                return (DataTemplate)this[NumericReadOnlyTemplateKey];
            }
            // PrecisionDateTime uses one template whether or not the column is read-only.
            if (column.Type == typeof(PrecisionDateTime))
            {
                return (DataTemplate)this[PrecisionDateTimeTemplateKey];
            }
            // Any type not matched above falls back to a string template.
            if (!column.IsReadOnly)
            {
                return (DataTemplate)this[StringTemplateKey];
            }

            return (DataTemplate)this[StringReadOnlyTemplateKey];
        }

        /// <summary>
        /// Gets a value indicating whether or not to display icons in the tree view.
        /// </summary>
        public bool UseIconsInTreeView { get; set; }
        
        /// <summary>
        /// Gets the correct numeric template depending on data type.
        /// </summary>
        public DataTemplate GetNumericDataTemplate(IDataColumn column)
        {
            DataTemplate dataTemplate;
            // Type.GetTypeCode returns the underlying integral code for an enum type, so an enum
            // column gets the matching integer template here. Nullable types report
            // TypeCode.Object and decimal reports TypeCode.Decimal, so both fall to the default
            // case.
            switch (Type.GetTypeCode(column.Type))
            {
                case TypeCode.Double:
                    // Read-only columns get the indicator template and writable ones the control
                    // template. The same rule holds for every case below.
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericDoubleIndicatorTemplateKey]
                        : (DataTemplate)this[NumericDoubleControlTemplateKey];
                    break;
                case TypeCode.Single:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericSingleIndicatorTemplateKey]
                        : (DataTemplate)this[NumericSingleControlTemplateKey];
                    break;
                case TypeCode.Int64:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericInt64IndicatorTemplateKey]
                        : (DataTemplate)this[NumericInt64ControlTemplateKey];
                    break;
                case TypeCode.UInt64:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericUInt64IndicatorTemplateKey]
                        : (DataTemplate)this[NumericUInt64ControlTemplateKey];
                    break;
                case TypeCode.Int32:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericInt32IndicatorTemplateKey]
                        : (DataTemplate)this[NumericInt32ControlTemplateKey];
                    break;
                case TypeCode.UInt32:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericUInt32IndicatorTemplateKey]
                        : (DataTemplate)this[NumericUInt32ControlTemplateKey];
                    break;
                case TypeCode.Int16:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericInt16IndicatorTemplateKey]
                        : (DataTemplate)this[NumericInt16ControlTemplateKey];
                    break;
                case TypeCode.UInt16:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericUInt16IndicatorTemplateKey]
                        : (DataTemplate)this[NumericUInt16ControlTemplateKey];
                    break;
                // SByte and Byte use the Int8 and UInt8 keys.
                case TypeCode.SByte:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericInt8IndicatorTemplateKey]
                        : (DataTemplate)this[NumericInt8ControlTemplateKey];
                    break;
                case TypeCode.Byte:
                    dataTemplate = column.IsReadOnly
                        ? (DataTemplate)this[NumericUInt8IndicatorTemplateKey]
                        : (DataTemplate)this[NumericUInt8ControlTemplateKey];
                    break;
                default:
                    // Callers must handle null for types with no per-type numeric template.
                    dataTemplate = null;
                    break;
            }
            return dataTemplate;
        }
    }
}
