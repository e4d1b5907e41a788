using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for tunnel data node in a FlatSequence.
    /// </summary>
    public class FlatSequenceTunnelViewModel : TunnelViewModel    
    {
        /// <summary>
        /// Initializes a new instance of the FlatSequenceTunnelViewModel class.
        /// </summary>
        /// <param name="element">The model.</param>
        public FlatSequenceTunnelViewModel(FlatSequenceTunnel element) : base(element)
        {
        }                               
    }
}
