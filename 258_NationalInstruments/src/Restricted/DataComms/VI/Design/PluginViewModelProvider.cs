using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataComms.VI;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// A view model provider specific to DataComms.VI.Design.
    /// The ExportProvideViewModelsAttribute helps create a ViewModel for all instances the Model Element created,
    /// within a View with a View ModelRef inheriting from VIDiagramControl.
    /// </summary>
    [ExportProvideViewModels(typeof(VIDiagramControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [SuppressMessage("Microsoft.Design", "CA1001", Justification = "We exported this using MEF.")]
    public sealed class PluginViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Registers view model for model element such that whenever models of the corresponding types are created,
        /// this provides the corresponding view model for it.
        /// </summary>
        public PluginViewModelProvider()
        {
            // Each entry pairs a model type with the factory run for every element of that type
            // shown in a VIDiagramControl. A node type missing from this list gets no view model
            // from this provider.
            AddSupportedModel<IpAddressToString>(e => new IpAddressToStringViewModel(e));
            AddSupportedModel<TcpWaitOnListener>(e => new TcpWaitOnListenerViewModel(e));
            AddSupportedModel<TcpWrite>(e => new TcpWriteViewModel(e));
            AddSupportedModel<TcpOpenConnection>(e => new TcpOpenConnectionViewModel(e));
            AddSupportedModel<TcpRead>(e => new TcpReadViewModel(e));
        }
    }
}
