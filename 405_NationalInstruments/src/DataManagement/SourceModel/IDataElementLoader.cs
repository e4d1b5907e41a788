using System;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Actions to be performed when the data doc is finished loading.
    /// </summary>
    public interface IDataElementLoader : IDataElementInfo
    {
        /// <summary>
        /// Load the data elements.
        /// </summary>
        /// <param name="loadComplete">A flag indicating if the load is complete.</param>
        void LoadData(Action<bool, IDataElement> loadComplete);

        /// <summary>
        /// Gets the Envoy backing the data.
        /// </summary>
        Envoy AssociatedEnvoy { get; }
    }
}
