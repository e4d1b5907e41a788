using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Arguments used when raw data series cannot be rendered on the hardware
    /// but can on the software rendering path.
    /// </summary>
    public class RawDataRenderFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the RawDataRenderFailedEventArgs class.
        /// </summary>
        /// <param name="failedPlots">Series information indicating which series
        /// could not be rendered on the hardware.</param>
        public RawDataRenderFailedEventArgs(System.Collections.Generic.IEnumerable<int> failedPlots)
        {
            // The input is copied to an array once, so a lazy sequence is enumerated only a single
            // time and later changes to the source are not seen.
            var failedPlotsArray = failedPlots?.ToArray();
            // A null or empty sequence is rejected, so FailedPlots always holds at least one
            // entry.
            failedPlotsArray.GuardParam(nameof(failedPlots)).NotNull().NotEmpty();
            FailedPlots = failedPlotsArray.ToReadOnlyCollection();
        }

        /// <summary>
        /// Gets the series information indicating which series
        /// could not be rendered on the hardware.
        /// </summary>
        public ReadOnlyCollection<int> FailedPlots
        {
            get;
        }

        /// <summary>
        /// Returns a string representation of the RawDataRenderFailedEventArgs object.
        /// </summary>
        /// <returns>A string representation of the RawDataRenderFailedEventArgs object.</returns>
        public override string ToString()
        {
            // The doubled braces produce literal braces, giving output such as "Name:
            // FailedPlots={1,3}".
            return @"{0}: FailedPlots={{{1}}}".FormatWithCurrentCulture(this.GetType().GetDisplayName(), string.Join(@",", FailedPlots));
        }
    }
}
