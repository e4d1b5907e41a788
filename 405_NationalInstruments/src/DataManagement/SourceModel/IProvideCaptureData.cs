using System.Collections.Generic;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines an interface to get capture data.
    /// </summary>
    public interface IProvideCaptureData
    {
        /// <summary>
        /// Gets the data to include in capture.
        /// </summary>
        /// <returns>An enumerable of all data to capture</returns>
        IEnumerable<IDataElement> GetDataElements();
    }
}
