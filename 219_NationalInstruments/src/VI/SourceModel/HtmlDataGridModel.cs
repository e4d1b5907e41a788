using System;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using LVControl = NationalInstruments.Controls.SourceModel.LVDataGridModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using HtmlPropertyGenerator = NationalInstruments.SourceModel.HtmlPropertyGenerator;
using VisualModel = NationalInstruments.SourceModel.VisualModel;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.HtmlControls.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a model for an HTML DataGrid.
    /// </summary>
    public class HtmlDataGridModel : LVControl, IUpdateFromHtml, IHtmlComponentsHolder
    {
        /// <summary>
        /// Unique string identifying the Extras symbol.
        /// </summary>
        public const string ExtrasName = "Extras";

        /// <summary>
        /// Instance of the Extras symbol.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlDataGridModel>(ExtrasName);

        /// <summary>
        /// The type of control.
        /// </summary>
        private Type _propertyType;

        /// <summary>
        /// Html control model name string.
        /// </summary>
        private const string ModelName = "HtmlDataGrid";

        /// <summary>
        /// The types of columns which can be added to a <see cref="HtmlDataGridModel"/>. This is ordered by the sequence
        /// in which it will appear in the Add Column popup menu. This list mirrors the LVDataGrid column types, but replaces
        /// Textbox/StringControl with an HtmlStringControl.
        /// </summary>
        public static readonly IReadOnlyList<DataGridColumnType> HtmlDataGridColumnTypes =
            new DataGridColumnType[]
        {
            new DataGridColumnType(typeof(HtmlStringControlModel), HtmlStringControlModel.Create,
                label: LocalizedStrings.HtmlDataGridCommands_ColumnType_String),
            new DataGridColumnType(typeof(HtmlNumericTextBoxModel), elementCreateInfo =>
            {
                // The formatter is set after Create, so it overrides whatever Create assigned.
                // Every numeric column starts with this format.
                var modelCreated = HtmlNumericTextBoxModel.Create(elementCreateInfo);
                modelCreated.ValueFormatter = "LV:G6";
                return modelCreated;
            }, label: LocalizedStrings.HtmlDataGridCommands_ColumnType_Numeric),
            new DataGridColumnType(typeof(HtmlCheckBoxModel), HtmlCheckBoxModel.Create,
                label: LocalizedStrings.HtmlDataGridCommands_ColumnType_CheckBox),
            new DataGridColumnType(typeof(HtmlBooleanLEDModel), HtmlBooleanLEDModel.Create,
                label: LocalizedStrings.HtmlDataGridCommands_ColumnType_LED),
            new DataGridColumnType(typeof(HtmlSliderModel), elementCreateInfo =>
            {
                var modelCreated = HtmlSliderModel.Create(elementCreateInfo);
                // The slider label uses the same format string as the numeric column. The thumb
                // tooltip is turned off for grid cells.
                modelCreated.LabelPresenter = "LV:G6";
                modelCreated.ShowThumbTooltip = false;
                return modelCreated;
            }, label: LocalizedStrings.HtmlDataGridCommands_ColumnType_Slider),
            new DataGridColumnType(typeof(HtmlLVLinearProgressBarModel), elementCreateInfo =>
            {
                var modelCreated = HtmlLVLinearProgressBarModel.Create(elementCreateInfo);
                // Progress bar cells start with a fixed 0 to 100 range, regardless of what Create
                // set.
                modelCreated.Minimum = 0;
                modelCreated.Maximum = 100;
                return modelCreated;
            }, label: LocalizedStrings.HtmlDataGridCommands_ColumnType_ProgressBar),
            new DataGridColumnType(typeof(HtmlDropDownSelectorModel),
                // This creator method will initialize the RingSelector with only an option that represents a null value.
                elementCreateInfo =>
                {
                    var selectorModel = HtmlDropDownSelectorModel.Create(elementCreateInfo);
                    // The selector and its single entry both use Int32. Their value types must
                    // agree for the entry to match the selector's values.
                    selectorModel.ValueType = PFTypes.Int32;

                    RingSelectorInfoModel ringSelectorInfoModel = RingSelectorInfoModel.Create(elementCreateInfo);
                    // The placeholder entry has an empty display text and value 0.
                    ringSelectorInfoModel.DisplayValue = string.Empty;
                    ringSelectorInfoModel.ValueType = PFTypes.Int32;
                    ringSelectorInfoModel.Value = 0;

                    // The entry is added before Value is assigned. The -1 below then matches no
                    // entry, leaving nothing selected.
                    selectorModel.AddSelectorInfo(ringSelectorInfoModel);

                    // Set SelectedValue to -1 to set SelectedIndex to -1
                    selectorModel.Value = -1;

                    return selectorModel;
                },
                label: LocalizedStrings.HtmlDataGridCommands_ColumnType_DropDown)
        };

        /// <summary>
        /// Extra attribute to include in Html.
        /// </summary>
        public const string ShowAddRowsToolBarName = "ShowAddRowsToolBar";

        /// <summary>
        /// The property symbol responsible for tracking if AddRowsToolBar is shown.
        /// </summary>
        public static readonly PropertySymbol ShowAddRowsToolBarSymbol =
            UIModel.ExposePropertySymbol<HtmlDataGridModel>(
                                ShowAddRowsToolBarName,
                                defaultValue: true)
                    .WithService(new HtmlPropertyGenerator("show-add-rows-tool-bar", HtmlPropertySerializers.BooleanSerializer))
                    .WithService(new JsonPropertyGenerator("showAddRowsToolBar", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Property name for AllowPaging.
        /// </summary>
        public const string AllowPagingName = "AllowPaging";

        /// <summary>
        /// PropertySymbol for the AllowPaging.
        /// </summary>
        public static readonly PropertySymbol AllowPagingSymbol =
            UIModel.ExposePropertySymbol<HtmlDataGridModel>(
                AllowPagingName,
                defaultValue: false)
                .WithService(new HtmlPropertyGenerator("allow-paging", HtmlPropertySerializers.BooleanSerializer))
                .WithService(new JsonPropertyGenerator("allowPaging", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Property name for AllowFiltering.
        /// </summary>
        public const string AllowFilteringName = "AllowFiltering";

        /// <summary>
        /// PropertySymbol for the AllowFiltering.
        /// </summary>
        public static readonly PropertySymbol AllowFilteringSymbol =
            UIModel.ExposePropertySymbol<HtmlDataGridModel>(
                AllowFilteringName,
                defaultValue: false)
                .WithService(new HtmlPropertyGenerator("allow-filtering", HtmlPropertySerializers.BooleanSerializer))
                .WithService(new JsonPropertyGenerator("allowFiltering", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Property name for AllowGrouping.
        /// </summary>
        public const string AllowGroupingName = "AllowGrouping";

        /// <summary>
        /// PropertySymbol for the AllowGrouping.
        /// </summary>
        public static readonly PropertySymbol AllowGroupingSymbol =
            UIModel.ExposePropertySymbol<HtmlDataGridModel>(
                AllowGroupingName,
                defaultValue: false)
                .WithService(new HtmlPropertyGenerator("allow-grouping", HtmlPropertySerializers.BooleanSerializer))
                .WithService(new JsonPropertyGenerator("allowGrouping", JsonPropertySerializers.BooleanSerializer));

        /// <summary>
        /// Row name for Html data grid.
        /// </summary>
        public const string RowHeightName = "RowHeight";

        /// <summary>
        /// Symbol for row height property for Html data grid.
        /// </summary>
        public static readonly PropertySymbol RowHeightSymbol =
            UIModel.ExposePropertySymbol<HtmlDataGridModel>(
                RowHeightName,
                defaultValue: 0.0)
                 .WithService(new HtmlPropertyGenerator("row-height", HtmlPropertySerializers.DoubleSerializer))
                 .WithService(new JsonPropertyGenerator("rowHeight", JsonPropertySerializers.DoubleSerializer));

        /// <summary>
        /// Static constructor.
        /// </summary>
        static HtmlDataGridModel()
        {
            // Runs once, before the type is first used. It overrides the AlternatingRowBackgrounds
            // metadata with SerializablePropertySymbolMetadata(false) for HtmlDataGridModel only.
            // Base types keep their own metadata.
            TabularControlModel.AlternatingRowBackgroundsSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(false), typeof(HtmlDataGridModel));
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, "http://www.ni.com/Controls.LabVIEW.Design");

        /// <summary>
        /// The XmlParserFactoryMethodAttribute is used by the parser to instantiate a new model of this type.
        /// </summary>
        /// <param name="info">The model information</param>
        /// <returns>The new model</returns>
        [XmlParserFactoryMethod(ModelName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlDataGridModel Create(IElementCreateInfo info)
        {
            // The public constructor runs first, setting RowHeight to 22 and the minimum size.
            // Values read by Init from a saved file can then replace them.
            var htmlDataGrid = new HtmlDataGridModel();
            htmlDataGrid.Init(info);
            return htmlDataGrid;
        }

        /// <inheritdoc />
        public override string ControlProxyKind { get; } = "NationalInstruments.Controls.LVDataGrid";

        /// <summary>
        /// Extra attributes (name/value) to include in HTML.
        /// </summary>
        public IDictionary<string, string> Extras
        {
            get
            {
                // When Extras has never been set, the symbol's default is returned.
                return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(ExtrasSymbol, value);
            }
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            if (name == ExtrasName)
            {
                // Extras is stored as a dictionary but reported as string for its property type.
                // Other names go to LVDataGridModel.
                return typeof(string);
            }

            _propertyType = null;

            if (_propertyType != null)
            {
                return _propertyType;
            }

            return base.GetPropertyType(identifier);
        }

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get => new HtmlXamlHelper();
        }

        /// <summary>
        /// Update from HTML attribute
        /// </summary>
        /// <param name="name">The name of the attribute</param>
        /// <param name="value">The value of the attribute</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Attribute handling is delegated to the data grid extension.
            this.DataGridModelUpdateFromHtmlAttribute(name, value);
        }

        /// <summary>
        /// Gets or sets the value of whether the additional capabilities of adding, duplicating and deleting rows are
        /// available in Web Browser.
        /// Defines whether or not a toolbar allowing for adding, duplicating and deleting rows is shown.
        /// </summary>
        /// <remarks>
        /// The default value is <see langword="true" />.
        /// </remarks>
        public bool ShowAddRowsToolBar
        {
            get
            {
                // Reads true when never set, from the symbol's default.
                return ImmediateValueOrDefault<bool>(ShowAddRowsToolBarSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(ShowAddRowsToolBarSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of AllowPaging.
        /// </summary>
        public bool AllowPaging
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowPagingSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(AllowPagingSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of AllowFiltering.
        /// </summary>
        public bool AllowFiltering
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowFilteringSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(AllowFilteringSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of AllowGrouping.
        /// </summary>
        public bool AllowGrouping
        {
            get
            {
                return ImmediateValueOrDefault<bool>(AllowGroupingSymbol);
            }

            set
            {
                SetOrReplaceImmediateValue(AllowGroupingSymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of row height.
        /// </summary>
        public double RowHeight
        {
            get
            {
                // The symbol default is 0, but the constructor always sets 22 and the setter never
                // stores less than 1. A model built through the constructor therefore never reads
                // 0.
                return ImmediateValueOrDefault<double>(RowHeightSymbol);
            }

            set
            {
                // Min value of 1
                var valueToUpdate = value >= 1 ? value : 1;
                // Values below 1 are raised to 1. For example, 0.5 and -3 both store 1, and 22
                // stays 22. NaN also stores 1, because the comparison fails.
                SetOrReplaceImmediateValue(RowHeightSymbol, valueToUpdate);
            }
        }

        /// <inheritdoc />
        IEnumerable<Element> IHtmlComponentsHolder.GetChildComponents => Components.OfType<HtmlDataGridColumnModel>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public HtmlDataGridModel()
        {
            // Set the default row height of HTML grids to 22 px.
            RowHeight = 22.0;
            // New grids cannot be sized below 125 wide and 100 high.
            MinWidth = 125;
            MinHeight = 100;
        }

        /// <inheritdoc />
        public override LVDataGridColumnModel CreateColumnModel()
        {
            // Each new column copies the grid's Font into its content font at creation time.
            var columnHtml = HtmlDataGridColumnModel.Create(ElementCreateInfo.ForNew);
            columnHtml.ContentFont = Font;
            return columnHtml;
        }

        /// <summary>
        /// Gets a enumerable that represents the types of columns which can be added to a <see cref="LVDataGridModel"/>.
        /// </summary>
        protected override IEnumerable<DataGridColumnType> DataGridColumnTypes => HtmlDataGridColumnTypes;

        /// <summary>
        /// Returns <see langword="true"/> if the specified <paramref name="type"/> is an acceptable one for adding a column to the
        /// DataGrid.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override bool IsAcceptableColumnType(ValriTor type)
        {
            // && binds tighter than ||, so this reads: string, or numeric but not enumeration, or
            // boolean. Enumerations are rejected even though they count as numeric.
            return type.IsString() || type.IsNumeric() && !type.IsEnumeration() || type.IsBoolean();
        }

        /// <summary>
        /// Returns a best-guess element model type for the specified <paramref name="type"/>.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override Type GetPreferredColumnElementModelType(ValriTor type)
        {
            // Numeric is tested first, so a type passing more than one check gets a numeric text
            // box.
            if (type.IsNumeric())
            {
                return typeof(HtmlNumericTextBoxModel);
            }
            else if (type.IsString())
            {
                return typeof(HtmlStringControlModel);
            }
            else if (type.IsBoolean())
            {
                return typeof(HtmlCheckBoxModel);
            }

            // Types that are not numeric, string or boolean get null, and callers must handle
            // that.
            return null;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialisation must finish before the fixup is registered.
            base.Init(info);

            if (info.ForParse)
            {
                // Only parsed grids get the fixup, and it runs after parsing, once ColumnSizeMode
                // has been read from the file. New grids skip it.
                info.FixupRegistrar.RegisterPostParseFixup(this, ColumnSizeModeFixup);
            }
        }

        /// <summary>
        /// Sets the <see cref="LVDataGridModel.ColumnSizeMode"/> to <see cref="DataGridColumnSizeMode.Automatic"/> as
        /// that is the only mode which works in the Html data grid and older files written in NXG.2.0 may contain an invalid column size
        /// mode.
        /// </summary>
        private void ColumnSizeModeFixup(Element element, IElementServices services)
        {
            // Writes only when the mode differs, so grids already in Automatic are left untouched.
            if (ColumnSizeMode != DataGridColumnSizeMode.Automatic)
            {
                ColumnSizeMode = DataGridColumnSizeMode.Automatic;
            }
        }
    }
}
