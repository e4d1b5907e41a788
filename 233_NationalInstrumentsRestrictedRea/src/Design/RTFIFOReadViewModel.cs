using NationalInstruments.Design;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// Viewmodel the RTFIFORead node
    /// </summary>
    public sealed class RTFIFOReadViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="RTFIFOReadViewModel"/>
        /// </summary>
        /// <param name="element">The source model </param>
        public RTFIFOReadViewModel(RTFIFORead element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against the assembly of RealTimeResource. Renaming or
                // moving the read icon requires changing this path.
                return new ResourceUri(typeof(RealTimeResource), "Resources/Diagram/RTFifoNodes/RTFIFORead");
            }
        }
    }
}
