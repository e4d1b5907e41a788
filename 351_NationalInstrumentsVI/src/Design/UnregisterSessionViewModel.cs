using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Base class for UnregisterSession Node View Model.
    /// </summary>
    public sealed class UnregisterSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Constructs a UnregisterSession view model.
        /// </summary>
        /// <param name="element">The element that is the target of the view model.</param>

        public UnregisterSessionViewModel(UnregisterSession element)
            :
            base(element)
        {
        }

        /// <summary>
        /// An icon resource representing what kind of node this is.
        /// </summary>
        protected override ResourceUri ForegroundUri =>
            new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/Nodes/UnregisterSession");
    }
}
