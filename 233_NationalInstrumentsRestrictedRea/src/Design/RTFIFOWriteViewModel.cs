using NationalInstruments.Design;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// View-model for the RTFIFOWrite node
    /// </summary>
    public sealed class RTFIFOWriteViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="RTFIFOWriteViewModel"/>
        /// </summary>
        /// <param name="element">The source model element</param>
        public RTFIFOWriteViewModel(RTFIFOWrite element) : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against the assembly of RealTimeResource. Renaming or
                // moving the write icon requires changing this path.
                return new ResourceUri(typeof(RealTimeResource), "Resources/Diagram/RTFifoNodes/RTFIFOWrite");
            }
        }
    }
}
