using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// UI Logic for the InitializeArray node to support growing.
    /// </summary>
    public class InitializeArrayViewModel : GrowableNodeGlyphsViewModel<InitializeArray>
    {
        /// <summary>
        /// Creates the view-model for the given element
        /// </summary>
        /// <param name="element">The InitializeArray.</param>
        public InitializeArrayViewModel(InitializeArray element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the uri for the foreground
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InitializeArray");
    }
}
