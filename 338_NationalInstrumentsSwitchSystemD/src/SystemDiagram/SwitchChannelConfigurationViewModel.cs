using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// View model for the Switch Channel Configuration view.
    /// </summary>
    public class SwitchChannelConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets the dialog title.
        /// </summary>
        public string DialogTitle { get; }

        private readonly ICompositionHost _host;
        private readonly ISystemModelContent _content;
        private bool _hasChanges;

        /// <summary>
        /// Creates channel configuration view model
        /// </summary>
        /// <param name="switchDevice">Corresponding switch device</param>
        public SwitchChannelConfigurationViewModel(ISystemModelContent switchDevice)
        {
            _content = switchDevice;
            _host = _content.Curator.Host;
            var deviceName = switchDevice.Name;
            DialogTitle = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ChannelConfigurationDialog_Title, deviceName);
            LoadChannels = TopologyChannelsUtilities.GetAllChannelsWithType(switchDevice);
            ChannelConfigurationHelp = TopologyCommands.ChannelConfigurationHelp;
            if (switchDevice.TryGetValue<string>(SwitchSymbols.ConfiguredTopology, out var topology))
            {
                Topology = topology;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there are any channel changes at the moment.
        /// </summary>
        public bool HasChanges
        {
            get => _hasChanges;
            set => this.SetProperty(ref _hasChanges, value);
        }

        private string Topology { get; }

        /// <summary>
        /// Gets load channels and their types.
        /// </summary>
        public IReadOnlyList<LoadChannelTypeWithName> LoadChannels { get; }

        /// <summary>
        /// Gets channel configuration help command
        /// </summary>
        public ICommandEx ChannelConfigurationHelp { get; }

        /// <summary>
        /// Collection of Types (None, Source, Routing) that the user can select from
        /// for the combo box on the dialog.
        /// </summary>
        public static IEnumerable<string> LoadChannelTypes { get; } =
            new[]
            {
                LoadChannelType.None.ToLocalizedString(),
                LoadChannelType.Source.ToLocalizedString(),
                LoadChannelType.Routing.ToLocalizedString()
            };

        internal void OnChannelTypeChanged()
        {
            this.NotifyPropertyChanged(nameof(CanUnassignSourceChannels));
            this.NotifyPropertyChanged(nameof(CanUnassignRoutingChannels));
        }

        /// <summary>
        /// Changes all source channels types to None.
        /// </summary>
        internal void UnassignSourceChannels()
        {
            var sourceType = LoadChannelType.Source.ToLocalizedString();
            ChangeAllChannelsOfGivenTypeToUnassignedType(sourceType);
            this.NotifyPropertyChanged(nameof(CanUnassignSourceChannels));
            this.NotifyPropertyChanged(nameof(LoadChannels));
            HasChanges = true;
        }

        private void ChangeAllChannelsOfGivenTypeToUnassignedType(string typeToUnassign)
        {
            var noneType = LoadChannelType.None.ToLocalizedString();
            foreach (var channel in LoadChannels)
            {
                if (channel.Type == typeToUnassign)
                {
                    channel.Type = noneType;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether there are channels to change.
        /// </summary>
        public bool CanUnassignSourceChannels
        {
            get
            {
                var sourceType = LoadChannelType.Source.ToLocalizedString();
                return LoadChannels.Any(c => c.Type == sourceType);
            }
        }

        /// <summary>
        /// Changes all routing channels types to None.
        /// </summary>
        internal void UnassignRoutingChannels()
        {
            var routingType = LoadChannelType.Routing.ToLocalizedString();
            ChangeAllChannelsOfGivenTypeToUnassignedType(routingType);
            this.NotifyPropertyChanged(nameof(CanUnassignRoutingChannels));
            this.NotifyPropertyChanged(nameof(LoadChannels));
            HasChanges = true;
        }

        /// <summary>
        /// Gets a value indicating whether there are channels to change.
        /// </summary>
        public bool CanUnassignRoutingChannels
        {
            get
            {
                var routingType = LoadChannelType.Routing.ToLocalizedString();
                return LoadChannels.Any(c => c.Type == routingType);
            }
        }

        internal bool DialogResult { get; set; }

        internal BaseWindow CreateView() => new SwitchChannelConfigurationDialog(this);

        internal bool CanApplyChannelChanges
        {
            get
            {
                if (_content.TryGetValue<string>(SwitchSymbols.ConfiguredTopology, out var currentTopology))
                {
                    return currentTopology == Topology;
                }

                return true;
            }
        }
    }
}
