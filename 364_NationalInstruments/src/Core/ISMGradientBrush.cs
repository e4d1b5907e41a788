using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A gradient brush of the source model.
    /// </summary>
    public interface ISMGradientBrush
    {
        /// <summary>
        /// Returns a brush like this one with the given gradient stops.
        /// </summary>
        ISMGradientBrush SetGradientStops(IEnumerable<SMGradientStop> stops);

        /// <summary>
        /// Gets the gradient stops (362's range limit model writes them).
        /// </summary>
        IList<SMGradientStop> GradientStops { get; }
    }
}
