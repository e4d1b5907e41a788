using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Design-time model of a meter, a radial pointer numeric whose runtime control type depends on
    /// the numeric representation.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class MeterModel : RadialNumericPointerModel
    {
        #region Constants
        private const string MeterName = "Meter";
        private const string DesignXmlNamespace = "http://www.ni.com/Controls.LabVIEW.Design";
        #endregion

        /// <summary>
        /// Constructor meant to be used by using injection
        /// </summary>
        protected MeterModel()
        {
            // The minimum size is set here and must match what DefaultValue reports, 135 by 98.
            this.MinHeight = 98f;
            this.MinWidth = 135f;
        }

        /// <summary>
        /// XmlElementName for MeterModel.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(MeterName, DesignXmlNamespace);
            }
        }

        /// <summary>
        /// Gets the various parts of the control design.
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                return new PartInformation[]
                {
                    new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName),
                    new PartInformation(NumericRenderProperties.PointerBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_PointerBackgroundImageName, PartBehaviors.SupportsRepresentations),
                    new PartInformation(NumericRenderProperties.ScaleAreaImageProperty, LocalizedStrings.NumericRenderProperties_ScaleAreaImageName, PartBehaviors.SupportsBoundFreePlurality),
                    new PartInformation(NumericRenderProperties.SpindleBackgroundImageProperty, LocalizedStrings.NumericRenderProperties_SpindleBackground),
                    new PartInformation(CommonRenderProperties.ContentPlaceholderImageProperty, LocalizedStrings.CommonRenderProperties_ContentPlaceholderImageName, PartBehaviors.VariantSpecific)
                };
            }
        }
        #region Requirements

        /// <summary>
        /// Create Method
        /// </summary>
        /// <param name="info">Creation information for the element that contains this object.</param>
        [XmlParserFactoryMethod(MeterName, DesignXmlNamespace)]
        public static MeterModel Create(IElementCreateInfo info)
        {
            MeterModel model = new MeterModel();
            model.Init(info);

            return model;
        }

        /// <summary>
        /// DefaultValue.
        /// </summary>
        /// <param name="identifier">Property symbol.</param>
        /// <returns>Object.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                // These values must stay equal to the constructor's MinWidth and MinHeight.
                case "MinWidth":
                    return 135f;
                case "MinHeight":
                    return 98f;
                default:
                    return base.DefaultValue(identifier);
            }
        }
        #endregion

        /// <summary>
        /// Gets the XAML conversion helper for this class
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            // A new helper is built on each read, since it holds this model in order to find the
            // current representation.
            get { return new MeterXamlHelper(this); }
        }

        /// <summary>
        /// Created the delegate that tells how to get the property type
        /// </summary>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new MeterControlPropertyTypeModerator(this);
        }

        /// <summary>
        /// XamlHelper
        /// </summary>
        public class MeterXamlHelper : RadialNumericPointerXamlHelper
        {
            #region Members
            private MeterModel _model;
            #endregion
            /// <summary>
            /// Initializes a new instance of the <see cref="MeterXamlHelper"/>
            /// </summary>
            public MeterXamlHelper(MeterModel model)
            {
                _model = model;
            }

            #region Overrides

            /// <summary>
            /// Gets the control type
            /// </summary>
            public override Type ControlType
            {
                // Read each time, so the control type follows later changes to RepresentationType.
                get { return GetControlType(_model.RepresentationType); }
            }
            #endregion
        }

        /// <summary>
        /// Type Moderator.
        /// </summary>
        private class MeterControlPropertyTypeModerator : NumericControlPropertyTypeModerator
        {
            /// <summary>
            /// Creates a new moderator.
            /// </summary>
            /// <param name="model">The model to create it for.</param>
            public MeterControlPropertyTypeModerator(MeterModel model)
                : base(model)
            {
            }

            /// <summary>
            /// Gets the control type for a specified data type.
            /// </summary>
            /// <param name="type">The data type to get the control type for.</param>
            /// <returns>The control type.</returns>
            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // Uses the same mapping as the XAML helper, so binding and generated markup give
                // the same control type.
                return GetControlType(type);
            }
        }

        private static Type GetControlType(ValriTor type)
        {
            // Each numeric kind maps to its own meter class; any non-numeric kind, such as complex
            // or boolean, throws ArgumentException.
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof(MeterUInt8);
                case ValriTorKind.Int8:
                    return typeof(MeterInt8);
                case ValriTorKind.Int16:
                    return typeof(MeterInt16);
                case ValriTorKind.UInt16:
                    return typeof(MeterUInt16);
                case ValriTorKind.Int32:
                    return typeof(MeterInt32);
                case ValriTorKind.UInt32:
                    return typeof(MeterUInt32);
                case ValriTorKind.Int64:
                    return typeof(MeterInt64);
                case ValriTorKind.UInt64:
                    return typeof(MeterUInt64);
                case ValriTorKind.Single:
                    return typeof(MeterSingle);
                case ValriTorKind.Double:
                    return typeof(MeterDouble);
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }
    }
}
