/*
 * Turns a data grid column's aggregate children into one JSON object for the HTML front end.
 * Aggregate models are kept as ordinary components and read back through a type filter. The
 * generator adds a synthetic "items" property whose value starts empty. The HTML pass ignores
 * every property. The JSON pass fills "items" by generating each active aggregate on its own and
 * keying its JS model by the aggregate type's HTML name.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class represents the Html DataGrid Column Aggregates model.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1812", Justification = "Constructed via reflection")]
    public class HtmlDataGridColumnAggregatesModel : UIModel, IHtmlGenerationRoot, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Name of the ModelElement.
        /// </summary>
        public const string ModelName = "HtmlDataGridColumnAggregates";

        /// <summary>
        /// This name serves both as the synthetic property's name and as the attribute name written
        /// to JSON, so TryGenerateJsonProperty can recognise its own placeholder.
        /// </summary>
        private const string GeneratedAggregatesCollectionName = "items";

        /// <summary>
        /// Name of the HorizontalAlignment property
        /// </summary>
        public const string HorizontalAlignmentName = "HorizontalAlignment";

        /// <summary>
        /// Property symbol for the HorizontalAlignment property
        /// </summary>
        public static readonly PropertySymbol HorizontalAlignmentSymbol = ExposePropertySymbol<HtmlDataGridColumnAggregatesModel>(HorizontalAlignmentName, SMHorizontalAlignment.Left)
            .WithService<HtmlDataGridColumnAggregatesModel>(new JsonPropertyGenerator("horizontalAlignment", JsonPropertySerializers.LowercaseStringSerializer));

        #region IHtmlGenerationRoot implementation

        /// <inheritdoc/>
        HtmlGenerator IHtmlGenerationRoot.CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider)
        {
            // Each read of the provider's HtmlGenerator creates a new generator, so no generation
            // state carries over between calls.
            return htmlGeneratorProvider.HtmlGenerator;
        }
        #endregion

        #region IHtmlGeneratorProvider implementation

        /// <inheritdoc/>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlDataGridColumnAggregatesModelHtmlGenerator();

        /// <inheritdoc/>
        private class HtmlDataGridColumnAggregatesModelHtmlGenerator : HtmlGenerator
        {
            /// <inheritdoc/>
            public override string JsonModelKind => string.Empty;

            /// <inheritdoc/>
            public override string HtmlElementName => string.Empty;

            /// <inheritdoc/>
            public override IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
            {
                // The null value is only a placeholder that puts "items" in the property list; its
                // real value is built later from the child aggregates, not from this expression.
                ValueExpression generatedValueExpression = new ValueExpression(null);
                return base.GetPropertiesToGenerate(model)
                    .Append(new HtmlPropertyToGenerate(
                        GeneratedAggregatesCollectionName,
                        generatedValueExpression));
            }

            /// <inheritdoc/>
            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // Most of the work is done in the JSON generation, where we have access to the HTML generation contexts for the child model nodes
                return true;
            }

            /// <inheritdoc/>
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // The generation context is expected to carry this aggregates model; the cast
                // throws InvalidCastException for any other model type.
                var aggregatesModel = (HtmlDataGridColumnAggregatesModel)context.ControlModel;
                // Only the synthetic "items" property gets output here. Every other property,
                // including HorizontalAlignment, leaves the context's attribute name and value
                // unchanged.
                if (propertyName == GeneratedAggregatesCollectionName)
                {
                    context.AttributeName = GeneratedAggregatesCollectionName;
                    context.AttributeValue = GenerateAggregatesJson(aggregatesModel);
                }

                return true;
            }

            /// <summary>
            /// With no aggregates, or with all of them typed None, this returns an empty JSON
            /// object rather than null.
            /// </summary>
            private static JsonObject GenerateAggregatesJson(HtmlDataGridColumnAggregatesModel model)
            {
                // A single context, created with the IncludeOnlySetProperties hint, is shared by
                // every aggregate generated in the loop below.
                var htmlGenerationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeOnlySetProperties);
                var aggregatesJsonModel = new JsonObject();
                // Aggregates with type None are skipped, so they never produce a key. For example,
                // components typed None, Sum and None produce a single entry.
                foreach (HtmlDataGridColumnAggregateModel aggregateModel in model.Aggregates.Where(a => a.AggregateType != HtmlDataGridColumnAggregateType.None))
                {
                    IControlBuilderProvider controlBuilder = GenerateHtmlForModel(aggregateModel, htmlGenerationContext);
                    // Keys come from the aggregate type. If two aggregates share a type, the later
                    // one in component order overwrites the earlier one's entry.
                    aggregatesJsonModel[aggregateModel.AggregateType.GetHtmlName()] = controlBuilder.ControlBuilder.AsJSModelJson;
                }

                return aggregatesJsonModel;
            }
        }

        #endregion

        #region  DataGridColumnAggregates

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Aggregates in the grid column
        /// </summary>
        public IEnumerable<HtmlDataGridColumnAggregateModel> Aggregates
        {
            // Components of any other type are skipped. Enumeration follows component order, which
            // MoveAggregate changes.
            get => Components.OfType<HtmlDataGridColumnAggregateModel>();
        }

        /// <summary>
        /// Gets or sets the HorizontalAlignment attribute.
        /// </summary>
        public SMHorizontalAlignment HorizontalAlignment
        {
            // An unset alignment reads as Left, the default given when the symbol was exposed.
            get => ImmediateValueOrDefault<SMHorizontalAlignment>(HorizontalAlignmentSymbol);
            set => SetOrReplaceImmediateValue(HorizontalAlignmentSymbol, value);
        }

        /// <summary>Create function needed for type that derives from ModelObject.</summary>
        /// <param name="info"><see cref="IElementCreateInfo"/>.</param>
        /// <returns>The created HtmlDataGridColumnAggregatesModel object.</returns>
        [XmlParserFactoryMethod(ModelName, NationalInstruments.Controls.SourceModel.FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static HtmlDataGridColumnAggregatesModel Create(IElementCreateInfo info)
        {
            // The parameterless constructor sets no properties, so every value comes from Init or
            // from the symbols' defaults.
            HtmlDataGridColumnAggregatesModel result = new HtmlDataGridColumnAggregatesModel();
            result.Init(info);
            return result;
        }

        /// <summary>
        /// Parameterless constructor for domain model element.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214", Justification = "This constructor will only do what it's supposed to do.")]
        HtmlDataGridColumnAggregatesModel()
        {
        }

        /// <summary>
        /// Adds an aggregate to this model.
        /// </summary>
        public void AddAggregate(HtmlDataGridColumnAggregateModel aggregate)
        {
            // The aggregate becomes a plain component. Aggregates reads it back from there, so
            // nothing else needs updating.
            AddComponent(aggregate);
        }

        /// <summary>
        /// Removes an aggregate from this model.
        /// </summary>
        public void RemoveAggregate(HtmlDataGridColumnAggregateModel aggregate)
        {
            // Once removed from the components, the aggregate no longer shows up in Aggregates and
            // drops out of the generated "items" JSON.
            RemoveComponent(aggregate);
        }

        /// <summary>
        /// Moves the provided aggregate to the newIndex.
        /// </summary>
        public void MoveAggregate(int newIndex, HtmlDataGridColumnAggregateModel aggregate)
        {
            // Only component order changes. Because generation keys entries by aggregate type,
            // reordering affects which entry wins when two aggregates share a type.
            MoveComponent(newIndex, aggregate);
        }

        #endregion
    }
}
