using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source Model class for Knob
    /// </summary>
    public class KnobModel : RadialNumericPointerModel
    {
        /// <summary>
        /// Name of the Knob XML element.
        /// </summary>
        public const string KnobName = "Knob";

        /// <summary>
        /// Pairs with KnobName in both XmlElementName and the parser factory attribute.
        /// </summary>
        private const string ControlsDesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// Knob class constructor
        /// </summary>
        protected KnobModel()
        {
            // Set default size
            MinHeight = 90.0f;
            // These minimums must agree with the 90 that DefaultValue reports.
            MinWidth = 90.0f;
        }

        #region UIModel Overrides

        /// <summary>
        /// Gets the name of the element that is used to represent the model in XML.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(KnobName, ControlsDesignNamespace); }
        }

        /// <summary>
        /// Constructor used by the XmlParser...
        /// </summary>
        /// <param name="info">Object containing information about the element.</param>
        /// <returns>KnobModel</returns>
        [XmlParserFactoryMethod(KnobName, ControlsDesignNamespace)]
        public static KnobModel Create(IElementCreateInfo info)
        {
            var model = new KnobModel();
            // Init applies the parsed element's data before the model is returned.
            model.Init(info);
            return model;
        }
        #endregion UIModel Overrides

        #region RefreshableElement Overrides

        /// <summary>
        /// Returns the default value for the identifier property.
        /// </summary>
        /// <param name="identifier">PropertyDescriptor whose default value is being retrieved.</param>
        /// <returns>The default value as an object.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case MinWidthName:
                case MinHeightName:
                    // Same value as the constructor's minimums.
                    return 90.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        #endregion

        #region VisualModel Overrides

        /// <summary>
        /// Gives the control parts. For helping portions like user to identify individual parts of the control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The scale area here can only be positioned, not resized as on the gauge. The
                // content placeholder can be moved and resized.
                return new[] { new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName), 
                    new PartInformation(NumericRenderProperties.PointerBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_PointerBackgroundImageName, PartBehaviors.Scalable), 
                    new PartInformation(NumericRenderProperties.ScaleAreaImageProperty, LocalizedStrings.NumericRenderProperties_ScaleAreaImageName, PartBehaviors.Positionable),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.Resizable|PartBehaviors.Positionable) };
            }
        }

        /// <summary>
        /// Gets or sets the directionality of the control.
        /// </summary>
        public override Directionality Directionality
        {
            get { return base.Directionality; }
            set
            {
                // A control gets the knob's own set of interaction modes, not the pointer's full set.
                if (value == Directionality.Control)
                {
                    this.InteractionMode = NumericPointerInteractionModes.AbsolutePositioning |
                                           NumericPointerInteractionModes.FineAdjustment |
                                           NumericPointerInteractionModes.KeyboardEditing |
                                           NumericPointerInteractionModes.MouseWheelAdjustment;
                }
                else
                {
                    base.Directionality = value;
                }
            }
        }

        #endregion

        #region SourceModel.xamlgenerationhelper Overrides

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new KnobXamlHelper(this); }
        }

        /// <summary>
        /// Knob xaml generation helper.
        /// </summary>
        public class KnobXamlHelper : RadialNumericPointerXamlHelper
        {
            /// <summary>
            /// Kept so ControlType follows the model's current representation type.
            /// </summary>
            KnobModel _model;


            /// <summary>
            /// The allowed interaction type for FCM library.
            /// </summary>
            private const NumericPointerInteractionModes FcmInteractionType = NumericPointerInteractionModes.AbsolutePositioning |
                                                                              NumericPointerInteractionModes.FineAdjustment |
                                                                              NumericPointerInteractionModes.KeyboardEditing |
                                                                              NumericPointerInteractionModes.MouseWheelAdjustment |
                                                                              NumericPointerInteractionModes.RelativePositioningOnClick;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model"></param>
            public KnobXamlHelper(KnobModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Abstract member to return the control type based of the derived generator.
            /// </summary>
            public override Type ControlType
            {
                get { return GetControlType(_model.RepresentationType); }
            }

            /// <summary>
            /// Method called by the model to visit every property on the control during serialization.
            /// Override this method if you want to control the generation of the XAML based on the
            /// current value of that property...
            /// </summary>
            /// <param name="model">UIModel that the property was removed from.</param>
            /// <param name="propertySymbol">Property symbol for the property that was removed.</param>
            /// <param name="propertyValue">The value of the property expression.</param>
            /// <param name="uiElement">The XamlElement that the property was removed from.</param>
            /// <param name="context">Xaml Serialization additional context data.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // This case is needed for "what if" case in case AllowMouseAbsoluteRelativeAdjustment is set to AbsoluteOrRelativePositioning. 
                // This type option is overwritten by AllowMouseWheelAdjustment. (x, RelativePositioning) changes to (10, AbsolutePositioning | RelativePositioningOnClick | MouseWheelAdjustment)
                if (propertySymbol.Name == InteractionModeName &&
                    (NumericPointerInteractionModes)propertyValue.CurrentValue == NumericPointerInteractionModes.RelativePositioning &&
                    context.Hints == (XamlGeneratingHints.FCM | XamlGeneratingHints.Design))
                {
                    // Only when the value is exactly RelativePositioning and the hints are exactly
                    // FCM plus Design. Any combined flags or other hints go to the base class.
                    uiElement.AttributePropertyValues.Add(this.DefaultAttributeName(propertySymbol), FcmInteractionType);
                }
                else
                {
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }
            }

        #endregion



        /// <summary>
        /// Gets the PropertyTypeModerator to update the model on datatype change.
        /// Override to customize the behaviour.
        /// </summary>
        /// <returns>
        /// Representing PropertyTypeModerator object.
        /// </returns>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            // The moderator switches the knob control type when the data type changes.
            return new KnobControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// Returns the control type based of the model type.
        /// </summary>
        /// <param name="type">representation type</param>
        /// <returns>Required scale control type based on representation type.</returns>
        private static Type GetControlType(ValriTor type)
        {
            // There is one knob type for each numeric kind; any other kind throws
            // ArgumentException.
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof(KnobUInt8);
                case ValriTorKind.Int8:
                    return typeof(KnobInt8);
                case ValriTorKind.Int16:
                    return typeof(KnobInt16);
                case ValriTorKind.UInt16:
                    return typeof(KnobUInt16);
                case ValriTorKind.Int32:
                    return typeof(KnobInt32);
                case ValriTorKind.UInt32:
                    return typeof(KnobUInt32);
                case ValriTorKind.Int64:
                    return typeof(KnobInt64);
                case ValriTorKind.UInt64:
                    return typeof(KnobUInt64);
                case ValriTorKind.Single:
                    return typeof(KnobSingle);
                case ValriTorKind.Double:
                    return typeof(KnobDouble);
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }
        private class KnobControlPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            public KnobControlPropertyTypeModerator(KnobModel model)
                : base(model)
            {
            }

            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // Uses the same mapping as KnobXamlHelper so markup and moderator agree.
                return KnobModel.GetControlType(type);
            }
        }
    }
}
