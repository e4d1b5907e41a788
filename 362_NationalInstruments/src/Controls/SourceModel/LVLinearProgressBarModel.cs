using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// A linear progress bar that displays the completion status of a task.
    /// </summary>
    public class LVLinearProgressBarModel : LVProgressBarModel
    {
        /// <summary>
        /// Symbol for IsSegmented.
        /// </summary>
        public static readonly PropertySymbol IsSegmentedSymbol = ExposePropertySymbol<LVLinearProgressBarModel>(IsSegmentedName, false);

        /// <summary>
        /// Name for IsSegmented.
        /// </summary>
        public const string IsSegmentedName = "IsSegmented";

        /// <summary>
        /// Must match the name in the parser factory attribute on Create so saved files map back to
        /// this type.
        /// </summary>
        private const string LVLinearProgressBarName = "LVLinearProgressBar";

        /// <summary>
        /// Create a control.
        /// </summary>
        protected LVLinearProgressBarModel()
        {
            // The constructor sets minimums of 10 high and 60 wide, matching what DefaultValue
            // reports, so a fresh bar's minimums equal its defaults.
            MinHeight = 10;
            MinWidth = 60;
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LVLinearProgressBarName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // The linear bar has a track part and no background part, unlike the radial bar.
                yield return new PartInformation(BooleanRenderProperties.IndeterminateImageProperty, LocalizedStrings.BooleanRenderProperties_IndeterminateImageName);
                yield return new PartInformation(NumericRenderProperties.LinearNumericFillImageProperty, LocalizedStrings.NumericRenderProperties_LinearNumericFillImageName);
                yield return new PartInformation(NumericRenderProperties.TrackImageProperty, LocalizedStrings.NumericRenderProperties_TrackImageName);
            }
        }


        /// <summary>
        /// Deserialize LVProgressBar from a parse context.
        /// </summary>
        /// <param name="info">context from which to construct LVProgressBar.</param>
        /// <returns>LVProgressBar object.</returns>
        [XmlParserFactoryMethod(LVLinearProgressBarName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static LVLinearProgressBarModel Create(IElementCreateInfo info)
        {
            // Init runs after the constructor's minimum sizes are set, so minimums read from the
            // file replace them.
            LVLinearProgressBarModel progressBar = new LVLinearProgressBarModel();
            progressBar.Init(info);
            return progressBar;
        }

        /// <summary>
        /// Gets or sets whether the number of segments in the progress bar is fixed.
        /// </summary>
        public bool IsSegmented
        {
            get { return ImmediateValueOrDefault<bool>(IsSegmentedSymbol); }
            set { SetOrReplaceImmediateValue(IsSegmentedSymbol, value); }
        }

        /// <summary>
        /// Gets the property type for a particular identifier.
        /// </summary>
        /// <param name="identifier">The identifier for the property.</param>
        /// <returns>The Type of the property expression.</returns>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case IsSegmentedName:
                    return typeof(bool);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Gets the default expression of a property.
        /// </summary>
        /// <param name="identifier">The identifier for the property.</param>
        /// <returns>The default expression of the property.</returns>
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case IsSegmentedName:
                    return false;
                // Returned as float to match the type of the base size properties.
                case "MinWidth":
                    return (float)60;
                case "MinHeight":
                    return (float)10;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        /// <summary>
        /// XamlGeneration information for this ProgressBar.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new LVLinearProgressBarXamlGenerationHelper();
            }
        }



        /// <summary>
        /// LVLinearProgressBar specific Xaml generation rules.
        /// </summary>
        public class LVLinearProgressBarXamlGenerationHelper : LVProgressBarXamlGenerationHelper
        {
            /// <inheritdoc />
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    // IsSegmented is written under its own name; Value and the shared properties
                    // follow the base progress bar rules.
                    case IsSegmentedName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    return typeof(LVLinearProgressBar);
                }
            }
        }
    }
}
