using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Placeholder element that always reports the loading state.
    /// </summary>
    public class TerminalsPersistenceProxy : Element
    {
        /// <inheritdoc />
        public override ElementState State => ElementState.Loading;

        /// <summary>
        /// Creates an instance of TerminalsPersistenceProxy.
        /// </summary>
        public TerminalsPersistenceProxy()
            : base()
        { }
    }
}
