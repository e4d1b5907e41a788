using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.Globalization;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Exported factory to create IGroupStyleProvider objects for the DAQmxModuleModel.
    /// </summary>
    [Export(typeof(IGroupStyleProviderFactory))]
    internal sealed class DAQmxModuleGroupStyleProviderFactory : IGroupStyleProviderFactory
    {
        /// <summary>
        /// Returns true if this factory should create a provider for the given model.
        /// </summary>
        /// <param name="model">The model to check for support.</param>
        /// <returns>True if this factory supports the model.</returns>
        public bool Supports(Element model) => model is DAQmxModuleModel;

        /// <summary>
        /// Creates a IGroupStyleProvider for the given model.
        /// </summary>
        /// <param name="model">The model for which to create the IGroupStyleProvider.</param>
        /// <returns>The new IGroupStyleProvider.</returns>
        public IGroupStyleProvider CreateGroupStyleProvider(Element model) => new DAQmxModuleGroupStyleProvider(model as DAQmxModuleModel);
    }

    /// <summary>
    /// Provides styling for the DAQmx Module hierarchy displayed in IO Tables
    /// </summary>
    public sealed class DAQmxModuleGroupStyleProvider : IGroupStyleProvider
    {
        private readonly DAQmxModuleModel _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="DAQmxModuleGroupStyleProvider"/> class.
        /// </summary>
        /// <param name="model">The model for which to create this style provider.</param>
        internal DAQmxModuleGroupStyleProvider(DAQmxModuleModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Builds the GroupStyleInfo for this group path.
        /// </summary>
        /// <param name="groupPath">The path of the group on which to set the style</param>
        /// <returns>The new <see cref="GroupStyleInfo"/> object.</returns>
        public GroupStyleInfo GetGroupStyleInfo(GroupPathData groupPath)
        {
            // Checked in order: the module itself, channel subsystem, accessory, then port. The
            // first match wins, and null means this provider has no style for the path.
            if (_model.Path.Equals(groupPath))
            {
                return GetModuleGroupStyle();
            }

            //Check if this is a ChannelSubsystem
            var groupStyle = GetChannelSubsystemGroupStyle(groupPath);
            if (groupStyle != null)
            {
                return groupStyle;
            }

            //Check if the group represents an accessory
            groupStyle = GetAccessoryGroupStyle(groupPath);
            if (groupStyle != null)
            {
                return groupStyle;
            }

            return GetPortGroupStyle(groupPath);
        }

        private GroupStyleInfo GetModuleGroupStyle()
        {
            // FieldPoint modules use the port style and standalone USB devices use no hardware
            // style; everything else is drawn as a PXI slot.
            if (_model.DeviceFamily == Lumberjack.Core.HardwareTopology.DeviceFamily.FieldPoint)
            {
                return GetModuleGroupStyle(HardwareStyle.Port);
            }
            else if (_model.IsStandaloneUsbDevice)
            {
                return GetUsbDeviceGroupStyle();
            }            
                
            return GetModuleGroupStyle(HardwareStyle.PxiSlot);
        }

        private GroupStyleInfo GetUsbDeviceGroupStyle() => new GroupStyleInfo
        {
            HardwareStyle = HardwareStyle.None,
            Label = _model.DisplayName,
            SubLabel = _model.DisplayDescription,
            IsDisconnected = !_model.Available,
            IconPath = _model.IconPath,
            ShortLabel = _model.ShortDisplayName
        };

        private GroupStyleInfo GetModuleGroupStyle(HardwareStyle hardwareStyle)
        {
            // A slot of 0 or less shows no slot number; for example, slot 3 shows "3".
            var slotNumber = _model.Slot > 0 ? _model.Slot.ToString(CultureInfo.CurrentCulture) : string.Empty;

            return new GroupStyleInfo
            {
                HardwareStyle = hardwareStyle,
                IsDisconnected = !_model.Available,
                Label = _model.DisplayName,
                SlotNumber = slotNumber,
                IconPath = _model.IconPath,
                ShortLabel = _model.ShortDisplayName
            };
        }

        private GroupStyleInfo GetChannelSubsystemGroupStyle(GroupPathData groupPath)
        {
            var subsystem = _model.ChannelSubsystems.FirstOrDefault(s => s.Path == groupPath);
            if (subsystem == null)
            {
                return null;
            }

            return new GroupStyleInfo
            {
                HardwareStyle = HardwareStyle.ChannelSubsystem,
                IsDisconnected = !_model.Available,
                Label = subsystem.Label,
                IconPath = subsystem.IconPath
            };
        }

        private GroupStyleInfo GetAccessoryGroupStyle(GroupPathData groupPath)
        {
            // Accessory group paths are built relative to the module path, so they are compared
            // through GetGroupPathForAccessory rather than directly.
            var accessory = _model.ConnectorModels.FirstOrDefault(c => c.GetGroupPathForAccessory(_model.Path).Equals(groupPath));

            if (accessory == null)
            {
                return null;
            }

            string accessoryLabel;
            string shortAccessoryLabel;

            // "NoAccessory" is a sentinel label that is replaced with the localized text instead
            // of the "label (description)" form.
            if (accessory.AccessoryLabel == "NoAccessory")
            {
                accessoryLabel = LocalizedStrings.NoAccessory;
                shortAccessoryLabel = LocalizedStrings.NoAccessory;
            }
            else
            {
                accessoryLabel = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", accessory.AccessoryLabel, accessory.AccessoryDescription);
                shortAccessoryLabel = accessory.AccessoryLabel;
            }

            return new GroupStyleInfo
            {
                HardwareStyle = HardwareStyle.Accessory,
                Label = accessoryLabel,
                ShortLabel = shortAccessoryLabel,
                IsDisconnected = !_model.Available || accessory.AccessoryDisconnected,
                HasError = accessory.HasAccessoryError,
                HasWarning = accessory.HasAccessoryWarning,
                DisconnectedText = accessory.AccessoryWarningLabel
            };
        }

        private GroupStyleInfo GetPortGroupStyle(GroupPathData groupPath)
        {
            // Port names come from each adapter's first channel service and are deduplicated
            // because many channels share one port. First() throws if an adapter has no
            // IChannelService.
            var port = _model.ChannelAdapters
                .Select(c => c.QueryService<IChannelService>().First().PortName)
                .Distinct()
                .FirstOrDefault(p => new GroupPathData(_model.Path, p).Equals(groupPath));

            if (port == null)
            {
                return null;
            }

            string numberSuffix;
            // A port name without a numeric suffix gets no style, so the group falls back to
            // default styling.
            if (!port.TryParseNumberSuffix(out numberSuffix))
            {
                return null;
            }

            var portLabel = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PortLabel, numberSuffix);

            return new GroupStyleInfo
            {
                HardwareStyle = HardwareStyle.Port,
                IsDisconnected = !_model.Available,
                ShortLabel = portLabel,
                Label = portLabel
            };
        }
    }
}
