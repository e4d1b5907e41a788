using System.ComponentModel.Composition;
using NationalInstruments.Restricted.RealTime.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// View-model provider allowing Realtime models to be viewed
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProvideViewModels(typeof(VIDiagramControl))]
    public sealed class RealTimeViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Creates a new instance of <see cref="RealTimeViewModelProvider"/>
        /// </summary>
        public RealTimeViewModelProvider()
        {
            // Each RT FIFO source model type maps to its own view model. A FIFO node type not
            // registered here gets no view model from this provider.
            AddSupportedModel<RTFIFOCreate>(e => new RTFIFOCreateViewModel(e));
            AddSupportedModel<RTFIFORead>(e => new RTFIFOReadViewModel(e));
            AddSupportedModel<RTFIFOWrite>(e => new RTFIFOWriteViewModel(e));
            AddSupportedModel<RTFIFODelete>(e => new RTFIFODeleteViewModel(e));
        }
    }
}
