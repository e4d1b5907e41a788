/*
 * Builds the view model for a DAQmx node. It mirrors the node's module models as module view
 * models, adds toolbar commands and settings-dialog tabs, and sends each error message either to
 * one channel or to all modules. Modules added or removed through ComponentAdded and
 * ComponentRemoved are only queued in two sets. ConfigureModuleViewModels applies the queue at
 * Initialize and after each completed atomic action, collects channels that arrive through
 * IChannelProviderStrategy.AddChannels into one batch, and then refreshes the IO table. Create
 * must be used so Initialize runs, and CleanUp undoes the two host registrations that Initialize
 * makes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.Ceip;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using IMessage = NationalInstruments.SourceModel.IMessage;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	/// <summary>
	/// DAQmxProcessingElementViewModel implements the view model for DAQmx nodes.
	/// </summary>
	internal sealed class DAQmxProcessingElementViewModel : BaseProcessingElementViewModel, IProvideChannelSpecificationCommandContent, IChannelProviderStrategy, IConfigurationStatusObserver, IGroupErrorInformation
	{
		/// <summary>
		/// Use <see cref="DAQmxProcessingElementViewModel.Create(DAQmxProcessingElementModel)"/> instead.
		/// </summary>
		private DAQmxProcessingElementViewModel(DAQmxProcessingElementModel model)
			: base(model)
		{
		}

		/// <summary>
		/// SourceName channel property shows source names in IOTable.
		/// </summary>
		public override bool ShowSourceNameInGeneralInfoHeader => true;

		/// <summary>
		/// Uses the OK/Cancel dialog mode when the corresponding feature toggle is enabled.
		/// </summary>
		public override ConfigurationDialogMode DialogMode 
		{ 
			get 
			{
				// The toggle is read on every get, so the mode follows the toggle each time it is
				// queried instead of being fixed at construction.
				if (FlexLoggerDAQmxFeatureToggles.IsDAQOKCancelDialogEnabled)
					return ConfigurationDialogMode.DualCommit;
				return base.DialogMode;
			} 
		}

		/// <summary>
		/// Shadows the base Model with the DAQmx type; the private constructor only accepts a
		/// DAQmxProcessingElementModel.
		/// </summary>
		private DAQmxProcessingElementModel Model => base.Model as DAQmxProcessingElementModel;

		/// <inheritdoc />
		protected override void Initialize()
		{
			base.Initialize();
			// Only chassis proxies present now are observed here; proxies added later are observed
			// in ComponentAdded.
			foreach (DAQmxChassisModelProxy modelProxy in Model.ChassisModelProxyCollection)
				modelProxy.AddObserver(this);
			// Existing modules are queued instead of built directly, so they go through the same
			// batched ConfigureModuleViewModels path as later additions.
			foreach (DAQmxModuleModel module in Model.Modules)
				_modulesToAdd.Add(module);
			ConfigureModuleViewModels();
			// These two registrations are undone in CleanUp, so any registration added here needs
			// a matching removal there.
			Model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().AddChannelProvider(this);
			Model.Host.GetTestSessionConfigurationMediator().AddConfigurationStatusObserver(this);
		}

		/// <summary>
		/// Create DAQmxProcessingElementViewModel from DAQmxProcessingElementModel.
		/// </summary>
		/// <param name="model">The model.</param>
		/// <returns>ViewModel for DAQmxProcessingElementModel.</returns>
		public static DAQmxProcessingElementViewModel Create(DAQmxProcessingElementModel model)
		{
			// Initialize runs only after the constructor has finished, so the object is fully
			// built before it registers itself with host services.
			var viewModel = new DAQmxProcessingElementViewModel(model);
			viewModel.Initialize();
			return viewModel;
		}
		
		/// <summary>
		/// Creates custom setting in Channel Specifications view.
		/// </summary>
		/// <param name="context">command presentation context.</param>
		public void CreateCommandContentForChannelSpecification(ICommandPresentationContext context)
		{
			// The inner group scope is disposed before the toolbar scope; the separator is added
			// between the TEDS scan button and the sample rate button.
			using (context.AddDocumentToolBarContent())
			using (context.AddGroup(ShellToolBar.LeftGroupCommand))
			{
				context.Add(new ScanProjectForTedsCommand(Model), ShellToolBarButtonVisualFactory.Factory);
				context.Add(new ScanProjectForTedsSeparatorCommand(), SeparatorFactory.ForToolBar);
				context.Add(new ConfigureSampleRatesCommand(Model), ShellToolBarButtonVisualFactory.Factory);
			}
		}

		/// <inheritdoc />
		protected override void CreateGroupCommandContent(ICommandPresentationContext context)
		{
			// Group command content comes entirely from the module view models; with no modules
			// nothing is added.
			foreach (DAQmxModuleViewModel moduleViewModel in ModuleViewModels)
				moduleViewModel.CreateCommandContent(context);
		}

		/// <inheritdoc/>
		public override IReadOnlyList<IConfigurationDialogTabDefinition> GetTabDefinitionsForSettingsConfigurationDialog(DocumentEditSite editSite, IConfigurationDialogTarget dialogTarget, RelayCommand closeCommand)
		{
			// Example: an analog input channel with ShowAdvancedTab true and a model that supports
			// filtering gets four tabs in this order: input, alarm, advanced, filtering. An output
			// channel gets only the output tab.
			var tabs = new List<IConfigurationDialogTabDefinition>();

			if (dialogTarget is InputChannelViewModel inputChannel)
			{
				// This branch runs only for targets that are also InputChannelViewModel. Digital
				// inputs get their own configuration tab in place of the general input tab.
				if (dialogTarget is DigitalInputChannelViewModel)
				{
					tabs.Add(DAQmxDigitalInputConfigurationTabDefinition.Instance);
				}
				else
				{
					tabs.Add(DAQmxInputConfigurationTabDefinition.Instance);
				}
				
				tabs.Add(AlarmConfigurationTabDefinition.Instance);

				CreateAndAddAdvancedTabIfNecessary(inputChannel, tabs);

				CreateAndAddFilteringTabIfNecessary(inputChannel, tabs);
			}
			else if (dialogTarget is OutputChannelViewModel)
			{
				tabs.Add(DAQmxOutputConfigurationTabDefinition.Instance);
			}

			// A target that is neither an input nor an output channel gets an empty list.
			return tabs;
		}
 
		/// <summary>
		/// Creates and returns the advanced configuration tab for processing element settings dialog.
		/// </summary>
		/// <param name="inputChannel">The channel for which the settings dialog is to be defined.</param>
		/// <param name="tabs">The tabs list.</param>
		internal void CreateAndAddAdvancedTabIfNecessary(InputChannelViewModel inputChannel, List<IConfigurationDialogTabDefinition> tabs)
		{
			if (inputChannel.ShowAdvancedTab)
			{
				tabs.Add(AdvancedConfigurationTabDefinition.Instance);
			}
		}

		/// <summary>
		/// Creates and returns the filtering configuration tab for processing element settings dialog.
		/// </summary>
		/// <param name="inputChannel">The channel for which the settings dialog is to be defined.</param>
		/// <param name="tabs">The tabs list.</param>
		internal void CreateAndAddFilteringTabIfNecessary(InputChannelViewModel inputChannel, List<IConfigurationDialogTabDefinition> tabs)
		{
			if (!inputChannel.Model.SupportsFiltering)
			{
				return;
			}

			tabs.Add(FilteringConfigurationTabDefinition.Instance);
		}
		/// <inheritdoc />
		public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
			// Nothing is built here; queued modules become view models at the next
			// AtomicActionComplete. The HashSet keeps a module only once, even if it arrives both
			// with its chassis proxy and on its own.
			base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
			if (newComponent is DAQmxChassisModelProxy daqmxModelProxy)
			{
				daqmxModelProxy.AddObserver(this);
				_modulesToAdd.AddRange(daqmxModelProxy.DAQmxModules);
			}

			if (newComponent is DAQmxModuleModel daqmxModuleModel)
				_modulesToAdd.Add(daqmxModuleModel);
		}

		/// <inheritdoc />
		public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
			// Mirrors ComponentAdded: the proxy stops being observed, and its modules are queued
			// for removal until the next atomic action completes.
			base.ComponentRemoved(owner, oldComponent, transactionItem);
			if (oldComponent is DAQmxChassisModelProxy daqmxModelProxy)
			{
				daqmxModelProxy.RemoveObserver(this);
				_modulesToRemove.AddRange(daqmxModelProxy.DAQmxModules);
			}

			if (oldComponent is DAQmxModuleModel daqmxModuleModel)
				_modulesToRemove.Add(daqmxModuleModel);
		}

		/// <inheritdoc />
		public override void CleanUp()
		{
			// Unregisters from the same two host services Initialize registered with, then cleans
			// up each module view model.
			base.CleanUp();
			
			Model.Host.GetSharedExportedValue<ProcessingElementChannelProvider>().RemoveChannelProvider(this);
			Model.Host.GetTestSessionConfigurationMediator().RemoveConfigurationStatusObserver(this);

			foreach (DAQmxModuleViewModel module in ModuleViewModels)
				module.CleanUp();
		}

		/// <inheritdoc />
		protected override void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
		{
			base.AtomicActionComplete(sender, e);
			// Applying queued changes here means that one transaction which adds or removes
			// several modules causes a single rebuild and a single IO table refresh.
			ConfigureModuleViewModels();
		}

		/// <inheritdoc />
		protected override void ErrorAdded(IMessage message)
		{
			base.ErrorAdded(message);
			// An error whose reporting element is a channel's model goes only to that channel. Any
			// other error goes to every module view model and raises GroupMessagesUpdated.
			if (TryGetChannelForError(message, out var channel))
				channel.AddError(message);
			else
			{
				ModuleViewModels.ForEach(m => m.ErrorAdded(message));
				NotifyGroupMessagesUpdated();
			}
		}

		/// <inheritdoc />
		protected override void ErrorRemoved(IMessage message)
		{
			base.ErrorRemoved(message);
			// Removal is routed the same way as ErrorAdded, so a message reaches the same place
			// when it is removed as when it was added.
			if (TryGetChannelForError(message, out var channel))
				channel.RemoveError(message);
			else
			{
				ModuleViewModels.ForEach(m => m.ErrorRemoved(message));
				NotifyGroupMessagesUpdated();
			}
		}

		private bool TryGetChannelForError(IMessage message, out BaseIOChannelViewModel channel)
		{
			// Matches by reference on the channel's model and takes the first such channel;
			// channels that are not BaseIOChannelViewModel are never matched.
			channel = Channels.OfType<BaseIOChannelViewModel>().FirstOrDefault(c => ReferenceEquals(message.ReportingElement, c.Model));
			return channel != null;
		}

		private void ConfigureModuleViewModels()
		{
			// With both queues empty, no batch is opened and the IO table is not refreshed.
			if (!_modulesToAdd.Any() && !_modulesToRemove.Any()) return;

			using (BatchingInitialChannels())
			{
				// The sets are copied and cleared before the work starts. Anything queued while
				// view models are being built stays for the next pass, and the sets being read are
				// not changed during the loops.
				var modulesToAdd = new List<DAQmxModuleModel>(_modulesToAdd);
				var modulesToRemove = new List<DAQmxModuleModel>(_modulesToRemove);

				_modulesToAdd.Clear();
				_modulesToRemove.Clear();

				// Removals run before additions. A module queued both ways in one pass loses its
				// old view model and then gets a new one.
				RemoveModuleViewModels(modulesToRemove);
				AddModuleViewModels(modulesToAdd);
			}

			// The refresh comes after the batch scope is disposed, so the batched channels are
			// already in Channels.
			RefreshIOTable();
		}

		private void AddModuleViewModels(IList<DAQmxModuleModel> models)
		{
			if (!models.Any())
				return;

			foreach (DAQmxModuleModel model in models)
			{
				// Models that are null or lack a transaction manager or host are skipped without
				// notice.
				if (model != null && model.TransactionManager != null && model.Host != null)
				{
					var moduleViewModel = new DAQmxModuleViewModel(model, this);
					ModuleViewModels.Add(moduleViewModel);
				}
			}
		}

		private void RemoveModuleViewModels(IList<DAQmxModuleModel> models)
		{
			if (!models.Any())
				return;

			foreach (DAQmxModuleModel model in models)
			{
				// SingleOrDefault throws if two view models share the model; a model with no view
				// model is ignored. The removed view model is not cleaned up here.
				DAQmxModuleViewModel existing = ModuleViewModels.SingleOrDefault(m => m.Model.Equals(model));
				if (existing != null)
					ModuleViewModels.Remove(existing);
			}
		}

		private void RefreshIOTable()
		{
			// Without a channel presentation context no refresh happens.
			ChannelPresentationContext?.RefreshIOTable();
		}

		#region BatchingChannelInitialization

		/// <summary>
		/// Non-null only while a batch is open; AddChannels checks it to decide between collecting
		/// channels and adding them at once.
		/// </summary>
		private IList<ConfigurableChannelViewModel> _batchedChannelViewModels;
		private IDisposable BatchingInitialChannels()
		{
			_batchedChannelViewModels = new List<ConfigurableChannelViewModel>();
			// The action adds all collected channels with one AddItems call and sets the field
			// back to null, which ends the batch.
			return new DisposeAction(() =>
			{
				// many item notificaitons is lot better performance, add all at once.
				Channels.AddItems(_batchedChannelViewModels);
				_batchedChannelViewModels = null;
			});
		}

		void IChannelProviderStrategy.AddChannels(IEnumerable<ConfigurableChannelViewModel> channelViewModels)
		{
			// Every incoming channel gets the detailed configuration attribute, whether it is
			// batched or added at once.
			channelViewModels.ForEach(c => AddDetailedConfigurationAttribute(c, true));

			if (_batchedChannelViewModels != null)
			{
				_batchedChannelViewModels.AddRange(channelViewModels);
			}
			else
			{
				Channels.AddItems(channelViewModels);
			}
		}

		void IChannelProviderStrategy.ModifyChannels(IEnumerable<ConfigurableChannelViewModel> channelViewModels)
		{
			//nothing to do
		}

		void IChannelProviderStrategy.RemoveChannels(IEnumerable<ConfigurableChannelViewModel> channelViewModels)
		{
			// Removal is never batched, even while a batch is open.
			Channels.RemoveItems(channelViewModels);
		}

		/// <inheritdoc/>
		public Task OnConfigurationCommittedAsync()
		{
			// Of the configuration status callbacks, only OnConfigurationEditableAsync does any
			// work; the rest complete at once.
			return Task.CompletedTask;
		}

		/// <inheritdoc/>
		public Task OnConfigurationCommittingAsync()
		{
			return Task.CompletedTask;
		}

		/// <inheritdoc/>
		public Task OnConfigurationLockedAsync()
		{
			return Task.CompletedTask;
		}

		/// <inheritdoc/>
		public Task OnConfigurationEditableAsync()
		{
			((IDAQmxCeipDataLogger)Model).LogCeipData();
			return Task.CompletedTask;
		}

		/// <inheritdoc/>
		public Task OnConfigurationDecommittedAsync()
		{
			return Task.CompletedTask;
		}

		/// <inheritdoc/>
		public Task OnConfigurationDecommittingAsync()
		{
			return Task.CompletedTask;
		}

		#endregion

		/// <summary>
		/// Modules inside DAQmx node.
		/// </summary>
		internal IList<DAQmxModuleViewModel> ModuleViewModels { get; } = new List<DAQmxModuleViewModel>();

		/// <inheritdoc />
		public event EventHandler GroupMessagesUpdated;
		/// <summary>
		/// Notify view that messages for group have been updated.
		/// </summary>
		private void NotifyGroupMessagesUpdated()
		{
			// With no subscribers this does nothing.
			GroupMessagesUpdated?.Invoke(this, EventArgs.Empty);
		}

		/// <inheritdoc />
		public IList<IMessage> GetErrorsForGroup(GroupPathData groupPath)
		{
			// Collects the group's errors from every module into a new list, which is empty when
			// there are no modules.
			return ModuleViewModels.SelectMany(m => m.GetErrorsForGroup(groupPath)).ToList();
		}

		#region Private fields

		/// <summary>
		/// Filled by Initialize, ComponentAdded and ComponentRemoved, and emptied only by
		/// ConfigureModuleViewModels.
		/// </summary>
		private readonly HashSet<DAQmxModuleModel> _modulesToAdd = new HashSet<DAQmxModuleModel>();
		private readonly HashSet<DAQmxModuleModel> _modulesToRemove = new HashSet<DAQmxModuleModel>();

		#endregion
	}
}
