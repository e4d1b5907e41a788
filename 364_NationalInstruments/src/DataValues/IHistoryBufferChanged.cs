using System;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// This interface is implemented by <see cref="HistoryBuffer"/>s to support monitoring changes
    /// to the <see cref="HistoryBuffer"/>.
    /// </summary>
    public interface IHistoryBufferChanged
    {
        /// <summary>
        /// This method determines if a <see cref="HistoryBuffer"/> supports the new samples count
        /// trait.
        /// </summary>
        void IncludeNewSamplesCountTrait();

        /// <summary>
        /// This method returns the data buffers based on the passed in decompose options.
        /// </summary>
        /// <param name="decomposeOption">The decompose option.</param>
        /// <returns>An array of <see cref="Buffer"/>s.</returns>
        IBuffer[] GetDataBuffers(Trait decomposeOption);

        /// <summary>
        /// This method returns the data types based on the passed in decompose options.
        /// </summary>
        /// <returns>An ordered list of <see cref="Type"/>s.</returns>
        ReadOnlyCollection<Type> GetDataTypes();

        /// <summary>
        /// Raised when the data in the <see cref="HistoryBuffer"/> is changed.
        /// </summary>
        event EventHandler DataChanged;
    }
}
