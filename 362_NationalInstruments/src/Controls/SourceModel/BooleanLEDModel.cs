/*
 * Describes a Boolean LED control whose look depends on its Shape property. The static constructor
 * registers the Shape, OnColor and OffColor property symbols. It also overrides the inherited
 * foreground and text-alignment defaults for this type only. Shape then drives SpecificKind, the
 * design specialization and which control type is emitted to XAML. The XML parser builds instances
 * through Create, which calls Init after construction. The nested helper sends the four true/false
 * color properties through LED-specific XAML output instead of the base translation.
 */
namespace NationalInstruments.Controls.SourceModel
{
    using NationalInstruments.Controls.LabVIEW.Design.Resources;
    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Xml.Linq;

    /// <summary>
    /// UI Model for the Boolean LED
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    public class BooleanLEDModel : BooleanContentButtonModel, IDirectionalControl
    {
        /// <summary>
        /// Used both as the XML element local name and in the parser factory attribute, so
        /// serialized elements map back to Create only while the two stay equal.
        /// </summary>
        private const string LEDName = "LED";
        /// <summary>
        /// The name of the Shape property
        /// </summary>
        public static readonly PropertySymbol ShapeSymbol;
        /// <summary>
        /// Shape of the LED
        /// </summary>
        public const string ShapeName = "Shape";
        /// <summary>
        /// The OnColor property
        /// </summary>
        [Obsolete("Should use TrueBackground property instead")]
        public static readonly PropertySymbol OnColorSymbol;
        /// <summary>
        /// When the button is on, the background.
        /// </summary>
        public const string OnColorName = "OnColor";
        /// <summary>
        /// The OffColor property
        /// </summary>
        [Obsolete("Should use FalseBackground property instead")]
        public static readonly PropertySymbol OffColorSymbol;
        /// <summary>
        /// When the button is off, the background.
        /// </summary>
        public const string OffColorName = "OffColor";
        /// <summary>
        /// The theme brush key used for the false background of the LED.
        /// </summary>
        public const string LEDFalseBrushKey = "brush_false";

        static BooleanLEDModel()
        {
            // Square is the fallback, so an LED with no stored Shape reads as Square, generates a
            // SquareLED and reports the "Square" design specialization.
            ShapeSymbol = UIModel.ExposePropertySymbol<BooleanLEDModel>(ShapeName, LEDShape.Square);
            // Both legacy color symbols default to null, so no color is implied when the value was
            // never set.
            OnColorSymbol = UIModel.ExposePropertySymbol<BooleanLEDModel>(OnColorName, null);
            OffColorSymbol = UIModel.ExposePropertySymbol<BooleanLEDModel>(OffColorName, null);

            // OverrideMetadata scoped to typeof(BooleanLEDModel) changes the defaults only for
            // this class, giving white text when true and black text when false.
            TrueForegroundSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(SMColors.White),
                typeof(BooleanLEDModel));
            FalseForegroundSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(SMColors.NIBlack),
                typeof(BooleanLEDModel));

            // Text sits at the top of the LED by default.
            TextAlignmentSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(SMTextAlignment.Top),
                typeof(BooleanLEDModel));
        }

        /// <summary>
        /// This constructor is protected so that derived classes can be made.
        /// </summary>
        protected BooleanLEDModel()
        {
            // These match the 16f that DefaultValue reports for MinWidth and MinHeight, so a new
            // instance starts at its declared default size.
            MinHeight = 16;
            MinWidth = 16;
        }

        /// <inheritdoc />
        public override string SpecificKind => base.SpecificKind + Shape.ToString();

        /// <summary>
        /// Gets or sets whether the LED is Round or Square.
        /// </summary>
        public LEDShape Shape
        {
            // Returns the stored value if there is one, otherwise the symbol default (Square).
            get { return ImmediateValueOrDefault<LEDShape>(ShapeSymbol); }
            // Changing the shape also changes SpecificKind, ControlDesignSpecialization and the
            // XAML control type, because each of them reads this property.
            set { SetOrReplaceImmediateValue(ShapeSymbol, value); }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(LEDName,
            "http://vendor.example/Controls.LabVIEW.Design");

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            // Matches on the symbol's name string. A property with the same name from another
            // owner would get the same default.
            switch (identifier.Name)
            {
                // things that have new defaults
                case "MinWidth":
                case "MinHeight":
                    // Returned as a float, not an int, so callers comparing or unboxing the
                    // default must expect a float.
                    return 16f;
                case ContentVisibilityName:
                    // Content is hidden by default unless ContentVisibility is set explicitly.
                    return Visibility.Collapsed;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// A factory method that works with the xml parser
        /// </summary>
        [XmlParserFactoryMethod(LEDName, "http://vendor.example/Controls.LabVIEW.Design")]
        public static BooleanLEDModel Create(IElementCreateInfo info)
        {
            // The protected constructor is reachable here, and Init applies the parsed element
            // info to the new instance before it is returned.
            var ret = new BooleanLEDModel();
            ret.Init(info);
            return ret;
        }

        /// <summary>
        /// Returns the type of control depending on the Shape
        /// </summary>
        /// <param name="shape">Round or Square LED</param>
        /// <returns>The control type</returns>
        public static Type GetControlType(LEDShape shape)
        {
            // Round and Square each map to their own control type.
            switch (shape)
            {
                case LEDShape.Round:
                    return typeof (RoundLED);
                case LEDShape.Square:
                    return typeof (SquareLED);
            }
            // Any other value, such as an undefined integer cast to LEDShape, falls through to
            // RoundLED.
            return typeof (RoundLED);
        }

        /// <inheritdoc />
        protected override string ControlDesignSpecialization
        {
            get
            {
                var shape = Shape;

                // Only Square gets its own specialization. Round and any other value use the
                // inherited one.
                if (shape == LEDShape.Square)
                {
                    return "Square";
                }

                return base.ControlDesignSpecialization;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
            => new[]
            {
                new PartInformation(CommonRenderProperties.BackgroundImageProperty,
                    LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                new PartInformation(BooleanRenderProperties.TrueImageProperty,
                    LocalizedStrings.BooleanRenderProperties_TrueImageName),
                new PartInformation(BooleanRenderProperties.FalseImageProperty,
                    LocalizedStrings.BooleanRenderProperties_FalseImageName),
                new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty,
                    LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName)
            };

        /// <summary>
        /// Gets a XamlGenerationHelper capable of generating XAML for this model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
            => new BooleanLedXamlHelper(Shape);

        /// <summary>
        /// XAML generator helper for BooleanLEDs.
        /// </summary>
        protected class BooleanLedXamlHelper : BooleanContentButtonXamlHelper
        {
            /// <summary>
            /// The shape is captured when the helper is built. A new helper is created on each
            /// XamlGenerationHelper access, so a later Shape change affects only helpers created
            /// after it.
            /// </summary>
            readonly LEDShape _shape;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="shape">Shape of this instance.</param>
            public BooleanLedXamlHelper(LEDShape shape)
            {
                _shape = shape;
            }

            /// <inheritdoc />
            public override Type ControlType => GetControlType(_shape);

            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                // The four color properties skip the base class's name translation and keep their
                // plain attribute names, because VisitProperty writes them itself.
                switch (propertyName.Name)
                {
                    // boolean color properties need translation
                    case BooleanControlModel.TrueBackgroundName:
                    case BooleanControlModel.FalseBackgroundName:
                    case BooleanControlModel.TrueForegroundName:
                    case BooleanControlModel.FalseForegroundName:
                        return DefaultAttributeName(propertyName);
                }

                return base.AttributeName(model, propertyName);
            }

            /// <inheritdoc />
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                switch (propertySymbol.Name)
                {
                    case BooleanControlModel.TrueBackgroundName:
                        // The true background is written as an override of the "true_dynamic"
                        // theme color and its related brushes. The current value must be an
                        // SMBrush, or the cast throws.
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            "true_dynamic",
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    case BooleanControlModel.FalseBackgroundName:
                        // The false background overrides the LED-specific "brush_false" key, not a
                        // generic false brush.
                        ControlColorTable.GenerateXamlForThemeColorAndAssociatedBrushesOverride(
                            LEDFalseBrushKey,
                            (SMBrush)propertyValue.CurrentValue,
                            uiElement,
                            context);
                        break;
                    case BooleanControlModel.TrueForegroundName:
                        // The foreground is converted from SMColor to a WPF Color and wrapped in a
                        // SolidColorBrush under an attribute with an empty namespace. A value that
                        // is not an SMColor makes the cast throw.
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace(
                            BooleanControlModel.TrueForegroundName,
                            string.Empty),
                            new SolidColorBrush((Color)(SMColor)propertyValue.CurrentValue));
                        break;
                    case BooleanControlModel.FalseForegroundName:
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace(
                           BooleanControlModel.FalseForegroundName,
                           string.Empty),
                           new SolidColorBrush((Color)(SMColor)propertyValue.CurrentValue));
                        break;
                    default:
                        // All other properties, including Shape, are left to the base helper.
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }
    }
}
