using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model for the RangeLimit element.
    /// </summary>
    public class RangeLimitModel : UIModel, IXamlGenerable
    {
        #region Private Fields

        /// <summary>Name of the xml element for RangeLimit.</summary>
        public const string RangeLimitName = "RangeLimit";

        /// <summary>Name of the Enabled property.</summary>
        public const string EnabledName = "Enabled";

        /// <summary>Models the Enabled property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol EnabledSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(EnabledName, false);

        /// <summary>Name of the Fill property.</summary>
        public const string FillName = "Fill";

        /// <summary>Models the Fill property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol FillSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(FillName, serializer: SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>Name of the Opacity property.</summary>
        public const string OpacityName = "Opacity";

        /// <summary>Models the Opacity property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol OpacitySymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(OpacityName, 0.4);

        /// <summary>Name of the Stroke property.</summary>
        public const string StrokeName = "Stroke";

        /// <summary>Models the Stroke property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol StrokeSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(StrokeName, serializer: SMBrushPropertyExpressionSerializer.StaticInstance);

        /// <summary>Name of the StrokeStyle property.</summary>
        public const string StrokeStyleName = "StrokeStyle";

        /// <summary>Models the StrokeStyle property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol StrokeStyleSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(StrokeStyleName, LineStyle.Solid);

        /// <summary>Name of the StrokeWidth property.</summary>
        public const string StrokeWidthName = "StrokeWidth";

        /// <summary>Models the StrokeWidth property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol StrokeWidthSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(StrokeWidthName, 1.0);

        /// <summary>Name of the Value property.</summary>
        public const string ValueName = "Value";

        /// <summary>Models the Value property.</summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly PropertySymbol ValueSymbol = UIModel.ExposePropertySymbol<RangeLimitModel>(ValueName, double.PositiveInfinity);

        #endregion

        #region Constructors
        /// <summary>Standard constructor.</summary>
        public RangeLimitModel()
        {
        }
        #endregion

        #region XamlGenerationHelper
        /// <summary>
        /// Translates a range limit into a RangeAnnotation in generated XAML; several model
        /// properties have no one-to-one attribute and are rewritten here.
        /// </summary>
        private class RangeLimitXamlGenerationHelper : XamlGenerationHelper
        {
            /// <summary>
            /// Overridden to return the type of element in the presentation model that this
            /// interacts with.
            /// </summary>
            public override Type ControlType
            {
                get { return typeof(RangeAnnotation); }
            }

            /// <summary>
            /// This control has no skins.
            /// </summary>
            public override bool HasSkins
            {
                get { return false; }
            }

            /// <summary>
            /// Overridden to define property names in the xml which are different from the
            /// property name in the control.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // Enabled has no direct counterpart, so it is written to Visibility and
                    // converted in VisitProperty.
                    case EnabledName: return new NameWithNamespace("Visibility", string.Empty);
                    case FillName:
                    case StrokeName: return DefaultAttributeName(propertyName);
                    case StrokeWidthName: return new NameWithNamespace("StrokeThickness", string.Empty);
                    case StrokeStyleName: return new NameWithNamespace("StrokeDashArray", string.Empty);
                    // Assumes the owner is a CartesianAxisModel; any other owner makes this cast
                    // throw.
                    case ValueName: return new NameWithNamespace(
                        ((CartesianAxisModel)((RangeLimitModel)model).Owner).Orientation == SMOrientation.Vertical ? "VerticalRange" : "HorizontalRange",
                        string.Empty);
                    default: return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Overriden to allow the range limit element to interpret property values that a simple one-to-one 
            /// attribute-name based mappping cannot.
            /// </summary>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                NameWithNamespace attributeName = AttributeName(model, propertySymbol);
                switch (propertySymbol.Name)
                {
                    case EnabledName:
                        // Enabled is mapped to Visibility.
                        var enabledConverter = new System.Windows.Controls.BooleanToVisibilityConverter();
                        uiElement.AttributePropertyValues.Add(attributeName, enabledConverter.Convert(propertyValue.CurrentValue, null, null, null));
                        break;
                    case FillName:
                    case StrokeName:
                        var brush = (SMBrush)propertyValue.CurrentValue;
                        // Opacity is folded into the brush alpha rather than emitted on its own,
                        // which is why the Opacity case below writes nothing.
                        var wpfBrush = ConvertBrushWithOpacity(brush, ((RangeLimitModel)model).Opacity);
                        // Gradients cannot be written as an attribute value, so they are emitted
                        // as a property element named after the annotation type.
                        if (brush is ISMGradientBrush)
                        {
                            attributeName = new NameWithNamespace(propertySymbol.Name == FillName ? "RangeAnnotation.Fill" : "RangeAnnotation.Stroke", uiElement.ParsedType.Namespace);
                            TypelessXamlElement gradientBrushBlob = ValueExpression.GenerateISMGradientBrush((ISMGradientBrush)SMBrush.FromBrush(wpfBrush));
                            uiElement.ElementPropertyValues.Add(attributeName, gradientBrushBlob);
                        }
                        else
                        {
                            uiElement.AttributePropertyValues.Add(attributeName, wpfBrush);
                        }
                        break;
                    case StrokeWidthName:
                        uiElement.AttributePropertyValues.Add(attributeName, propertyValue.CurrentValue);
                        break;
                    case StrokeStyleName:
                        DoubleCollection strokeArray = LineStyleValueTranslator.GetDoubleCollection((LineStyle)propertyValue.CurrentValue);
                        // A null dash array leaves the attribute off so the default solid stroke
                        // applies.
                        if (strokeArray != null)
                        {
                            uiElement.AttributePropertyValues.Add(attributeName, strokeArray);
                        }
                        break;
                    case ValueName:
                        var axis = (CartesianAxisModel)((RangeLimitModel)(model)).Owner;
                        // The cross range uses the opposite name to the one AttributeName picks
                        // for this axis, so the annotation spans the whole other dimension.
                        var rangeName = new NameWithNamespace(((CartesianAxisModel)(model.Owner)).Orientation == SMOrientation.Horizontal ? "VerticalRange" : "HorizontalRange", string.Empty);
                        // Reference comparison decides the side: the high limit shades from the
                        // value up, any other limit from minus infinity up to the value.
                        bool isHigh = axis.HighLimit == model;
                        var value = (double)propertyValue.CurrentValue;
                        var maxedRange = new Range<double>(double.NegativeInfinity, double.PositiveInfinity);
                        // Example: a high limit of 5 gives the range 5 to +infinity; a low limit
                        // of 5 gives -infinity to 5.
                        var range = isHigh ? new Range<double>(value, double.PositiveInfinity) :
                                                   new Range<double>(double.NegativeInfinity, value);

                        uiElement.AttributePropertyValues.Add(attributeName, range);
                        uiElement.AttributePropertyValues.Add(rangeName, maxedRange);
                        break;
                    case OpacityName:
                        // Already applied through the brush alpha in the Fill and Stroke cases.
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                var axis = (CartesianAxisModel)((RangeLimitModel)(model)).Owner;

                // Refers to the axis by a StaticResource keyed "axis" plus its identifier, so the
                // axis must be emitted as a resource under that exact key.
                string identifier = ("axis" + axis.Identifier);
                var name = new MarkupExtension();
                name.Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                name.Properties.Add(new NameWithNamespace(identifier, string.Empty), null);
                var nameString = axis.Orientation == SMOrientation.Horizontal ? "HorizontalAxis" : "VerticalAxis";
                var axisNameAttribute = new NameWithNamespace(nameString, string.Empty);
                uiElement.AttributePropertyValues.Add(axisNameAttribute, name);
                // Arrow and label are always hidden for range limits.
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("ArrowVisibility", string.Empty), Visibility.Collapsed);
                uiElement.AttributePropertyValues.Add(new NameWithNamespace("LabelVisibility", string.Empty), Visibility.Collapsed);
            }
        }
        #endregion

        #region XamlGenerable overrides

        public XamlGenerationHelper XamlGenerationHelper
        {
            // Returns a new helper on every read; the helper keeps no state.
            get { return new RangeLimitXamlGenerationHelper(); }
        }
        #endregion

        #region UIModel overrides
        /// <summary>
        /// Initializes the control.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            // Both brushes start as the same opaque solid color; later reads come out at 0.4
            // opacity unless Opacity is changed.
            Fill = new SMSolidColorBrush(255, 238, 28, 36);
            Stroke = new SMSolidColorBrush(255, 238, 28, 36);
        }
        #endregion

        #region Create Methods
        /// <summary>
        /// Creates a new instance of the model using the specified creation information.
        /// </summary>
        /// <param name="info">Specifies creation information.</param>
        [XmlParserFactoryMethod(RangeLimitName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static RangeLimitModel Create(IElementCreateInfo info)
        {
            RangeLimitModel control = new RangeLimitModel();
            control.Init(info);
            return control;
        }
        #endregion

        #region Model symbol properties
        /// <summary>Gets or sets a value indicating whether this control is enabled.</summary>
        public bool Enabled
        {
            get
            {
                return ImmediateValueOrDefault<bool>(EnabledSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(EnabledSymbol, value);
            }
        }

        /// <summary>Gets or sets a brush for painting the interior of the elements in this control.</summary>
        public SMBrush Fill
        {
            get
            {
                return ImmediateValueOrDefault<SMBrush>(FillSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(FillSymbol, value);
            }
        }

        /// <summary>Gets or sets a value that indicates how this element interacts with the elements underneath it.</summary>
        public double Opacity
        {
            get
            {
                return ImmediateValueOrDefault<double>(OpacitySymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(OpacitySymbol, value);
            }
        }

        /// <summary>Gets or sets a brush for painting the edges of the elements in this control.</summary>
        public SMBrush Stroke
        {
            get
            {
                return ImmediateValueOrDefault<SMBrush>(StrokeSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(StrokeSymbol, value);
            }
        }

        /// <summary>Gets or sets a stroke style that specifies the pattern of dots and dashes to use for painting the edges of the elements in this control.</summary>
        public LineStyle StrokeStyle
        {
            get
            {
                return ImmediateValueOrDefault<LineStyle>(StrokeStyleSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(StrokeStyleSymbol, value);
            }
        }

        /// <summary>Gets or sets the thickness of the edges of the elements in this control.</summary>
        public double StrokeWidth
        {
            get
            {
                return ImmediateValueOrDefault<double>(StrokeWidthSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(StrokeWidthSymbol, value);
            }
        }

        /// <summary>Gets or sets the limit value.</summary>
        public double Value
        {
            get
            {
                return ImmediateValueOrDefault<double>(ValueSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ValueSymbol, value);
            }
        }

        /// <summary>
        /// Gets the model element's XML name. 
        /// XML names consist of a namespace and a fully qualified name.
        /// </summary>
        /// <returns>
        /// An XName object that represents the model element's XML 
        /// namespace and name.
        /// </returns>    
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return XName.Get(RangeLimitName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }
        #endregion

        /// <summary>Gets the WPF equivalent of the serialized brush, including the opacity around it.</summary>
        /// <param name="modelBrush">The serialized brush for this model.</param>
        /// <param name="opacity">The opacity to be applied to this brush.</param>
        /// <returns>The WPF brush with alpha adjusted for this model's opacity value.</returns>
        public static System.Windows.Media.Brush ConvertBrushWithOpacity(SMBrush modelBrush, double opacity)
        {
            System.Windows.Media.Brush returnBrush = null;
            // Returns null for any brush that is neither solid nor a gradient, and for gradients
            // other than linear or radial.
            if (modelBrush is SMSolidColorBrush)
            {
                // Change the A value to be inclusive of the opacity amount.
                var solidModelBrush = (SMSolidColorBrush)modelBrush;
                // Alpha is scaled by opacity: 255 at 0.4 gives 102. Convert.ToByte rounds and
                // throws OverflowException when opacity is above 1 or below 0.
                returnBrush = new SolidColorBrush(Color.FromArgb((Convert.ToByte(solidModelBrush.Color.Alpha * opacity)), solidModelBrush.Color.Red, solidModelBrush.Color.Green, solidModelBrush.Color.Blue));
            }
            else if (modelBrush is ISMGradientBrush)
            {
                var gradientModelBrush = (ISMGradientBrush)modelBrush;
                var gradientStopCollection = new List<GradientStop>();
                foreach (var gradStop in gradientModelBrush.GradientStops)
                {
                    SMColor col = gradStop.Color;
                    // Each stop's alpha is scaled the same way, so gradient stops keep their own
                    // relative transparency.
                    Color baseColor = Color.FromArgb((Convert.ToByte(col.Alpha * opacity)), col.Red, col.Green, col.Blue);
                    gradientStopCollection.Add(new GradientStop(baseColor, gradStop.Offset));
                }

                var linearGradientModelBrush = modelBrush as SMLinearGradientBrush;
                if (linearGradientModelBrush != null)
                {
                    returnBrush = new LinearGradientBrush(new GradientStopCollection(gradientStopCollection), new Point(linearGradientModelBrush.StartPoint.X, linearGradientModelBrush.StartPoint.Y), new Point(linearGradientModelBrush.EndPoint.X, linearGradientModelBrush.EndPoint.Y));
                }
                else if (modelBrush is SMRadialGradientBrush)
                {
                    var radialGradientModelBrush = (SMRadialGradientBrush)modelBrush;
                    RadialGradientBrush radialModelBrush = new RadialGradientBrush(new GradientStopCollection(gradientStopCollection));
                    radialModelBrush.Center = new Point(radialGradientModelBrush.Center.X, radialGradientModelBrush.Center.Y);
                    radialModelBrush.RadiusX = radialGradientModelBrush.RadiusX;
                    radialModelBrush.RadiusY = radialGradientModelBrush.RadiusY;
                    radialModelBrush.GradientOrigin = new Point(radialGradientModelBrush.GradientOrigin.X, radialGradientModelBrush.GradientOrigin.Y);
                    returnBrush = radialModelBrush;
                }
            }

            return returnBrush;
        }
    }
}
