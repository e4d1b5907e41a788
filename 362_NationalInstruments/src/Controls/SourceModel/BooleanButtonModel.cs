using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Foundation;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A <see cref="BooleanControlModel"/> for buttons that can either be a standard,
    /// round, or arrow button.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BooleanButtonModel : BooleanControlModel, IProvidePropertyBindingBehavior, ITextAlignmentModel
    {
        private const string ButtonName = "Button";

        /// <summary>
        /// Partial name for the <see cref="Shape"/> symbol.
        /// </summary>
        public const string ShapeName = "Shape";

        /// <summary>
        /// Partial name for the <see cref="Direction"/> symbol.
        /// </summary>
        public const string DirectionName = "Direction";

        /// <summary>
        /// Partial name for the <see cref="TextAlignment"/> symbol.
        /// </summary>
        public const string TextAlignmentName = "TextAlignment";

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="Shape"/> property.
        /// </summary>
        public static readonly PropertySymbol ShapeSymbol =
            ExposePropertySymbol<BooleanButtonModel>(ShapeName, ButtonShape.Standard);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="Direction"/> property.
        /// </summary>
        public static readonly PropertySymbol DirectionSymbol =
            ExposePropertySymbol<BooleanButtonModel>(DirectionName, ArrowDirection.Up);

        /// <summary>
        /// <see cref="PropertySymbol"/> object for the <see cref="TextAlignment"/> property.
        /// </summary>
        public static readonly PropertySymbol TextAlignmentSymbol =
            ExposePropertySymbol<BooleanButtonModel>(TextAlignmentName, SMTextAlignment.Center);

        #region Design Scripting

        /// <inheritdoc />
        protected override string ControlDesignSpecialization
        {
            get
            {
                // Built up piece by piece, e.g. an arrow pointing down gives "ArrowDown"; every
                // non-arrow shape, Standard included, gives "Round".
                string id = string.Empty;
                switch (Shape)
                {
                    default:
                        id += "Round";
                        break;
                    case ButtonShape.Arrow:
                        id += "Arrow";
                        switch (Direction)
                        {
                            case ArrowDirection.Down:
                                id += "Down";
                                break;
                            case ArrowDirection.Up:
                                id += "Up";
                                break;
                            case ArrowDirection.Left:
                                id += "Left";
                                break;
                            case ArrowDirection.Right:
                                id += "Right";
                                break;
                            // Directions other than Down, Up, Left and Right add nothing, leaving just
                            // "Arrow".
                            default:
                                break;
                        }
                        break;
                }
                return id;
            }
        }

        /// <summary>
        /// Gets the parts comprising the design.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The content placeholder is the only part marked as an SVG source that may be
                // renamed.
                return new[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(BooleanRenderProperties.TrueImageProperty, LocalizedStrings.BooleanRenderProperties_TrueImageName),
                    new PartInformation(BooleanRenderProperties.FalseImageProperty, LocalizedStrings.BooleanRenderProperties_FalseImageName),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, NationalInstruments.SourceModel.PartBehaviors.SVGSource | NationalInstruments.SourceModel.PartBehaviors.RenameableSource)
                };
            }
        }
        #endregion

        public PropertyTypeModerator CreateModerator()
        {
            return new ContentControlPropertyTypeModerator(this, true);
        }
        /// <summary>
        /// Override base XAML generation helper to allow custom generation based on shape property.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is made on each read and holds the shape as it was at that moment.
            get { return new BooleanButtonXamlHelper(Shape); }
        }

        /// <summary>
        /// <see cref="XamlGenerationHelper"/> for <see cref="BooleanButtonModel"/>
        /// </summary>
        protected class BooleanButtonXamlHelper : BooleanControlXamlHelper
        {
            private readonly ButtonShape _shape;

            /// <summary>
            /// Creates an instance of the <see cref="BooleanButtonModel.BooleanButtonXamlHelper"/> class.
            /// </summary>
            /// <param name="shape">Indicates the shape to be generated by the method.</param>
            public BooleanButtonXamlHelper(ButtonShape shape)
            {
                _shape = shape;
            }

            /// <inheritdoc />
            public override Type ControlType
            {
                get { return GetControlType(_shape); }
            }

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // Direction is written only for arrow buttons; for other shapes the base helper
                // names it.
                if (_shape == ButtonShape.Arrow && propertyName.Name == DirectionName)
                {
                    return DefaultAttributeName(propertyName);
                }
                else
                {
                    return base.AttributeName(model, propertyName);
                }
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                string symbolName = propertySymbol.Name;

                switch (symbolName)
                {
                    case TextAlignmentName:
                        ((BooleanButtonModel)model).SetAttachedTextAlignmentPropertyOnXaml(uiElement);
                        break;
                    case TrueBackgroundName:
                        // The on and off backgrounds are written as theme colour overrides with
                        // their brushes, keyed by the shared brush keys.
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            TrueBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    case FalseBackgroundName:
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            FalseBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    // BorderBrush overrides only the theme colour, not the associated brushes.
                    case "BorderBrush":
                        ControlColorTable.GenerateXamlForThemeColorOverride(
                            BorderBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    case TrueForegroundName:
                        // Foreground colours are written as solid brushes under an attribute name
                        // with an empty namespace.
                        var baseSymbolName = new NameWithNamespace(TrueForegroundName, string.Empty);
                        uiElement.AttributePropertyValues.Add(baseSymbolName, new SMSolidColorBrush((SMColor)propertyValue.CurrentValue).AsBrush);
                        break;
                    case FalseForegroundName:
                        var basesymbolName = new NameWithNamespace(FalseForegroundName, string.Empty);
                        uiElement.AttributePropertyValues.Add(basesymbolName, new SMSolidColorBrush((SMColor)propertyValue.CurrentValue).AsBrush);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }

        static BooleanButtonModel()
        {
            // Buttons default to a white on-foreground instead of the base black, and to no border
            // brush.
            TrueForegroundSymbol.OverrideMetadata(
                    new SerializablePropertySymbolMetadata(SMColors.White),
                    typeof(BooleanButtonModel));

            FalseForegroundSymbol.OverrideMetadata(
                    new SerializablePropertySymbolMetadata(SMColors.NIBlack),
                    typeof(BooleanButtonModel));

            BorderBrushSymbol.OverrideMetadata(
                    new SerializablePropertySymbolMetadata((object)null),
                    typeof(BooleanButtonModel));
        }

        /// <summary>
        /// Create new instance of BooleanButtonModel, which is serializable to XML.
        /// </summary>
        protected BooleanButtonModel()
        {
            // Keep these in step with DefaultValue, which reports the same 13 for MinHeight and
            // MinWidth.
            MinHeight = 13.0f;
            MinWidth = 13.0f;
        }

        /// <summary>
        /// Indicates the shape of the button - standard (round), arrow, round (Modern).
        /// </summary>
        public ButtonShape Shape { get { return ImmediateValueOrDefault<ButtonShape>(ShapeSymbol); } set { SetOrReplaceImmediateValue(ShapeSymbol, value); } }

        /// <summary>
        /// The direction to which the Arrow direction of an arrow Button is pointed.
        /// </summary>
        public ArrowDirection Direction { get { return ImmediateValueOrDefault<ArrowDirection>(DirectionSymbol); } set { SetOrReplaceImmediateValue(DirectionSymbol, value); } }

        /// <inheritdoc />
        public SMTextAlignment TextAlignment { get { return ImmediateValueOrDefault<SMTextAlignment>(TextAlignmentSymbol); } set { SetOrReplaceImmediateValue(TextAlignmentSymbol, value); } }

        /// <inheritdoc />
        public bool SupportsTextAlignment { get { return !(Content is ImageModel); } }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ButtonName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses a searchable already supplied by another service and creates a default
                // one only when none exists.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();
                if (searchable == null)
                {
                    // No one has tried to query for this yet, so offer the default searchable if no one else has.
                    searchable = new DefaultSearchableService(this);
                }

                // A button whose content is an image is searched as an image button with no child
                // elements listed.
                if (Content is ImageModel)
                {
                    searchable.ElementType = DomainName + ":ImageButton";
                    searchable.ChildElements = Enumerable.Empty<Element>();
                }

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Used by persistence to create an instance of the button,
        /// given a dictionary of parsed XML elements.
        /// </summary>
        [XmlParserFactoryMethod(ButtonName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static BooleanButtonModel Create(IElementCreateInfo info)
        {
            BooleanButtonModel button = new BooleanButtonModel();
            // Init fills the new button from the parsed XML after it is built with the protected
            // constructor.
            button.Init(info);
            return button;
        }

        /// <summary>
        /// Determines the control type based on the button shape
        /// </summary>
        /// <param name="shape">Button shape</param>
        /// <returns>Control type</returns>
        public static Type GetControlType(ButtonShape shape)
        {
            switch (shape)
            {
                case ButtonShape.Standard:
                    return typeof(BooleanButton);
                case ButtonShape.Round:
                    return typeof(RoundButton);
                case ButtonShape.Arrow:
                    return typeof(ArrowButton);
                // Unknown shapes fall back to the standard button type.
                default:
                    return typeof(BooleanButton);
            }
        }

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            Documentation documentation = new Documentation(base.CreateDocumentation());
            // Image content also renames the button in its documentation.
            if (Content is ImageModel)
            {
                documentation.Name = LocalizedStrings.ImageButton_DocumentationName;
            }

            return documentation;
        }

        /// <inheritdoc />
        public override bool FilterComponent(Element component)
        {
            // Buttons may yet contain other arbitrary elements (not just pictures) as children, such as:
            // Annotations, placeholders, etc...
            return true;
        }

        /// <inheritdoc/>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case "MinHeight":
                case "MinWidth":
                    // Matches the minimum size set in the constructor.
                    return 13.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case TextAlignmentName:
                    return typeof(SMTextAlignment);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// The HTML generator of the button: names its element and JSON model kind (after the model's name, as the
        /// panel's other generators do); its properties are written through their symbols' generators.
        /// </summary>
        protected class BooleanButtonModelHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niBooleanButton";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-boolean-button";
        }
    }
}
