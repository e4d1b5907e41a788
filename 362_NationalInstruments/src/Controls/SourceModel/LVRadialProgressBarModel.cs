/*
 * Models a radial progress bar that adds no properties of its own and inherits its value, range,
 * orientation, indeterminate and fill settings from LVProgressBarModel. It differs from the linear
 * bar in its 40 by 40 minimum size, its design parts and the control type its XAML helper targets.
 * The parser builds instances through Create under the element name that XmlElementName writes.
 */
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
    /// A radial progress bar that displays the completion status of a task.
    /// </summary>
    public class LVRadialProgressBarModel : LVProgressBarModel
    {
        /// <summary>
        /// Shared by XmlElementName and the Create factory attribute, so saving and parsing use the
        /// same element name.
        /// </summary>
        private const string LVRadialProgressBarName = "LVRadialProgressBar";

        /// <summary>
        /// Create a control.
        /// </summary>
        protected LVRadialProgressBarModel()
        {
            // These minimums equal what DefaultValue reports for MinWidth and MinHeight, so a new
            // bar's minimums match its defaults.
            MinHeight = 40;
            MinWidth = 40;
        }

        /// <summary>
        /// Gets the XmlElementName.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(LVRadialProgressBarName, "http://www.ni.com/Controls.LabVIEW.Design"); }
        }

        /// <inheritdoc />
        public override IEnumerable<PartInformation> ControlDesignParts
        {
            get
            {
                // Parts are background, indeterminate image and fill; unlike the linear bar, there
                // is a background and no track image.
                yield return new PartInformation(CommonRenderProperties.BackgroundImageProperty, LocalizedStrings.CommonRenderProperties_BackgroundImageName);
                yield return new PartInformation(BooleanRenderProperties.IndeterminateImageProperty, LocalizedStrings.BooleanRenderProperties_IndeterminateImageName);
                yield return new PartInformation(NumericRenderProperties.LinearNumericFillImageProperty, LocalizedStrings.NumericRenderProperties_LinearNumericFillImageName);
            }
        }


        /// <summary>
        /// Deserialize LVProgressBar from a parse context.
        /// </summary>
        /// <param name="info">context from which to construct LVProgressBar.</param>
        /// <returns>LVProgressBar object.</returns>
        [XmlParserFactoryMethod(LVRadialProgressBarName, "http://www.ni.com/Controls.LabVIEW.Design")]
        public static LVRadialProgressBarModel Create(IElementCreateInfo info)
        {
            // The constructor is protected, so the parser gets instances only through this
            // factory, which constructs first and then calls Init.
            LVRadialProgressBarModel progreeBar = new LVRadialProgressBarModel();
            progreeBar.Init(info);
            return progreeBar;
        }

        /// <inheritdoc />
        public override object DefaultValue(PropertySymbol identifier)
        {
            switch(identifier.Name)
            {
                // The property names are matched as string literals; the cast boxes 40 as a float,
                // because a boxed int cannot be unboxed directly as a float.
                case "MinWidth":
                case "MinHeight":
                    return (float)40;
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
                // Each access returns a new helper instance.
                return new LVRadialProgressBarXamlGenerationHelper();
            }
        }



        /// <summary>
        /// LVRadialProgressBar specific Xaml generation rules.
        /// </summary>
        public class LVRadialProgressBarXamlGenerationHelper : LVProgressBarXamlGenerationHelper
        {
            /// <inheritdoc />
            public override Type ControlType
            {
                get
                {
                    // Only the control type is overridden, so attribute naming comes from
                    // LVProgressBarXamlGenerationHelper, and Value is written as ValidatedValue.
                    return typeof(LVRadialProgressBar);
                }
            }

        }
    }
}
