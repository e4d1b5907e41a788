using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Placeholder element that always reports the loading state.
    /// </summary>
    public class MethodDefinitionProxy : Element
    {
        /// <inheritdoc />
        public override ElementState State => ElementState.Loading;

        /// <summary>
        /// Creates an instance of MethodDefinitionProxy.
        /// </summary>
        public MethodDefinitionProxy()
            : base()
        { }
    }
}
