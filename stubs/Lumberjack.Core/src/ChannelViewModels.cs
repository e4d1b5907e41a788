// Stand-in for the data-logging program's core: the I/O table's column base and the channel rows' view-model
// bases that the data-acquisition provider's (371) and the calculated-channel provider's (372) channel view models derive from,
// written from their overriders and callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.IOTable;
using NationalInstruments.SourceModel;

namespace NationalInstruments.IOTable
{
    /// <summary>
    /// One column of a channel's row in the I/O table: its name, whether the user may edit it, and its value.
    /// </summary>
    public abstract class BaseAttributeViewModel : INotifyPropertyChanged
    {
        private bool _isReadOnly;

        protected BaseAttributeViewModel(string name)
        {
            Name = name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The column's name (the rows find a column by it).</summary>
        public string Name { get; }

        /// <summary>Whether the cell is shown read-only.</summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    OnPropertyChanged(nameof(IsReadOnly));
                }
            }
        }

        /// <summary>The cell's value.</summary>
        public abstract object CurrentValueAsObject { get; set; }

        /// <summary>The type of the cell's value.</summary>
        public abstract Type ValueType { get; }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// A channel's row in the I/O table, as the table and the batch edits see it.
    /// </summary>
    public interface IIOChannel
    {
        object Model { get; }

        bool Configured { get; }

        bool Available { get; }

        bool Disabled { get; }

        IEnumerable<BaseAttributeViewModel> Attributes { get; }
    }

    /// <summary>
    /// A channel configuration pasted onto a channel: the copied text.
    /// </summary>
    public sealed class ReceiveConfigurationInfo
    {
        public ReceiveConfigurationInfo(string configuration)
        {
            Configuration = configuration;
        }

        public string Configuration { get; }
    }

    /// <summary>
    /// The view model of a channel's row: its columns, and the state the channel model gives (configured, available,
    /// disabled, in error). It observes its model; a change of one of <see cref="PropertiesCausingRefresh"/> refreshes it.
    /// </summary>
    public abstract partial class BaseIOChannelViewModel : ViewModelBase, IIOChannel, IModelObserver
    {
        private readonly List<BaseAttributeViewModel> _attributes = new List<BaseAttributeViewModel>();

        protected BaseIOChannelViewModel(SubsystemChannel model)
            : base(model)
        {
        }

        private SubsystemChannel Channel => (SubsystemChannel)base.Model;

        /// <summary>The row's columns, in the order they were added.</summary>
        public IList<BaseAttributeViewModel> Attributes => _attributes;

        IEnumerable<BaseAttributeViewModel> IIOChannel.Attributes => _attributes;

        public bool Configured => Channel.Configured;

        public bool Available => Channel.Available;

        public bool Disabled => Channel.Disabled;

        /// <summary>Whether an error message stands on the channel.</summary>
        public bool HasError => Channel.HasError();

        /// <summary>Whether the channel runs: configured, present and not turned off.</summary>
        public bool Usable => Configured && Available && !Disabled;

        /// <summary>The view models nested in the row (none at this level).</summary>
        public virtual IEnumerable<IViewModel> NestedViewModels => Enumerable.Empty<IViewModel>();

        /// <summary>The channel's properties whose change refreshes the row.</summary>
        public virtual IEnumerable<string> PropertiesCausingRefresh => new[]
        {
            nameof(SubsystemChannel.UserAlias), nameof(SubsystemChannel.Source), nameof(SubsystemChannel.Disabled),
            nameof(SubsystemChannel.Configured), nameof(SubsystemChannel.Available)
        };

        public void AddAttribute(BaseAttributeViewModel attribute)
        {
            _attributes.Add(attribute);
        }

        private readonly List<IMessage> _errors = new List<IMessage>();

        /// <summary>The errors the processing element's view model routed to this row.</summary>
        public IReadOnlyList<IMessage> Errors => _errors;

        /// <summary>Shows an error of the row's channel on the row.</summary>
        public virtual void AddError(IMessage message)
        {
            if (!_errors.Contains(message))
            {
                _errors.Add(message);
                RefreshDetails();
            }
        }

        /// <summary>Removes an error of the row's channel from the row.</summary>
        public virtual void RemoveError(IMessage message)
        {
            if (_errors.Remove(message))
            {
                RefreshDetails();
            }
        }

        /// <summary>Tells the row's columns that the channel changed.</summary>
        protected virtual void RefreshDetails()
        {
            NotifyPropertyChanged(nameof(Attributes));
        }

        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (PropertiesCausingRefresh.Contains(propertyName))
            {
                RefreshDetails();
            }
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

        /// <summary>The row's commands in the selection's pane (none at this level).</summary>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Releases what the row holds when it leaves the table.</summary>
        public virtual void CleanUp()
        {
        }
    }

    /// <summary>
    /// A channel row whose configuration the user sets: copy and paste of a configuration, the row's look by its
    /// configured state, the live value's text, disabling, deleting and zeroing the channel.
    /// </summary>
    public abstract partial class ConfigurableChannelViewModel : BaseIOChannelViewModel
    {
        protected ConfigurableChannelViewModel(SubsystemChannel model)
            : base(model)
        {
        }

        /// <summary>A present channel may be turned off.</summary>
        public virtual bool CanDisableChannel => Available;

        public virtual bool CanDeleteChannel => Configured;

        public virtual bool CanZeroChannel => false;

        /// <summary>Zeroes the channel's reading; a row that can't zero does nothing.</summary>
        public virtual void ZeroChannel()
        {
        }

        /// <summary>Whether the live value cell is read-only; null leaves it to the column.</summary>
        protected virtual bool? LiveValueReadOnly => null;

        /// <summary>Whether the row's pane shows the alarm settings.</summary>
        protected virtual bool ShowAlarmConfiguration => false;

        /// <summary>Rows are batch-edited together only when they are rows of one kind.</summary>
        public virtual bool IsCompatibleForBatchEdit(IIOChannel otherChannel)
        {
            return otherChannel != null && otherChannel.GetType() == GetType();
        }

        public virtual bool CanCollectConfiguration()
        {
            return true;
        }

        /// <summary>
        /// The channel's configuration as text for a paste. The host copies a channel as the element's merge script,
        /// which this stand-in does not rebuild: the providers' rows collect their own.
        /// </summary>
        public virtual string CollectConfiguration()
        {
            throw new NotSupportedException("The host's copy of a channel configuration is not part of this stand-in.");
        }

        /// <summary>Whether the channel takes a copied configuration (a row that takes none refuses every one).</summary>
        public virtual bool CanReceiveConfiguration(string configuration)
        {
            return false;
        }

        /// <summary>Applies a copied configuration; a row that takes none refuses it, with no message.</summary>
        protected virtual ConfigurationStatus ReceiveConfiguration(ReceiveConfigurationInfo configurationInfo)
        {
            return ConfigurationStatus.HiddenConfigurationError;
        }

        /// <summary>The text shown instead of the live value, or null to show the value (none at this level).</summary>
        protected virtual string GetLiveValueOverrideText()
        {
            return null;
        }

        /// <summary>Gives the row the look of its configured state.</summary>
        protected void SetVisualState()
        {
            if (Configured)
            {
                SetConfiguredVisualState();
            }
            else
            {
                SetUnconfiguredVisuals();
            }
        }

        protected virtual void SetConfiguredVisualState()
        {
        }

        protected virtual void SetUnconfiguredVisuals()
        {
        }

        /// <summary>Called when the user deleted the channel.</summary>
        protected virtual void OnChannelDeleted(object sender, EventArgs e)
        {
        }
    }
}
