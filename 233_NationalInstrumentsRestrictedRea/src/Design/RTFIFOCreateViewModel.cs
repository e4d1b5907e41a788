using NationalInstruments.Design;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// View-model for the RTFIFOCreate node
    /// </summary>
    public sealed class RTFIFOCreateViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="RTFIFOCreateViewModel"/>
        /// </summary>
        /// <param name="element">The source model element</param>
        public RTFIFOCreateViewModel(RTFIFOCreate element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against the assembly of RealTimeResource. Renaming or
                // moving the create icon requires changing this path.
                return new ResourceUri(typeof(RealTimeResource), "Resources/Diagram/RTFifoNodes/RTFIFOCreate");
            }
        }
    }
}
