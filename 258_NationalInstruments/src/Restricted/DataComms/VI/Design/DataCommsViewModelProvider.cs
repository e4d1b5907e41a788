/*
 * Registers, for the VI diagram control, one factory per data-communication source-model type that
 * turns a model element into its diagram view model. The constructor registers plugin constants,
 * TCP, UDP, IP-address conversion and static-variable nodes directly. It then calls five private
 * helpers, each registering one family: tags, shared variables, messages, streams and network
 * streams. MEF exports the provider for VIDiagramControl, and the NonShared creation policy gives
 * every import its own instance, so each instance runs all these registrations again.
 */
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.VI.Design;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.DataComms.VI.Design;
using NationalInstruments.Restricted.DataComms.VI.SourceModel;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
	/// <summary>Data communications view model provider.</summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[ExportProvideViewModels(typeof(VIDiagramControl))]
	public sealed class DataCommsViewModelProvider : ViewModelProvider
	{
		/// <summary>Initializes a new instance of the <see cref="DataCommsViewModelProvider"/> class.</summary>
		public DataCommsViewModelProvider()
		{
			// This is the one registration here that passes an extra argument: the full type name
			// of IPluginConstantBehavior, alongside the ILiteralModel type. Renaming or moving
			// that interface changes the string passed here.
			AddSupportedModel<ILiteralModel>(typeof (IPluginConstantBehavior).FullName, e => new PluginConstantViewModel(e));
			// Each lambda is only stored at this point, so the constructor creates no view models.
			// A lambda receives a model element of the registered type and wraps it in a new view
			// model, one per call.
			AddSupportedModel<TcpCreateListener>(e => new TcpCreateListenerViewModel(e));
			AddSupportedModel<TcpReadBinary>(e => new TcpReadBinaryViewModel(e));
			AddSupportedModel<TcpWriteBinary>(e => new TcpWriteBinaryViewModel(e));
			AddSupportedModel<TcpCloseConnection>(e => new TcpCloseConnectionViewModel(e));
			AddSupportedModel<UdpOpen>(e => new UdpOpenViewModel(e));
			AddSupportedModel<UdpRead>(e => new UdpReadViewModel(e));
			AddSupportedModel<UdpReadBinary>(e => new UdpReadBinaryViewModel(e));
			// The IPv6 read variants are separate model types from UdpRead and UdpReadBinary, so
			// each needs its own entry even though the view models are parallel.
			AddSupportedModel<UdpReadIPv6>(e => new UdpReadIPv6ViewModel(e));
			AddSupportedModel<UdpReadIPv6Binary>(e => new UdpReadIPv6BinaryViewModel(e));
			AddSupportedModel<UdpWrite>(e => new UdpWriteViewModel(e));
			AddSupportedModel<UdpWriteBinary>(e => new UdpWriteBinaryViewModel(e));
			AddSupportedModel<UdpMulticastOpenReadWrite>(e => new UdpMulticastOpenReadWriteViewModel(e));
			AddSupportedModel<UdpMulticastOpenReadOnly>(e => new UdpMulticastOpenReadOnlyViewModel(e));
			AddSupportedModel<UdpMulticastOpenWriteOnly>(e => new UdpMulticastOpenWriteOnlyViewModel(e));
			AddSupportedModel<UdpClose>(e => new UdpCloseViewModel(e));
			// The pairing comes from the generic argument, not from a naming pattern:
			// StringToIpAddress maps to StringToIpViewModel, whose name does not match the
			// model's.
			AddSupportedModel<StringToIpAddress>(e => new StringToIpViewModel(e));
			AddSupportedModel<StaticVariableRead>(e => new StaticVariableReadViewModel(e));
			AddSupportedModel<StaticVariableWrite>(e => new StaticVariableWriteViewModel(e));

			// These helpers add to the same registrations as the lines above. Calling them from
			// the constructor means every family is registered before the instance is returned.
			AddTagsSupportedViewModels();
			AddSharedVariablesSupportedViewModels();
			AddMessagesSupportedViewModels();
			AddStreamsSupportedViewModels();
			AddNetworkStreamsSupportedViewModels();
		}

		/// <summary>
		/// Registers the tag nodes. It is private and called only from the constructor, so a new
		/// tag model type must be added here to get a view model from this provider.
		/// </summary>
		private void AddTagsSupportedViewModels()
		{
			AddSupportedModel<TagConfigure>(e => new TagConfigureViewModel(e));
			AddSupportedModel<TagCreate>(e => new TagCreateViewModel(e));
			AddSupportedModel<TagConfigureAndCreate>(e => new TagConfigureAndCreateViewModel(e));
			AddSupportedModel<TagProxyConfigureAndCreate>(e => new TagProxyConfigureAndCreateViewModel(e));
			AddSupportedModel<TagCreateProxy>(e => new TagCreateProxyViewModel(e));
			AddSupportedModel<TagExport>(e => new TagExportViewModel(e));
			AddSupportedModel<TagRead>(e => new TagReadViewModel(e));
			AddSupportedModel<TagWrite>(e => new TagWriteViewModel(e));
			AddSupportedModel<TagDestroy>(e => new TagDestroyViewModel(e));
			AddSupportedModel<TagWaitForState>(e => new TagWaitForStateViewModel(e));
			// Link and its asynchronous form are distinct model types, each with its own view
			// model.
			AddSupportedModel<TagLink>(e => new TagLinkViewModel(e));
			AddSupportedModel<TagLinkAsynchronous>(e => new TagLinkAsynchronousViewModel(e));
		}

		/// <summary>
		/// Registers the dynamic shared-variable nodes, from opening through reading and writing to
		/// closing and searching a variable container.
		/// </summary>
		private void AddSharedVariablesSupportedViewModels()
		{
			AddSupportedModel<SharedVariableDynamicOpen>(e => new SharedVariableDynamicOpenViewModel(e));
			AddSupportedModel<SharedVariableDynamicOpenAndVerify>(e => new SharedVariableDynamicOpenAndVerifyViewModel(e));
			AddSupportedModel<SharedVariableDynamicOpenInBackground>(e => new SharedVariableDynamicOpenInBackgroundViewModel(e));
			AddSupportedModel<SharedVariableDynamicRead>(e => new SharedVariableDynamicReadViewModel(e));
			AddSupportedModel<SharedVariableDynamicReadWithTimeout>(e => new SharedVariableDynamicReadWithTimeoutViewModel(e));
			AddSupportedModel<SharedVariableDynamicWrite>(e => new SharedVariableDynamicWriteViewModel(e));
			AddSupportedModel<SharedVariableDynamicClose>(e => new SharedVariableDynamicCloseViewModel(e));
			AddSupportedModel<SharedVariableDynamicSearchVariableContainer>(e => new SharedVariableDynamicSearchVariableContainerViewModel(e));
		}

		/// <summary>
		/// Registers the message endpoint nodes, covering configure, create, export, link, send,
		/// receive and destroy.
		/// </summary>
		private void AddMessagesSupportedViewModels()
		{
			AddSupportedModel<MessageConfigureEndpoint>(e => new MessageConfigureEndpointViewModel(e));
			AddSupportedModel<MessageCreateEndpoint>(e => new MessageCreateEndpointViewModel(e));
			AddSupportedModel<MessageConfigureAndCreateEndpoint>(e => new MessageConfigureAndCreateEndpointViewModel(e));
			AddSupportedModel<MessageExportEndpoint>(e => new MessageExportEndpointViewModel(e));
			AddSupportedModel<MessageLinkToEndpoint>(e => new MessageLinkToEndpointViewModel(e));
			AddSupportedModel<MessageLinkToService>(e => new MessageLinkToServiceViewModel(e));
			AddSupportedModel<MessageSend>(e => new MessageSendViewModel(e));
			AddSupportedModel<MessageReceive>(e => new MessageReceiveViewModel(e));
			AddSupportedModel<MessageDestroyEndpoint>(e => new MessageDestroyEndpointViewModel(e));
		}

		/// <summary>
		/// Registers the stream nodes. These model types are separate from the network-stream ones
		/// below, although several of their names are parallel.
		/// </summary>
		private void AddStreamsSupportedViewModels()
		{
			AddSupportedModel<StreamConfigure>(e => new StreamConfigureViewModel(e));
			AddSupportedModel<StreamCreateReaderEndpoint>(e => new StreamCreateReaderEndpointViewModel(e));
			AddSupportedModel<StreamCreateWriterEndpoint>(e => new StreamCreateWriterEndpointViewModel(e));
			AddSupportedModel<StreamDestroyEndpoint>(e => new StreamDestroyEndpointViewModel(e));
			AddSupportedModel<StreamPublish>(e => new StreamPublishViewModel(e));
			AddSupportedModel<StreamLink>(e => new StreamLinkViewModel(e));
			AddSupportedModel<StreamFlush>(e => new StreamFlushViewModel(e));
			// Single-element and multiple-element reads and writes are separate model types, each
			// mapped to its own view model.
			AddSupportedModel<StreamReadMultipleElements>(e => new StreamReadMultipleElementsViewModel(e));
			AddSupportedModel<StreamReadSingleElement>(e => new StreamReadSingleElementViewModel(e));
			AddSupportedModel<StreamWriteSingleElement>(e => new StreamWriteSingleElementViewModel(e));
			AddSupportedModel<StreamWriteMultipleElements>(e => new StreamWriteMultipleElementsViewModel(e));
			AddSupportedModel<StreamCreateLinkedReader>(e => new StreamCreateLinkedReaderViewModel(e));
			AddSupportedModel<StreamCreateLinkedWriter>(e => new StreamCreateLinkedWriterViewModel(e));
		}

		/// <summary>
		/// Registers the network-stream nodes. It runs last in the constructor, and like every
		/// helper it only adds registrations and returns nothing.
		/// </summary>
		private void AddNetworkStreamsSupportedViewModels()
		{
			AddSupportedModel<NetworkStreamsDestroy>(e => new NetworkStreamsDestroyViewModel(e));
			AddSupportedModel<NetworkStreamsFlush>(e => new NetworkStreamsFlushViewModel(e));
			AddSupportedModel<NetworkStreamsCreateReader>(e => new NetworkStreamsCreateReaderViewModel(e));
			AddSupportedModel<NetworkStreamsCreateWriter>(e => new NetworkStreamsCreateWriterViewModel(e));
			AddSupportedModel<NetworkStreamsReadMultipleElements>(e => new NetworkStreamsReadMultipleElementsViewModel(e));
			AddSupportedModel<NetworkStreamsReadSingleElement>(e => new NetworkStreamsReadSingleElementViewModel(e));
			AddSupportedModel<NetworkStreamsWriteSingleElement>(e => new NetworkStreamsWriteSingleElementViewModel(e));
			AddSupportedModel<NetworkStreamsWriteMultipleElements>(e => new NetworkStreamsWriteMultipleElementsViewModel(e));
		}
	}
}
