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
using static NationalInstruments.Controls.SourceModel.RadialNumericPointerModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source Model class for Gauge
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    public class GaugeModel : RadialNumericPointerModel
    {
        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute on Create so saved gauges
        /// load back as GaugeModel.
        /// </summary>
        private const string GaugeName = "Gauge";

        private const string ControlsDesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// Gauge class constructor
        /// </summary>
        protected GaugeModel()
        {
            // Set default size
            MinHeight = 125.0f;
            // These minimums must agree with the 125 that DefaultValue reports.
            MinWidth = 125.0f;
        }

        #region UIModel Overrides

        /// <summary>
        /// Gets the name of the element that is used to represent the model in XML.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(GaugeName, ControlsDesignNamespace); }
        }

        /// <summary>
        /// Constructor used by the XmlParser...
        /// </summary>
        /// <param name="info">Object containing information about the element.</param>
        /// <returns>GaugeModel</returns>
        [XmlParserFactoryMethod(GaugeName, ControlsDesignNamespace)]
        public static GaugeModel Create(IElementCreateInfo info)
        {
            var model = new GaugeModel();
            // Init applies the parsed element's data before the model is returned.
            model.Init(info);
            return model;
        }

        #endregion UIModel Overrides

        #region VisualModel Overrides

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
                    return 125.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// Gives the control parts. For helping portions like user to identify individual parts of the control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The scale area can be moved and resized and the pointer image can be scaled. The
                // background and spindle images have no extra behaviours.
                return new[] { new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName), 
					new PartInformation(NumericRenderProperties.PointerBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_PointerBackgroundImageName, PartBehaviors.Scalable), 
					new PartInformation(NumericRenderProperties.ScaleAreaImageProperty, LocalizedStrings.NumericRenderProperties_ScaleAreaImageName,  PartBehaviors.Positionable | PartBehaviors.Resizable),
                    new PartInformation(NumericRenderProperties.SpindleBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_SpindleBackground) };
            }
        }

        #endregion

        #region SourceModel.xamlgenerationhelper Overrides

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is made on each access; it keeps this model so it reads the current
            // representation type.
            get { return new GaugeXamlHelper(this); }
        }

        /// <summary>
        /// Gauge xaml generation helper.
        /// </summary>
        public class GaugeXamlHelper : RadialNumericPointerXamlHelper
        {
            private GaugeModel _model;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model"></param>
            public GaugeXamlHelper(GaugeModel model)
            {
                _model = model;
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
                // Only forwards to the base class; gauge properties get no special treatment.
                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }

            /// <summary>
            /// Abstract member to return the control type based of the derived generator.
            /// </summary>
            public override Type ControlType
            {
                // Read when accessed. Non-numeric representation types throw ArgumentException.
                get { return  GetControlType(_model.RepresentationType); }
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
            // The moderator switches the gauge control type when the data type changes.
            return new GaugeControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// Returns the control type based of the model type.
        /// </summary>
        /// <param name="type">representation type</param>
        /// <returns>Required scale control type based on representation type.</returns>
        private static Type GetControlType(ValriTor type)
        {
            // There is one gauge type for each numeric kind; any other kind throws.
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof(GaugeUInt8);
                case ValriTorKind.Int8:
                    return typeof(GaugeInt8);
                case ValriTorKind.Int16:
                    return typeof(GaugeInt16);
                case ValriTorKind.UInt16:
                    return typeof(GaugeUInt16);
                case ValriTorKind.Int32:
                    return typeof(GaugeInt32);
                case ValriTorKind.UInt32:
                    return typeof(GaugeUInt32);
                case ValriTorKind.Int64:
                    return typeof(GaugeInt64);
                case ValriTorKind.UInt64:
                    return typeof(GaugeUInt64);
                case ValriTorKind.Single:
                    return typeof(GaugeSingle);
                case ValriTorKind.Double:
                    return typeof(GaugeDouble);
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        private class GaugeControlPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            public GaugeControlPropertyTypeModerator(GaugeModel model)
                : base(model)
            {
            }

            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // Uses the same mapping as GaugeXamlHelper so markup and moderator agree.
                return GaugeModel.GetControlType(type);
            }
        }

        /// <summary>
        /// The HTML generator of the gauge: names its element and JSON model kind (after the model's name, as the
        /// panel's other generators do); its properties are written through their symbols' generators.
        /// </summary>
        protected class GaugeHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niGauge";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-gauge";
        }
    }
}
