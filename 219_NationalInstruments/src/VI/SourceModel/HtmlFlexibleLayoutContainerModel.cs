/*
 * Describes a flexible-layout container as a persisted visual element with direction, horizontal
 * alignment, vertical alignment and a string dictionary of extras. Each of these is stored as an
 * immediate value on its property symbol. A static constructor gives this type its own defaults
 * for margin, padding and border thickness. A nested generator turns the three layout properties
 * into HTML attributes with hyphenated names and JSON fields with camel-case names. Every other
 * property goes to the base generator.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlControls.SourceModel;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class HtmlFlexibleLayoutContainerModel : HtmlFlexibleLayoutModel, IHtmlGeneratorProvider, IUpdateFromHtml
    {
        private const string ModelName = "HtmlFlexibleLayoutContainer";
        /// <summary>
        /// Matches the factory attribute's name and namespace, so saved elements with this name
        /// load into this type.
        /// </summary>
        public override XName XmlElementName => XName.Get("HtmlFlexibleLayoutContainer", "http://www.ni.com/Controls.LabVIEW.Design");

        [XmlParserFactoryMethod("HtmlFlexibleLayoutContainer", "http://www.ni.com/Controls.LabVIEW.Design")]
        public static HtmlFlexibleLayoutContainerModel Create(IElementCreateInfo info)
        {
            HtmlFlexibleLayoutContainerModel layoutContainerModel = new HtmlFlexibleLayoutContainerModel();
            layoutContainerModel.Init(info);
            return layoutContainerModel;
        }

        /// <summary>
        /// Enum-valued symbols use the enum serializer. Unset values read as Row, Left and Top.
        /// </summary>
        [SymbolReference]
        public static readonly PropertySymbol DirectionSymbol = ExposePropertySymbol<HtmlFlexibleLayoutContainerModel>(
            nameof(Direction), FlexibleLayoutDirection.Row, EnumObjectPropertySerializer.StaticInstance);

        [SymbolReference]
        public static readonly PropertySymbol HorizontalContentAlignmentSymbol =
            ExposePropertySymbol<HtmlFlexibleLayoutContainerModel>(
                nameof(HorizontalContentAlignment), FlexibleLayoutHorizontalContentAlignment.Left,
                EnumObjectPropertySerializer.StaticInstance);

        [SymbolReference]
        public static readonly PropertySymbol VerticalContentAlignmentSymbol =
            ExposePropertySymbol<HtmlFlexibleLayoutContainerModel>(nameof(VerticalContentAlignment),
                FlexibleLayoutVerticalContentAlignment.Top, EnumObjectPropertySerializer.StaticInstance);

        /// <summary>
        /// Null default, so Extras reads null until set.
        /// </summary>
        [SymbolReference] public static readonly PropertySymbol ExtrasSymbol = ExposePropertySymbol<HtmlFlexibleLayoutContainerModel>("Extras", null);

        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new HtmlFlexibleLayoutContainerHtmlGenerator();

        /// <summary>
        /// Shared readonly instances used as per-type metadata defaults in the static constructor
        /// below.
        /// </summary>
        public static readonly SMThickness DefaultMargin = new SMThickness(8f);
        public static readonly SMThickness DefaultPadding = new SMThickness(8f, 0.0f, 8f, 0.0f);
        public static readonly SMThickness DefaultBorderThickness = new SMThickness(2f);

        /// <summary>
        /// Overrides apply only to this type, so other models that use these symbols keep their own
        /// defaults.
        /// </summary>
        static HtmlFlexibleLayoutContainerModel()
        {
            VisualModel.MarginSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(DefaultMargin),
                typeof(HtmlFlexibleLayoutContainerModel));
            VisualModel.PaddingSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(DefaultPadding),
                typeof(HtmlFlexibleLayoutContainerModel));
            VisualModel.BorderThicknessSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(DefaultBorderThickness),
                typeof(HtmlFlexibleLayoutContainerModel));
        }

        public const string DirectionName = "Direction";

        public FlexibleLayoutDirection Direction
        {
            get => ImmediateValueOrDefault<FlexibleLayoutDirection>(DirectionSymbol);
            set => SetOrReplaceImmediateValue(DirectionSymbol, value);
        }

        public const string HorizontalContentAlignmentName = "HorizontalContentAlignment";

        public FlexibleLayoutHorizontalContentAlignment HorizontalContentAlignment
        {
            get => ImmediateValueOrDefault<FlexibleLayoutHorizontalContentAlignment>(
                HorizontalContentAlignmentSymbol);
            set => SetOrReplaceImmediateValue(HorizontalContentAlignmentSymbol, value);
        }

        public const string VerticalContentAlignmentName = "VerticalContentAlignment";

        public FlexibleLayoutVerticalContentAlignment VerticalContentAlignment
        {
            get => ImmediateValueOrDefault<FlexibleLayoutVerticalContentAlignment>(VerticalContentAlignmentSymbol);
            set => SetOrReplaceImmediateValue(VerticalContentAlignmentSymbol, value);
        }

        public override float Width
        {
            get => base.Width;
            set
            {
                // An equal value returns early, so assigning the current width stores nothing
                // again.
                if (this.Width == value)
                    return;
                this.SetOrReplaceImmediateValue(VisualModel.WidthSymbol, value);
            }
        }

        public const string ExtrasName = "Extras";

        public IDictionary<string, string> Extras
        {
            get => ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol);
            set => SetOrReplaceImmediateValue(ExtrasSymbol, value);
        }

        private Type _propertyType;
        /// <summary>
        /// Extras reports string; any other symbol falls through to the base class, since the field
        /// is reset to null right before the test.
        /// </summary>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case ExtrasName:
                    return typeof(string);
            }
            _propertyType = null;
            return _propertyType != null ? _propertyType : base.GetPropertyType(identifier);
        }

        public override XamlGenerationHelper XamlGenerationHelper => new HtmlXamlHelper();

        /// <summary>
        /// Applies an HTML attribute back to this model through a helper defined outside this
        /// class.
        /// </summary>
        public void UpdateFromHtmlAttribute(string name, string value) =>
            this.FlexibleLayoutContainerModelUpdateFromHtmlAttribute(name, value);

        private class HtmlFlexibleLayoutContainerHtmlGenerator : HtmlFlexibleLayoutModel.HtmlFlexibleLayoutHtmlGenerator
        {
            public override string JsonModelKind => "niFlexibleLayoutContainer";

            public override string HtmlElementName => "ni-flexible-layout-container";

            /// <summary>
            /// Maps the three layout properties to hyphenated HTML attribute names with serialized
            /// enum values and returns true to mark them handled; any other name is left to the
            /// base generator.
            /// </summary>
            protected override bool TryGenerateHtmlProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                HtmlPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case DirectionName:
                        context.AttributeName = "direction";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeDirection(
                                (FlexibleLayoutDirection) propertyExpression.CurrentValue);
                        return true;
                    case HorizontalContentAlignmentName:
                        context.AttributeName = "horizontal-content-alignment";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeHorizontalContentAlignment(
                                (FlexibleLayoutHorizontalContentAlignment) propertyExpression.CurrentValue);
                        return true;
                    case VerticalContentAlignmentName:
                        context.AttributeName = "vertical-content-alignment";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeVerticalContentAlignment(
                                (FlexibleLayoutVerticalContentAlignment) propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
                }
            }

            /// <summary>
            /// Same mapping as the HTML path, but JSON uses camel-case names; direction is the one
            /// name that is identical in both.
            /// </summary>
            protected override bool TryGenerateJsonProperty(
                string propertyName,
                PropertyExpression propertyExpression,
                JsonPropertyGenerationContext context)
            {
                switch (propertyName)
                {
                    case DirectionName:
                        context.AttributeName = "direction";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeDirection(
                                (FlexibleLayoutDirection) propertyExpression.CurrentValue);
                        return true;
                    case HorizontalContentAlignmentName:
                        context.AttributeName = "horizontalContentAlignment";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeHorizontalContentAlignment(
                                (FlexibleLayoutHorizontalContentAlignment) propertyExpression.CurrentValue);
                        return true;
                    case VerticalContentAlignmentName:
                        context.AttributeName = "verticalContentAlignment";
                        context.AttributeValue =
                            HtmlControlsJsonModelDataTypeSerializer.SerializeVerticalContentAlignment(
                                (FlexibleLayoutVerticalContentAlignment) propertyExpression.CurrentValue);
                        return true;
                    default:
                        return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
                }
            }
        }
    }
}
