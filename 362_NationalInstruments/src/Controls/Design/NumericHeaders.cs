using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Container class with ribbon headers for numeric controls.
    /// </summary>
    public static class NumericHeaders
    {
        /// <summary>
        /// The Numeric Minimum Label to be used in the ribbon.
        /// </summary>
        public static readonly string NumericMinimumLabel =
            LocalizedStrings.RibbonHeaders_MinLabel;

        /// <summary>
        /// The Numeric Maximum Label to be used in the ribbon.
        /// </summary>
        public static readonly string NumericMaximumLabel =
            LocalizedStrings.RibbonHeaders_MaxLabel;

        /// <summary>
        /// The Numeric Interval Label to be used in the ribbon.
        /// </summary>
        public static readonly string NumericIntervalLabel =
            LocalizedStrings.NumericIntervalLabel_Interval;

        /// <summary>
        /// The Numeric DefaultValue Label to be used in the ribbon.
        /// </summary>
        public static readonly string NumericDefaultValueLabel =
            LocalizedStrings.NumericDefaultValueLabel_Default;
    }
}
