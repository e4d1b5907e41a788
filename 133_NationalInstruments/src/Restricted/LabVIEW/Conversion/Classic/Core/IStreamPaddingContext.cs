using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// A context to control padding of raw data.
    /// Begin will start padding, end will end padding.
    /// These can be stacked and nested.
    /// </summary>
    public interface IStreamPaddingContext
    {
        /// <summary>
        /// Begin the padding context.
        /// </summary>
        void Begin();

        /// <summary>
        /// End the padding context.
        /// </summary>
        void End();
    }
}
