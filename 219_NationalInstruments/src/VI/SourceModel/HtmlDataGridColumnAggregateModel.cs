using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class represents the Html DataGrid Column Aggregate model.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "Constructed via reflection")]
    public class HtmlDataGridColumnAggregateModel : UIModel, IHtmlGenerationRoot, IHtmlGeneratorProvider, INumericModel
    {
        /// <summary>
        /// Name of the ModelElement.
        /// </summary>
        public const string ModelName = "HtmlDataGridColumnAggregate";

        /// <summary>
        /// Name of the aggregate type property
        /// </summary>
        public const string AggregateTypeName = "AggregateType";

        /// <summary>
        /// Name of the label property
        /// </summary>
        public const string LabelName = "Label";

        /// <summary>
        /// Name of the value formatter property
        /// </summary>
        public const string ValueFormatterName = "ValueFormatter";

        /// <summary>
        /// Default value formatter used in case none is specified
        /// </summary>
        public const string DefaultValueFormatter = "LV:G6";

        /// <summary>
        /// Property symbol for the AggregateType property
        /// </summary>
        public static readonly PropertySymbol AggregateTypeSymbol = ExposePropertySymbol<HtmlDataGridColumnAggregateModel>(AggregateTypeName, HtmlDataGridColumnAggregateType.None);

        /// <summary>
        /// Property symbol the Label property
        /// </summary>
        public static readonly PropertySymbol LabelSymbol = ExposePropertySymbol<HtmlDataGridColumnAggregateModel>(LabelName, string.Empty)
            .WithService<HtmlDataGridColumnAggregateModel>(new JsonPropertyGenerator("label", JsonPropertySerializers.StringSerializer));

        /// <summary>
        /// Property symbol for the ValueFormatter property
        /// </summary>
        public static readonly PropertySymbol ValueFormatterSymbol = ExposePropertySymbol<HtmlDataGridColumnAggregateModel>(ValueFormatterName, string.Empty);

        #region IHtmlGenerationRoot implementation

        /// <inheritdoc/>
        HtmlGenerator IHtmlGenerationRoot.CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider)
        {
            // Returns the provider's own generator and ignores uiModel.
            return htmlGeneratorProvider.HtmlGenerator;
        }
        #endregion

        #region IHtmlGeneratorProvider implementation

        /// <inheritdoc/>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlDataGridColumnAggregateModelHtmlGenerator();

        /// <inheritdoc/>
        private class HtmlDataGridColumnAggregateModelHtmlGenerator : HtmlGenerator
        {
            /// <inheritdoc/>
            public override string JsonModelKind => string.Empty;

            /// <inheritdoc/>
            public override string HtmlElementName => string.Empty;

            /// <inheritdoc/>
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // Most of the work is done in the JSON generation, where we have access to the HTML generation contexts for the child model nodes
                return true;
            }

            /// <inheritdoc/>
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // ValueFormatter is the only property given special JSON handling here. All other
                // names return true untouched.
                if (propertyName == ValueFormatterName)
                {
                    // A null or empty value is replaced just below, so this cast only needs the
                    // value to be a string.
                    string formatterString = (string)propertyExpression.CurrentValue;
                    // An empty formatter causes the underlying code to fall back to the default formatter.
                    // This would lead tolocalized values displayed in the aggregates in some cultures,
                    // so instead we just always use the non localized formatter.
                    if (string.IsNullOrEmpty(formatterString))
                    {
                        formatterString = DefaultValueFormatter;
                    }
                    // Always formatted as Double, to match ModelType.
                    context.GenerateValueFormatter(formatterString, PFTypes.Double);
                }

                return true;
            }
        }
        #endregion

        #region DataGridColumnAggregate

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets or sets the Aggregate type.
        /// </summary>
        public HtmlDataGridColumnAggregateType AggregateType
        {
            // Unset reads as None, and a None aggregate is dropped from the parent's generated
            // JSON.
            get => ImmediateValueOrDefault<HtmlDataGridColumnAggregateType>(AggregateTypeSymbol);
            set => SetOrReplaceImmediateValue(AggregateTypeSymbol, value);
        }

        /// <summary>
        /// Gets or sets the HtmlDataGridColumnAggregateModel label
        /// </summary>
        public string Label
        {
            // Unset reads as an empty string.
            get => ImmediateValueOrDefault<string>(LabelSymbol);
            set => SetOrReplaceImmediateValue(LabelSymbol, value);
        }

        /// <summary>Create function needed for type that derives from ModelObject.</summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>The created HtmlDataGridColumnAggregateModel object.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlDataGridColumnAggregateModel Create(IElementCreateInfo info)
        {
            // The constructor has already stored DefaultValueFormatter before Init runs.
            HtmlDataGridColumnAggregateModel result = new HtmlDataGridColumnAggregateModel();
            result.Init(info);
            return result;
        }

        /// <summary>
        /// Parameterless constructor for domain model element.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214", Justification = "This constructor will only do what it's supposed to do.")]
        HtmlDataGridColumnAggregateModel()
        {
            // The default text formatter used for numbers in the default constructor.
            ValueFormatter = DefaultValueFormatter;
        }

        #endregion

        #region INumericModel implementation

        /// <inheritdoc/>
        public ValriTor ModelType => PFTypes.Double;

        /// <inheritdoc/>
        public SMVisibility RadixVisibility
        {
            // Always Collapsed, as a floating-point value's radix is. Assignments are discarded, so
            // radix can't be turned on for an aggregate.
            get => SMVisibility.Collapsed;
            set { }
            // AU_Suppression Not needed for LV.
        }

        /// <inheritdoc/>
        public RadixBase Radix
        {
            // Always the default radix. Assignments are discarded.
            get => INumericModelExtensions.DefaultRadixBase;
            set { }
            // AU_Suppression Not needed for LV.
        }

        /// <inheritdoc/>
        public string UnitAnnotation
        {
            // Always empty. Assignments are discarded, which matches CanShowUnitAnnotation being
            // false.
            get => string.Empty;
            set { }
            // AU_Suppression Not needed for LV.
        }

        /// <inheritdoc/>
        public string ValueFormatter
        {
            // The symbol default is empty, but the constructor stores LV:G6. An empty or null
            // value that gets set later is turned back into LV:G6 when the JSON is generated.
            get => ImmediateValueOrDefault<string>(ValueFormatterSymbol);
            set => SetOrReplaceImmediateValue(ValueFormatterSymbol, value);
        }

        /// <inheritdoc/>
        public NumericValueFormatterModel NumericValueFormatter =>
            NumericValueFormatterParser.TryParse(ValueFormatter, out var parsed) ? parsed : this.GetDefaultValueFormatter();

        /// <inheritdoc/>
        public bool CanShowRadix => false;

        /// <inheritdoc/>
        public bool CanShowUnitAnnotation => false;

        #endregion
    }
}
