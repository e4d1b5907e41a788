using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Model Element in the diagram representing a Read From Binary File Node
    /// </summary>
    public sealed class ReadFromBinaryFileViewModel : NodeViewModel
    {
        /// <summary>
        /// Create the view model
        /// </summary>
        public ReadFromBinaryFileViewModel(ReadFromBinaryFile element)
            : base(element)
        {
        }

        /// <summary>
        /// The uri for the foreground of the element
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved relative to the assembly of VIModelResources and must name
                // an existing resource there.
                return new ResourceUri(typeof(VIModelResources), @"Design/Resources/ReadFromBinaryFile");
            }
        }
    }
}
