using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Preserve keeps all members, because the model is built through the parser factory by
    /// reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class SliderModel : LinearNumericPointerModel
    {
        /// <summary>
        /// Element name for an slider control model
        /// </summary>
        private const string SliderName = "Slider";

        /// <summary>
        /// Name of the <see cref="ShowThumbTooltip"/> property.
        /// </summary>
        public const string ShowThumbTooltipName = "ShowThumbTooltip";

        /// <summary>
        /// Property symbol for <see cref="ShowThumbTooltip"/>.
        /// </summary>
        public static readonly PropertySymbol ShowThumbTooltipSymbol =
            ExposePropertySymbol<SliderModel>("ShowThumbTooltip", true);

        #region Constructors

        /// <summary>
        /// Do not call this method from managed code.
        /// This method gets called by various framework mechanisms
        /// and must be defined so that instances can be rehydrated.
        /// </summary>
        protected SliderModel()
        {
            // The constructor sets 42 for the minimum size, but DefaultValue reports 50 and 60, so
            // an instance starts at different limits from the reported defaults.
            this.MinHeight = 42;
            this.MinWidth = 42;
        }

        #endregion

        #region UIModel Overrides

        public override XName XmlElementName
        {
            get { return XName.Get(SliderName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        #endregion

        #region ControlModel Overrides

        /// <summary>
        /// Gets the control design specialization .
        /// </summary>
        /// <returns>
        /// a string representing the control design specialization
        /// </returns>
        protected override string ControlDesignSpecialization
        {
            get
            {
                // A vertical slider uses its own design specialization and part images; a
                // horizontal one uses the base.
                if (Orientation == SMOrientation.Vertical)
                {
                    return "Vertical";
                }
                return base.ControlDesignSpecialization;
            }
        }

        /// <summary>
        /// Gets the ControlInformationModel associated with this UIModel
        /// </summary>
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                if (Orientation == SMOrientation.Vertical)
                {
                    return new[]
                    {
                        new PartInformation(NumericRenderProperties.VerticalOrientationPointerBackgroundImageProperty,
                            LocalizedStrings.NumericRenderProperties_VerticalOrientationPointerBackgroundImageName,
                            PartBehaviors.DynamicVisibility),
                        new PartInformation(NumericRenderProperties.VerticalOrientationLinearNumericTrackImageProperty,
                            LocalizedStrings.NumericRenderProperties_VerticalOrientationLinearNumericTrackImageName,
                            PartBehaviors.DynamicVisibility | PartBehaviors.DynamicHeight),
                        new PartInformation(NumericRenderProperties.VerticalOrientationLinearNumericFillImageProperty,
                            LocalizedStrings.NumericRenderProperties_VerticalOrientationLinearNumericFillImageName,
                            PartBehaviors.DynamicVisibility | PartBehaviors.DynamicHeight),
                        new PartInformation(CommonRenderProperties.VerticalOrientationContentPlaceholderImageProperty,
                            LocalizedStrings.NumericRenderProperties_VerticalOrientationContentPlaceholderImageName,
                            PartBehaviors.DynamicVisibility | PartBehaviors.DynamicPosition)
                    };
                }
                // Horizontal track and fill stretch by width, while their vertical counterparts
                // stretch by height.
                return new[]
                {
                    new PartInformation(NumericRenderProperties.HorizontalOrientationPointerBackgroundImageProperty,
                        LocalizedStrings.NumericRenderProperties_HorizontalOrientationPointerBackgroundImageName,
                        PartBehaviors.DynamicVisibility),
                    new PartInformation(NumericRenderProperties.HorizontalOrientationLinearNumericTrackImageProperty,
                        LocalizedStrings.NumericRenderProperties_HorizontalOrientationLinearNumericTrackImageName,
                        PartBehaviors.DynamicVisibility | PartBehaviors.DynamicWidth),
                    new PartInformation(NumericRenderProperties.HorizontalOrientationLinearNumericFillImageProperty,
                        LocalizedStrings.NumericRenderProperties_HorizontalOrientationLinearNumericFillImageName,
                        PartBehaviors.DynamicVisibility | PartBehaviors.DynamicWidth),
                    new PartInformation(CommonRenderProperties.HorizontalOrientationContentPlaceholderImageProperty,
                        LocalizedStrings.NumericRenderProperties_HorizontalOrientationContentPlaceholderImageName,
                        PartBehaviors.DynamicVisibility | PartBehaviors.DynamicPosition)
                };
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Create a new instance of the SliderModel
        /// </summary>
        /// <param name="info">The creation info.</param>
        /// <returns>An instance of <see cref="SliderModel"/>.</returns>
        [XmlParserFactoryMethod("Slider", FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static SliderModel Create(IElementCreateInfo info)
        {
            var model = new SliderModel();

            model.Init(info);
            return model;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method is used to represent the default value for the given symbol
        /// </summary>
        /// <param name="identifier">the symbol to find the default value for</param>
        /// <returns>the default value</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case "MinWidth":
                    return 50f;
                case "MinHeight":
                    return 60f;
                case ShowThumbTooltipName:
                    return true;
            }

            return base.DefaultValue(identifier);
        }

        /// <summary>
        /// This method is used to get the type of the property.
        /// </summary>
        /// <param name="identifier">the symbol to find the type for</param>
        /// <returns>>the type of the property</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch(identifier.Name)
            {
                case ShowThumbTooltipName:
                    return typeof (bool);
            }
            return base.GetPropertyType(identifier);
        }

        /// <summary>
        /// Determine transactional behavior for given property symbol.
        /// </summary>
        /// <param name="identifier">Given property symbol.</param>
        /// <param name="newValue">New value.</param>
        /// <returns></returns>
        protected override TransactionHints TransactionHintsForSymbol(PropertySymbol identifier, object newValue)
        {
            // The cross-axis size, width when vertical and height when horizontal, is treated as a
            // visual-only change.
            if (identifier.Name == "Width" && Orientation == SMOrientation.Vertical || identifier.Name == "Height" && Orientation == SMOrientation.Horizontal)
            {
                return TransactionHints.Visual;
            }
            return base.TransactionHintsForSymbol(identifier, newValue);
        }

        public override bool IsSet(PropertySymbol symbol)
        {
            // The cross-axis size always counts as unset, so it is not kept as a set value.
            if (symbol.Name == "Width" && Orientation == SMOrientation.Vertical || symbol.Name == "Height" && Orientation == SMOrientation.Horizontal)
            {
                return false;
            }
            return base.IsSet(symbol);
        }

        #endregion

        /// <summary>
        /// Gets the specific control creator kind for this control model.
        /// </summary>
        /// <returns>
        /// A string representing the kind of control to be used by the controls adapter.
        /// </returns>
        public override string SpecificKind
        {
            get
            {
                // The orientation name is appended, so each orientation gets its own control kind.
                return base.SpecificKind + Orientation.ToString();
            }
        }

        /// <summary>
        /// Determines whether or not thumb ToolTip is shown.
        /// </summary>
        public bool ShowThumbTooltip
        {
            get { return ImmediateValueOrDefault<bool>(ShowThumbTooltipSymbol); }
            set { SetOrReplaceImmediateValue(ShowThumbTooltipSymbol, value); }
        }

        /// <summary>
        /// Gets an instance of XamlGenerationHelper associated with this source model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new SliderXamlHelper(this); }
        }

        /// <summary>
        /// Gets the PropertyTypeModerator for priority case.
        /// </summary>
        /// <returns>PropertyTypeModerator instance for this priority case.</returns>
        protected override PropertyTypeModerator CreateModeratorCore()
        {
            return new SliderControlPropertyTypeModerator(this);
        }

        public class SliderXamlHelper : LinearNumericPointerXamlHelper
        {
            private SliderModel _model;

            public SliderXamlHelper(SliderModel model)
                : base()
            {
                _model = model;
            }

            public override Type ControlType
            {
                get
                {
                    // The control type follows RepresentationType; a non-numeric type throws here.
                    return GetControlType(_model.RepresentationType);
                }
            }
        }

        #region NumericControlModel moderators

        private class SliderControlPropertyTypeModerator : NumericControlModel.NumericControlPropertyTypeModerator
        {
            public SliderControlPropertyTypeModerator(SliderModel model)
                : base(model)
            {
            }

            public override System.Type GetControlTypeBasedOnDataType(NationalInstruments.DataTypes.ValriTor type)
            {
                return GetControlType(type);
            }
        }

        #region Private implementation

        private static Type GetControlType(ValriTor type)
        {
            switch (type.GetKind())
            {
                case ValriTorKind.UInt8:
                    return typeof(SliderUInt8);
                case ValriTorKind.Int8:
                    return typeof(SliderInt8);
                case ValriTorKind.Int16:
                    return typeof(SliderInt16);
                case ValriTorKind.UInt16:
                    return typeof(SliderUInt16);
                case ValriTorKind.Int32:
                    return typeof(SliderInt32);
                case ValriTorKind.UInt32:
                    return typeof(SliderUInt32);
                case ValriTorKind.Int64:
                    return typeof(SliderInt64);
                case ValriTorKind.UInt64:
                    return typeof(SliderUInt64);
                case ValriTorKind.Single:
                    return typeof(SliderSingle);
                case ValriTorKind.Double:
                    return typeof(SliderDouble);
                default:
                    // This throws InvalidOperationException, while the ring version throws
                    // ArgumentException for the same case.
                    throw new InvalidOperationException("Type must be a numeric type.");
            }
        }

        #endregion

        #endregion
    }
}
