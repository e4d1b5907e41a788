using System;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a FrontPanel in VI Compare operation. It is used for compare same category elements.
    /// </summary>
    public class FrontPanelWrapper : CanvasModelWrapper
    {
        /// <summary>
        /// Gets the specific FrontPanel in this FrontPanelWrapper.
        /// </summary>
        /// <value>The specific FrontPanel in this FrontPanelWrapper.</value>
#pragma warning disable 108
        public FrontPanel SpecificFrontPanel { get; private set; }
        #pragma warning restore 108

        /// <summary>
        /// Gets the type of FrontPanel.
        /// </summary>
        /// <value>The type of FrontPanel.</value>
        public static Type FrontPanelType => typeof(FrontPanel);

        /// <summary>
        /// The constructor of the FrontPanelWrapper.
        /// </summary>
        /// <param name="frontPanel">The FrontPanel wrapped into this FrontPanelWrapper.</param>
        /// <param name="ownerWrapper">The owner of the FrontPanelWrapper.</param>
        public FrontPanelWrapper(FrontPanel frontPanel, ContentWrapper ownerWrapper)
            : base(frontPanel, ownerWrapper)
        {
            SpecificFrontPanel = frontPanel;
        }
    }
}
