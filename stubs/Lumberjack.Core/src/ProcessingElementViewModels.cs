// Stand-in for the data-logging program's core: the processing-element view-model framework (a provider's
// processing element as the I/O table and its configuration dialog see it: its channel rows, its errors, its groups'
// commands) and the factory that pairs a processing-element model with its view model, written from the calls of the
// DAQmx (371) and calculated-channel (372) providers only.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A model the user may add from a provider's menu: its shown name and the id its model type creates it by.
    /// </summary>
    public sealed class UserCreatableModel
    {
        public UserCreatableModel(string displayName, string modelId)
        {
            DisplayName = displayName;
            ModelId = modelId;
        }

        public string DisplayName { get; }

        public string ModelId { get; }
    }

    /// <summary>
    /// Creates the view model of a processing-element model, by the model's type.
    /// </summary>
    public sealed class ProcessingElementViewModelFactory
    {
        private readonly List<KeyValuePair<Type, Func<ProcessingElementModel, BaseProcessingElementViewModel>>> _creators =
            new List<KeyValuePair<Type, Func<ProcessingElementModel, BaseProcessingElementViewModel>>>();

        public void AddSupportedModel<T>(Func<ProcessingElementModel, BaseProcessingElementViewModel> createViewModel)
            where T : ProcessingElementModel
        {
            _creators.Add(new KeyValuePair<Type, Func<ProcessingElementModel, BaseProcessingElementViewModel>>(typeof(T), createViewModel));
        }

        /// <summary>The view model of <paramref name="model"/>, or null when no provider supports its type.</summary>
        public BaseProcessingElementViewModel CreateViewModel(ProcessingElementModel model)
        {
            var creator = _creators.FirstOrDefault(c => c.Key.IsInstanceOfType(model)).Value;
            return creator?.Invoke(model);
        }
    }

    /// <summary>
    /// The channel rows of a processing element's view model; a batch of rows is added or removed in one call.
    /// </summary>
    public sealed partial class ChannelViewModelCollection : ObservableCollection<ConfigurableChannelViewModel>
    {
        public void AddItems(IEnumerable<ConfigurableChannelViewModel> items)
        {
            foreach (var item in items.ToList())
            {
                Add(item);
            }
        }

        public void RemoveItems(IEnumerable<ConfigurableChannelViewModel> items)
        {
            foreach (var item in items.ToList())
            {
                Remove(item);
            }
        }
    }

    /// <summary>
    /// The view model of a provider's processing element: the channel rows it gives the I/O table, the errors placed on
    /// its model and the elements below it (told to <see cref="ErrorAdded"/> and <see cref="ErrorRemoved"/>), the
    /// completion of each atomic action of its model's transactions, the tabs of its channels' configuration dialog.
    /// It observes its model; <see cref="Initialize"/> starts the observation and <see cref="CleanUp"/> ends it.
    /// </summary>
    public abstract partial class BaseProcessingElementViewModel : ViewModelBase, IModelObserver
    {
        private readonly HashSet<IMessage> _knownErrors = new HashSet<IMessage>();
        private IMessageCollection _messages;
        private ITransactionManager _transactionManager;

        protected BaseProcessingElementViewModel(ProcessingElementModel model)
            : base(model)
        {
        }

        /// <summary>The processing-element model.</summary>
        public new ProcessingElementModel Model => (ProcessingElementModel)base.Model;

        /// <summary>The channel rows the processing element shows in the I/O table.</summary>
        public ChannelViewModelCollection Channels { get; } = new ChannelViewModelCollection();

        /// <summary>The I/O table's presentation, once the table shows.</summary>
        public IChannelPresentationContext ChannelPresentationContext =>
            Model.Host?.GetSharedExportedValueOrDefault<ProcessingElementChannelProvider>()?.ChannelPresentationContext;

        /// <summary>The name the I/O table groups the element's channels under: the view model's type by default.</summary>
        public virtual string ChannelProviderName => GetType().FullName;

        /// <summary>Whether the general information header of a row shows the channel's source name.</summary>
        public virtual bool ShowSourceNameInGeneralInfoHeader => false;

        /// <summary>How the channels' configuration dialog commits: each edit at once by default.</summary>
        public virtual ConfigurationDialogMode DialogMode => ConfigurationDialogMode.OneButtonImmediate;

        /// <summary>Whether the user may delete the processing element.</summary>
        protected virtual bool CanDeleteModel => false;

        /// <summary>Starts observing the model, its messages and its transactions.</summary>
        protected virtual void Initialize()
        {
            Model.AddObserver(this);
            _transactionManager = Model.TransactionManager;
            if (_transactionManager != null)
            {
                _transactionManager.AtomicActionComplete += AtomicActionComplete;
            }
            _messages = Model.MessageScope?.AllMessages;
            if (_messages != null)
            {
                _messages.CollectionChanged += OnMessagesChanged;
                RefreshErrors();
            }
            if (Model.Producers is INotifyCollectionChanged producers)
            {
                producers.CollectionChanged += OnProducersChanged;
            }
        }

        /// <summary>Ends what <see cref="Initialize"/> started.</summary>
        public virtual void CleanUp()
        {
            Model.RemoveObserver(this);
            if (_transactionManager != null)
            {
                _transactionManager.AtomicActionComplete -= AtomicActionComplete;
                _transactionManager = null;
            }
            if (_messages != null)
            {
                _messages.CollectionChanged -= OnMessagesChanged;
                _messages = null;
            }
            if (Model.Producers is INotifyCollectionChanged producers)
            {
                producers.CollectionChanged -= OnProducersChanged;
            }
            _knownErrors.Clear();
        }

        /// <summary>The model left the document: the view model cleans up.</summary>
        public virtual void ModelRemoved()
        {
            CleanUp();
        }

        /// <summary>The tabs of the configuration dialog of a channel of this element (none at this level).</summary>
        public virtual IReadOnlyList<IConfigurationDialogTabDefinition> GetTabDefinitionsForSettingsConfigurationDialog(DocumentEditSite editSite, IConfigurationDialogTarget dialogTarget, RelayCommand closeCommand)
        {
            return Array.Empty<IConfigurationDialogTabDefinition>();
        }

        /// <summary>The commands of the element's group rows in the I/O table.</summary>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
            CreateGroupCommandContent(context);
        }

        /// <summary>The commands of the element's group rows (none at this level).</summary>
        protected virtual void CreateGroupCommandContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Gives a row the column that opens its detailed configuration.</summary>
        protected void AddDetailedConfigurationAttribute(ConfigurableChannelViewModel channel, bool canConfigure)
        {
            if (canConfigure && channel.Attributes.All(a => a.Name != DetailedConfigurationAttributeViewModel.AttributeName))
            {
                channel.AddAttribute(new DetailedConfigurationAttributeViewModel(channel));
            }
        }

        /// <summary>An atomic action of the model's transactions completed.</summary>
        protected virtual void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
        }

        /// <summary>An error was placed on the model or an element below it.</summary>
        protected virtual void ErrorAdded(IMessage message)
        {
        }

        /// <summary>An error of the model or an element below it was removed.</summary>
        protected virtual void ErrorRemoved(IMessage message)
        {
        }

        /// <summary>The model's producers changed.</summary>
        protected virtual void ProducersCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
        }

        /// <summary>A row's channel was deleted by the user.</summary>
        protected virtual void OnChannelDeleted(object sender, EventArgs e)
        {
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public virtual bool ModelDetached(Element modelElement)
        {
            return true;
        }

        private void OnProducersChanged(object sender, NotifyCollectionChangedEventArgs args) => ProducersCollectionChanged(args);

        private void OnMessagesChanged(object sender, NotifyCollectionChangedEventArgs args) => RefreshErrors();

        private bool IsOwnElement(Element element)
        {
            for (var current = element; current != null; current = current.Owner)
            {
                if (current == Model)
                {
                    return true;
                }
            }
            return false;
        }

        private void RefreshErrors()
        {
            var current = _messages == null
                ? new List<IMessage>()
                : _messages.Select(info => info.Message)
                    .Where(m => m.Severity == MessageSeverity.Error && IsOwnElement(m.ReportingElement as Element))
                    .ToList();
            foreach (var removed in _knownErrors.Where(m => !current.Contains(m)).ToList())
            {
                _knownErrors.Remove(removed);
                ErrorRemoved(removed);
            }
            foreach (var added in current.Where(m => !_knownErrors.Contains(m)))
            {
                _knownErrors.Add(added);
                ErrorAdded(added);
            }
        }
    }

    /// <summary>
    /// The column of a channel's row whose button opens the row's detailed configuration; its value is the row.
    /// </summary>
    public sealed class DetailedConfigurationAttributeViewModel : IOTable.BaseAttributeViewModel
    {
        public const string AttributeName = "DetailedConfiguration";

        public DetailedConfigurationAttributeViewModel(ConfigurableChannelViewModel channel)
            : base(AttributeName)
        {
            Channel = channel;
            IsReadOnly = true;
        }

        public ConfigurableChannelViewModel Channel { get; }

        public override object CurrentValueAsObject
        {
            get { return Channel; }
            set { }
        }

        public override Type ValueType => typeof(ConfigurableChannelViewModel);
    }

    /// <summary>
    /// The processing elements' view models that give the I/O table its channels.
    /// </summary>
    public static class ProcessingElementChannelProviderExtensions
    {
        private static readonly ConditionalWeakTable<ProcessingElementChannelProvider, List<BaseProcessingElementViewModel>> _providers =
            new ConditionalWeakTable<ProcessingElementChannelProvider, List<BaseProcessingElementViewModel>>();

        public static void AddChannelProvider(this ProcessingElementChannelProvider channelProvider, BaseProcessingElementViewModel viewModel)
        {
            var providers = _providers.GetOrCreateValue(channelProvider);
            if (!providers.Contains(viewModel))
            {
                providers.Add(viewModel);
            }
        }

        public static void RemoveChannelProvider(this ProcessingElementChannelProvider channelProvider, BaseProcessingElementViewModel viewModel)
        {
            _providers.GetOrCreateValue(channelProvider).Remove(viewModel);
        }

        /// <summary>The view models whose channels the I/O table shows, in the order they were added.</summary>
        public static IReadOnlyList<BaseProcessingElementViewModel> GetChannelProviders(this ProcessingElementChannelProvider channelProvider) =>
            _providers.GetOrCreateValue(channelProvider).ToList();
    }
}
