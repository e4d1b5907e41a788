using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Represents a module in FlexLogger.
    /// </summary>
    [DebuggerDisplay("Module: {DeviceName}")]
    public abstract class ModuleModel : HardwareModel, IModuleModel, IMetadataProvider
    {
        /// <summary>
        /// Represents the chassis model path.
        /// </summary>
        public const string ChassisName = nameof(Chassis);

        /// <summary>
        /// Represents the chassis serial number path.
        /// </summary>
        public const string ChassisSerialNumberName = nameof(ChassisSerialNumber);

        /// <summary>
        /// Represents the slot model path.
        /// </summary>
        public const string SlotName = nameof(Slot);

        /// <summary>
        /// Represents the chassis <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol ChassisSymbol = ExposePropertySymbol<ModuleModel>(nameof(Chassis), string.Empty);

        /// <summary>
        /// Represents the chassis serial number <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol ChassisSerialNumberSymbol = ExposePropertySymbol<ModuleModel>(nameof(ChassisSerialNumber), string.Empty);

        /// <summary>
        /// Represents the slot <see cref="PropertySymbol"/>.
        /// </summary>
        public static readonly PropertySymbol SlotSymbol = ExposePropertySymbol<ModuleModel>(nameof(Slot), 0ul);

        /// <summary>
        /// Cached path; rebuilt lazily on the next Path read after InvalidatePath clears it.
        /// </summary>
        private GroupPathData? _path;

        /// <inheritdoc />
        public override GroupPathData Path
        {
            get
            {
                // The path depends on the parent chassis and on the path name, so it stays cached
                // until InvalidatePath runs; a property rename or re-parenting that does not
                // invalidate leaves a stale path.
                if (_path == null)
                {
                    // A module under no chassis, or a standalone USB device even when a chassis
                    // ancestor exists, gets a root-level path; otherwise its path nests under the
                    // chassis path.
                    _path = ChassisModelProxy == null || IsStandaloneUsbDevice ? new GroupPathData(this.GetPathName()) : new GroupPathData(ChassisModelProxy.Path, this.GetPathName());
                }

                return _path;
            }
        }

        /// <inheritdoc />
        public override IReadOnlyCollection<string> PropertiesCausingPathNameChange => ModuleModelExtensions.PropertiesCausingPathNameChange;

        /// <inheritdoc />
        public override void InvalidatePath()
        {
            _path = null;
        }

        /// <summary>
        /// Gets whether the module is a standalone USB device.
        /// </summary>
        public bool IsStandaloneUsbDevice => HardwareInformation?.IsStandaloneUsbDevice == true;

        /// <summary>
        /// Gets or sets the chassis name the module is connected to.
        /// </summary>
        public string Chassis
        {
            get => ImmediateValueOrDefault<string>(ChassisSymbol);
            set => SetOrReplaceImmediateValue(ChassisSymbol, value);
        }

        /// <summary>
        /// Gets or sets the chassis serial number the module is connected to.
        /// </summary>
        public string ChassisSerialNumber
        {
            get => ImmediateValueOrDefault<string>(ChassisSerialNumberSymbol);
            set => SetOrReplaceImmediateValue(ChassisSerialNumberSymbol, value);
        }

        /// <summary>
        /// Gets or sets the slot index the module is connected to in its chassis.
        /// </summary>
        public ulong Slot
        {
            get => ImmediateValueOrDefault<ulong>(SlotSymbol);
            set => SetOrReplaceImmediateValue(SlotSymbol, value);
        }

        /// <summary>
        /// Gets the channels associated with the module.
        /// </summary>
        public virtual IReadOnlyCollection<SubsystemChannel> Channels => Array.Empty<SubsystemChannel>();

        /// <summary>
        /// Provides decorated channel metadata for hardware discovery.
        /// </summary>
        public IEnumerable<IMetadataProviderChannel> ProvidesMetadataForChannels => Channels.OfType<IMetadataProviderChannel>();

        /// <summary>
        /// Gets the chassis model of the parent chassis.
        /// </summary>
        public ChassisModelProxy? ChassisModelProxy
        {
            get
            {
                // The ancestor walk reads the model tree, so it runs under the model read lock;
                // the lock is released when the getter returns.
                using var lock_ = AcquireModelReadLock();
                return GetFirstAncestorOfType<ChassisModelProxy>();
            }
        }

        /// <summary>
        /// Built once on first read and reused; the items reference the property symbols, not
        /// captured values.
        /// </summary>
        private List<IMetadataItem>? _metaDataItems;

        /// <inheritdoc />
        public virtual IEnumerable<IMetadataItem> MetadataItems
        {
            get
            {
                if (_metaDataItems == null)
                {
                    // The order here sets the order in which metadata is listed: product name,
                    // serial number, chassis, chassis serial number.
                    _metaDataItems = new List<IMetadataItem>()
                    {
                        MetadataItem.FromPropertySymbol(this, ProductNameSymbol),
                        MetadataItem.FromPropertySymbol(this, SerialNumberSymbol),
                        MetadataItem.FromPropertySymbol(this, ChassisSymbol),
                        MetadataItem.FromPropertySymbol(this, ChassisSerialNumberSymbol)
                    };
                }

                return _metaDataItems;
            }
        }

        /// <summary>
        /// These names must match the symbol names used in MetadataItems, so changing a listed
        /// property signals that the metadata items changed.
        /// </summary>
        private IReadOnlyList<string> _propertiesCausingMetadataItemsChange = new[]
        {
            "ProductName",
            "SerialNumber",
            ChassisName,
            ChassisSerialNumberName,
        };

        /// <inheritdoc />
        public virtual IReadOnlyList<string> PropertiesCausingMetadataItemsChange => _propertiesCausingMetadataItemsChange;

        /// <inheritdoc />
        public override void RenameDiscoveredHardware(HardwareRenamedInformation hardwareRenamedInformation)
        {
            base.RenameDiscoveredHardware(hardwareRenamedInformation);
            // A rename also replaces the chassis name with the ancestor alias from the rename
            // information.
            Chassis = hardwareRenamedInformation.AncestorUserAlias;
        }

        /// <inheritdoc />
        protected override void UpdateHardwareInformation(HardwareInformation? hardwareInformation)
        {
            base.UpdateHardwareInformation(hardwareInformation);
            // A null update leaves Chassis, ChassisSerialNumber and Slot at their previous values
            // after the base update.
            if (hardwareInformation == null)
            {
                return;
            }

            Chassis = hardwareInformation.AncestorUserAlias;
            ChassisSerialNumber = hardwareInformation.AncestorSerialNumber;
            Slot = hardwareInformation.Slot;
        }

        /// <inheritdoc />
        protected override bool EqualsCore(HardwareInformation other)
        {
            // Chassis names match without regard to case, so "Chassis1" and "chassis1" count as
            // the same chassis; the serial number is not compared.
            if (string.Compare(Chassis, other.AncestorUserAlias, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            // Same chassis and product in a different slot is a different module.
            if (Slot != other.Slot)
            {
                return false;
            }

            if (ProductIdentifier != other.ProductIdentifier)
            {
                return false;
            }

            return true;
        }
    }
}
