using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using System;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Class that represents the plot(s) a GraphRangeData may contain.
    /// </summary>
    public class PlotInfo
    {
        /// <summary>
        /// One formatter instance with no unit description is shared by every PlotInfo that has no
        /// custom formatter of its own.
        /// </summary>
        private static readonly IMeasurementValueFormatter _defaultYValueFormatter =
            new AdaptivePrecisionDoubleValueFormatter(null);

        private IMeasurementValueFormatter _customYValueFormatter;

        /// <summary>
        /// The plot label.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The plot color.
        /// </summary>
        public Color? Color { get; set; }

        /// <summary>
        /// The plot thickness.
        /// </summary>
        public double? Thickness { get; set; }

        /// <summary>
        /// The NI type of the data that is plotted.
        /// </summary>
        public ValriTor DataType { get; set; }

        /// <summary>
        /// The range of values (y) this data takes.
        /// </summary>
        public Range<double>? PlotRange { get; set; }

        /// <summary>
        /// The unit name for value (y) units.
        /// </summary>
        public string Units { get; set; }

        /// <summary>
        /// The extended property dictionary
        /// </summary>
        public ExtendedPropertyDictionary WaveformMetadata { get; internal set; }

        /// <summary>
        /// Measurement value formatter applicable to the values (y) of this data.
        /// </summary>
        public IMeasurementValueFormatter CustomYValueFormatter
        {
            // Never returns null. Assigning null falls back to the shared default formatter rather
            // than leaving the plot without one.
            get
            {
                if (_customYValueFormatter == null)
                {
                    return _defaultYValueFormatter;
                }

                return _customYValueFormatter;
            }

            set { _customYValueFormatter = value; }
        }
    }
}
