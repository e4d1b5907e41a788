using System;
using System.Collections.Generic;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Source model object for Tank.
    /// </summary>
    public class TankModel : LinearNumericPointerModel
    {
        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute on Create so saved tanks
        /// load back as TankModel.
        /// </summary>
        private const string TankName = "Tank";

        private const string ControlsDesignNamespace = FrontPanelNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// Tank class constructor
        /// </summary>
        protected TankModel()
        {
            // Set default size
            MinHeight = 50.0f;
            // These minimums must agree with the 50 that DefaultValue reports.
            MinWidth = 50.0f;
        }

        #region UIModel Overrides

        /// <summary>
        /// Gets the name of the element that is used to represent the model in XML.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(TankName, ControlsDesignNamespace); }
        }

        /// <summary>
        /// Constructor used by the XmlParser...
        /// </summary>
        /// <param name="info">Object containing information about the element.</param>
        /// <returns>TankModel</returns>
        [XmlParserFactoryMethod(TankName, ControlsDesignNamespace)]
        public static TankModel Create(IElementCreateInfo info)
        {
            var model = new TankModel();
            // Init applies the parsed element's data before the model is used.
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
                    // Same value as the constructor's minimums, so those sizes read as defaults.
                    return 50.0f;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <inheritdoc />
        protected override string ControlDesignSpecialization
        {
            get
            {
                // Vertical tanks use a separate design specialization; any other orientation uses
                // the base class's.
                if (this.Orientation == SMOrientation.Vertical)
                    return "Vertical";

                return base.ControlDesignSpecialization;
            }
        }

        /// <summary>
        /// Gives the control parts. For helping portions like user to identify individual parts of the control.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The part set depends on orientation. Vertical parts are sizeable and horizontal
                // parts are stretchable, and in both the placeholder can be moved and resized.
                if (this.Orientation == SMOrientation.Vertical)
                {
                    return new[]
                    {
                        new PartInformation(NumericRenderProperties.VerticalOrientationLinearNumericTrackImageProperty, LocalizedStrings.NumericRenderProperties_VerticalOrientationLinearNumericTrackImageName, PartBehaviors.Scalable | PartBehaviors.Sizeable),
                        new PartInformation(NumericRenderProperties.VerticalOrientationLinearNumericFillImageProperty, LocalizedStrings.NumericRenderProperties_VerticalOrientationLinearNumericFillImageName, PartBehaviors.Scalable | PartBehaviors.Sizeable),
                        new PartInformation(CommonRenderProperties.VerticalOrientationContentPlaceholderImageProperty, LocalizedStrings.NumericRenderProperties_VerticalOrientationContentPlaceholderImageName, PartBehaviors.Resizable|PartBehaviors.Positionable)
                    };
                }

                return new[]
                {
                    new PartInformation(NumericRenderProperties.HorizontalOrientationLinearNumericTrackImageProperty, LocalizedStrings.NumericRenderProperties_HorizontalOrientationLinearNumericTrackImageName, PartBehaviors.Scalable | PartBehaviors.Stretchable),
                    new PartInformation(NumericRenderProperties.HorizontalOrientationLinearNumericFillImageProperty, LocalizedStrings.NumericRenderProperties_HorizontalOrientationLinearNumericFillImageName, PartBehaviors.Scalable | PartBehaviors.Stretchable),
                    new PartInformation(CommonRenderProperties.HorizontalOrientationContentPlaceholderImageProperty, LocalizedStrings.NumericRenderProperties_HorizontalOrientationContentPlaceholderImageName, PartBehaviors.Resizable|PartBehaviors.Positionable)
                };
            }
        }
        #endregion

        #region SourceModel.xamlgenerationhelper Overrides

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is made on each access; it keeps this model so the control type follows
            // the current representation.
            get { return new TankXamlHelper(this); }
        }

        /// <summary>
        /// Tank xaml generation helper.
        /// </summary>
        public class TankXamlHelper : LinearNumericPointerXamlHelper
        {
            private TankModel _model;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="model"></param>
            public TankXamlHelper(TankModel model)
            {
                _model = model;
            }

            /// <summary>
            /// Abstract member to return the control type based of the derived generator.
            /// </summary>
            public override Type ControlType
            {
                // Read at access time, so a change to the data type changes the generated control
                // type. A non-numeric type throws.
                get { return GetControlType(_model.RepresentationType); }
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
            // The moderator maps each new data type to the matching tank control type.
            return new TankPropertyTypeModerator(this);
        }

        /// <summary>
        /// Returns the control type based of the model type.
        /// </summary>
        /// <param name="type">representation type</param>
        /// <returns>Required tank control type based on representation type.</returns>
        private static Type GetControlType(ValriTor type)
        {
            // There is one runtime tank type for each numeric kind. Any other kind, such as
            // Boolean or String, throws ArgumentException.
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof(TankUInt8);
                case ValriTorKind.Int8:
                    return typeof(TankInt8);
                case ValriTorKind.Int16:
                    return typeof(TankInt16);
                case ValriTorKind.UInt16:
                    return typeof(TankUInt16);
                case ValriTorKind.Int32:
                    return typeof(TankInt32);
                case ValriTorKind.UInt32:
                    return typeof(TankUInt32);
                case ValriTorKind.Int64:
                    return typeof(TankInt64);
                case ValriTorKind.UInt64:
                    return typeof(TankUInt64);
                case ValriTorKind.Single:
                    return typeof(TankSingle);
                case ValriTorKind.Double:
                    return typeof(TankDouble);
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        private class TankPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            public TankPropertyTypeModerator(TankModel model)
                : base(model)
            {
            }

            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // Shares the mapping with the markup helper so both always choose the same type.
                return TankModel.GetControlType(type);
            }
        }
    }
}
