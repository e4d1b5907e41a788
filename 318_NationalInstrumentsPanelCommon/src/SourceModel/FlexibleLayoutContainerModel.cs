/*
 * Defines the column (or row) model of a flexible layout. It registers three layout properties
 * with their defaults and gives this type its own margin, padding and border defaults. The XML
 * parser creates it through the factory method, and a nested generator writes the direction and
 * both alignments into the HTML and JSON output. Both output paths share one switch that maps a
 * property name to an output name and a serialized value, and every other property falls through
 * to the base generator.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A column (or row) of a flexible layout: it holds the <see cref="FlexibleLayoutComponentModel"/>s, laid out in its
    /// <see cref="Direction"/> with its content alignments, which its HTML and JSON carry.
    /// </summary>
    public class FlexibleLayoutContainerModel : FlexibleLayoutModel, IHtmlGeneratorProvider
    {
        /// <summary>
        /// The same constant names both the XML element and the parser factory, so the element
        /// written out and the element read back stay the same.
        /// </summary>
        private const string ModelName = "FlexibleLayoutContainer";

        /// <summary>The default margin of a container.</summary>
        public static readonly SMThickness DefaultMargin = new SMThickness(8f);

        /// <summary>The default padding of a container: 8 left and right.</summary>
        public static readonly SMThickness DefaultPadding = new SMThickness(8f, 0f, 8f, 0f);

        /// <summary>The default border thickness of a container.</summary>
        public static readonly SMThickness DefaultBorderThickness = new SMThickness(2f);

        /// <summary>The layout direction; a row by default.</summary>
        public static readonly PropertySymbol DirectionSymbol =
            ExposePropertySymbol<FlexibleLayoutContainerModel>(nameof(Direction), FlexibleLayoutDirection.Row);

        /// <summary>The horizontal alignment of the content; left by default.</summary>
        public static readonly PropertySymbol HorizontalContentAlignmentSymbol =
            ExposePropertySymbol<FlexibleLayoutContainerModel>(nameof(HorizontalContentAlignment), FlexibleLayoutHorizontalContentAlignment.Left);

        /// <summary>The vertical alignment of the content; top by default.</summary>
        public static readonly PropertySymbol VerticalContentAlignmentSymbol =
            ExposePropertySymbol<FlexibleLayoutContainerModel>(nameof(VerticalContentAlignment), FlexibleLayoutVerticalContentAlignment.Top);

        /// <summary>
        /// The overrides apply only to this type, so other flexible layout models keep their own
        /// defaults. FlexibleLayoutHierarchyCreator sizes new containers from the same public
        /// fields: the outer extra width is padding 8+8, margin 8+8 and border 2+2, which is 36.
        /// </summary>
        static FlexibleLayoutContainerModel()
        {
            // A uniform 8 on all four sides. FlexibleLayoutComponentModel overrides the same
            // symbol with its own default of 4.
            MarginSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(DefaultMargin), typeof(FlexibleLayoutContainerModel));
            PaddingSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(DefaultPadding), typeof(FlexibleLayoutContainerModel));
            BorderThicknessSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(DefaultBorderThickness), typeof(FlexibleLayoutContainerModel));
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelName, PanelCommonNamespace.NamespaceName);

        /// <summary>Creates a container for the FlexibleLayoutContainer element.</summary>
        [XmlParserFactoryMethod(ModelName, PanelCommonNamespace.NamespaceName)]
        public static FlexibleLayoutContainerModel Create(IElementCreateInfo info)
        {
            // The container is returned only after Initialize has applied the create info, whether
            // that info describes a new element or one read from a file.
            var container = new FlexibleLayoutContainerModel();
            container.Initialize(info);
            return container;
        }

        /// <summary>Gets or sets the layout direction.</summary>
        public FlexibleLayoutDirection Direction
        {
            // Returns the value set on this model, or the symbol's default (Row) when none is set.
            get => ImmediateValueOrDefault<FlexibleLayoutDirection>(DirectionSymbol);
            // Sets the value when none is held and replaces it otherwise, so the property keeps at
            // most one immediate value.
            set => SetOrReplaceImmediateValue(DirectionSymbol, value);
        }

        /// <summary>Gets or sets the horizontal alignment of the content.</summary>
        public FlexibleLayoutHorizontalContentAlignment HorizontalContentAlignment
        {
            // Falls back to Left when no value is set on this model.
            get => ImmediateValueOrDefault<FlexibleLayoutHorizontalContentAlignment>(HorizontalContentAlignmentSymbol);
            set => SetOrReplaceImmediateValue(HorizontalContentAlignmentSymbol, value);
        }

        /// <summary>Gets or sets the vertical alignment of the content.</summary>
        public FlexibleLayoutVerticalContentAlignment VerticalContentAlignment
        {
            // Falls back to Top when no value is set on this model.
            get => ImmediateValueOrDefault<FlexibleLayoutVerticalContentAlignment>(VerticalContentAlignmentSymbol);
            set => SetOrReplaceImmediateValue(VerticalContentAlignmentSymbol, value);
        }

        /// <inheritdoc />
        public override bool ShouldDeleteWhenEmpty => false;

        /// <summary>Writes the container as ni-flexible-layout-container with its direction and alignments.</summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new FlexibleLayoutContainerHtmlGenerator();

        private sealed class FlexibleLayoutContainerHtmlGenerator : FlexibleLayoutHtmlGenerator
        {
            public override string JsonModelKind => "niFlexibleLayoutContainer";

            public override string HtmlElementName => "ni-flexible-layout-container";

            protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
            {
                // Layout properties are matched first, with HTML attribute names in kebab case.
                // Only a name the switch rejects reaches the base generator.
                return TryGenerateLayoutProperty(propertyName, propertyExpression, context, "direction", "horizontal-content-alignment", "vertical-content-alignment")
                    || base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }

            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                // The same switch serves JSON, but the output names are camel case, so the two
                // outputs differ only in naming.
                return TryGenerateLayoutProperty(propertyName, propertyExpression, context, "direction", "horizontalContentAlignment", "verticalContentAlignment")
                    || base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }

            /// <summary>
            /// The method is generic over the self-typed context, which lets one switch fill
            /// AttributeName and AttributeValue for both HTML and JSON contexts.
            /// </summary>
            private static bool TryGenerateLayoutProperty<T>(string propertyName, PropertyExpression propertyExpression, PropertyGenerationContext<T> context,
                string directionName, string horizontalName, string verticalName)
                where T : PropertyGenerationContext<T>
            {
                switch (propertyName)
                {
                    // Cases compare against the model's property names through nameof, so they
                    // track the C# property names rather than separate literals.
                    case nameof(Direction):
                        context.AttributeName = directionName;
                        // The cast expects CurrentValue to hold the enum. Any other runtime type
                        // throws InvalidCastException here instead of falling through to the base
                        // generator.
                        context.AttributeValue = FlexibleLayoutSerializers.SerializeDirection((FlexibleLayoutDirection)propertyExpression.CurrentValue);
                        return true;
                    case nameof(HorizontalContentAlignment):
                        context.AttributeName = horizontalName;
                        context.AttributeValue = FlexibleLayoutSerializers.SerializeHorizontalContentAlignment((FlexibleLayoutHorizontalContentAlignment)propertyExpression.CurrentValue);
                        return true;
                    case nameof(VerticalContentAlignment):
                        context.AttributeName = verticalName;
                        context.AttributeValue = FlexibleLayoutSerializers.SerializeVerticalContentAlignment((FlexibleLayoutVerticalContentAlignment)propertyExpression.CurrentValue);
                        return true;
                    default:
                        // Returning false leaves the context untouched and hands the property to
                        // the base generator.
                        return false;
                }
            }
        }
    }
}
