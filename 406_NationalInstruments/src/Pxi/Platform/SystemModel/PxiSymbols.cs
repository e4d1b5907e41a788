using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.SourceModel.DynamicPropertySymbol;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The symbols in the PXI Extensions for LabVIEW namespace.
    /// </summary>
    [ExportSymbols(@"http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel")]
    public sealed class PxiSymbols : SymbolsExport
    {
        /// <summary>
        /// The same namespace is used in the ExportSymbols attribute above and in the other
        /// helpers, so all of them must stay in step.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = @"http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

        /// <summary>
        /// PXI chassis number used to identify the chassis
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisNumber =
            CreateBuilder<uint>(nameof(PxiChassisNumber), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// The slot count represents the total number of slots in the PXI chassis
        /// Please check whether the target PXI chassis supports this symbol
        /// Use "IExecutionService::HasSlotCountSymbol(target)" method to check if the platform supports "SlotCount" symbol before getting target.
        /// For example, Target = PXIe-1073 and it does support this symbol
        /// Please refer to the help topic in the Vendor Tools Framework API Reference which provides examples on accessing this symbol.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> SlotCount =
            CreateBuilder<int>(nameof(SlotCount), _xmlNamespace)
                .WithSerializer(PropertySerializers.IntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// The SupportsMonitoring represents if a PXI chassis that supports monitoring.
        /// Please check whether the target PXI chassis supports this symbol before getting target.
        /// The "PXI" parent resource name will not support this symbol.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> SupportsMonitoring =
            CreateBuilder<bool>(nameof(SupportsMonitoring), _xmlNamespace)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the selected reference clock source for the PXI_Clk10 phase-locked loop (PLL).
        /// </summary>
        public static readonly DynamicPropertySymbol<int> PxiClock10Source =
            CreateBuilder<int>(nameof(PxiClock10Source), _xmlNamespace)
                .WithSerializer(PropertySerializers.IntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the frequency of the internal oscillator.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> InternalOscillator =
            CreateBuilder<int>(nameof(InternalOscillator), _xmlNamespace)
                .WithSerializer(PropertySerializers.IntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// The property that represents if a PXI chassis that supports fan control feature.
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> PxiChassisSupportsFanControl =
            CreateBuilder<bool>(nameof(PxiChassisSupportsFanControl), _xmlNamespace)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents which fan modes the PXI chassis can support.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisSupportedFanModesUI =
            CreateBuilder<uint>(nameof(PxiChassisSupportedFanModesUI), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents which fan mode the PXI chassis is currently using,
        /// which will reset to automatic If the previous manual speed is no longer valid.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisFanModeUI =
            CreateBuilder<uint>(nameof(PxiChassisFanModeUI), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents a user-specified number of revolutions per minute (RPM) that the fan should run.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisFanManualRpm =
            CreateBuilder<uint>(nameof(PxiChassisFanManualRpm), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the minimum RPM of the chassis.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisFanManualRpmLowerBound =
            CreateBuilder<uint>(nameof(PxiChassisFanManualRpmLowerBound), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the maximum RPM of the chassis.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisFanManualRpmUpperBound =
            CreateBuilder<uint>(nameof(PxiChassisFanManualRpmUpperBound), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the cooling profiles that a PXI chassis supports.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisSupportedCoolingProfilesUI =
            CreateBuilder<uint>(nameof(PxiChassisSupportedCoolingProfilesUI), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents the cooling profile that the PXI chassis currently uses.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisCoolingProfileUI =
            CreateBuilder<uint>(nameof(PxiChassisCoolingProfileUI), _xmlNamespace)
                .WithSerializer(PropertySerializers.UnsignedIntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents number of power supply bays available in the chassis.
        /// </summary>
        public static readonly DynamicPropertySymbol<int> PxiChassisPowerSupplyBayCount =
            CreateBuilder<int>(nameof(PxiChassisPowerSupplyBayCount), _xmlNamespace)
                .WithSerializer(PropertySerializers.IntegerSerializer)
                .ToSymbol();

        /// <summary>
        /// Represents if the power supplies in the chassis support redundancy
        /// </summary>
        public static readonly DynamicPropertySymbol<bool> PxiChassisPowerSupplyRedundant =
            CreateBuilder<bool>(nameof(PxiChassisPowerSupplyRedundant), _xmlNamespace)
                .WithSerializer(PropertySerializers.BooleanSerializer)
                .ToSymbol();

        /// <summary>
        /// An array of uints indicating the state of each power supply bay in the chassis
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<uint>> PxiChassisPowerSupplyStates =
            CreateBuilder<IReadOnlyList<uint>>(nameof(PxiChassisPowerSupplyStates), _xmlNamespace)
                .AsNonPersistent()
                .WithEqualityComparer(ListEqualityComparer<uint>.Default)
                .ToSymbol();

        /// <summary>
        /// An array of uints indicating the Maximum Power (Watts) of the power supply in each bay in the chassis
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<uint>> PxiChassisPowerSupplyMaximumPowers =
            CreateBuilder<IReadOnlyList<uint>>(nameof(PxiChassisPowerSupplyMaximumPowers), _xmlNamespace)
                .AsNonPersistent()
                .WithEqualityComparer(ListEqualityComparer<uint>.Default)
                .ToSymbol();

        /// <summary>
        /// An array of doubles indicating the Intake Temperature in Celsius of the power supply in each bay in the chassis
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<double>> PxiChassisPowerSupplyIntakeTemperatures =
            CreateBuilder<IReadOnlyList<double>>(nameof(PxiChassisPowerSupplyIntakeTemperatures), _xmlNamespace)
                .AsNonPersistent()
                .WithEqualityComparer(ListEqualityComparer<double>.Default)
                .ToSymbol();

        /// <summary>
        /// Indicates the correct number of trigger ports in a high-density trigger-bus chassis.
        /// </summary>
        public static readonly DynamicPropertySymbol<uint> PxiChassisHighDensityTriggerPortCount =
            CreateBuilder<uint>(nameof(PxiChassisHighDensityTriggerPortCount), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// An array of strings indication the names of the high-density trigger ports.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> PxiChassisHighDensityTriggerPortNames =
            CreateBuilder<IReadOnlyList<string>>(nameof(PxiChassisHighDensityTriggerPortNames), _xmlNamespace)
            .AsNonPersistent()
            .WithEqualityComparer(ListEqualityComparer<string>.Default)
            .ToSymbol();

        /// <summary>
        /// An array of uints indicating the state of each High-density trigger port in a high-density trigger-bus chassis.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<uint>> PxiChassisHighDensityTriggerPortStates =
            CreateBuilder<IReadOnlyList<uint>>(nameof(PxiChassisHighDensityTriggerPortStates), _xmlNamespace)
            .AsNonPersistent()
            .WithEqualityComparer(ListEqualityComparer<uint>.Default)
            .ToSymbol();

        /// <summary>
        /// A array of string of remote devices names available through the high-density trigger-bus channels.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> PxiChassisHighDensityTriggerPortRemoteDeviceAliases =
            CreateBuilder<IReadOnlyList<string>>(nameof(PxiChassisHighDensityTriggerPortRemoteDeviceAliases), _xmlNamespace)
            .AsNonPersistent()
            .WithEqualityComparer(ListEqualityComparer<string>.Default)
            .ToSymbol();

        /// <summary>
        /// The minimum cooling a module requests of its chassis, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.CoolingProfile> PxiRequestedModuleMinimumCooling =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.CoolingProfile>(nameof(PxiRequestedModuleMinimumCooling), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The minimum cooling the chassis negotiated for a module, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.CoolingProfile> PxiNegotiatedModuleMinimumCooling =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.CoolingProfile>(nameof(PxiNegotiatedModuleMinimumCooling), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The cooling state of a module in its chassis, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.ModuleCoolingState> PxiModuleCoolingState =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.ModuleCoolingState>(nameof(PxiModuleCoolingState), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The operational state of a controller's processor, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.CpuOperationalState> CpuOperationalState =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.CpuOperationalState>(nameof(CpuOperationalState), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The submodel of a controller, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> Submodel =
            CreateBuilder<string>(nameof(Submodel), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The manufacturer's description of a controller, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ManufacturerDescription =
            CreateBuilder<string>(nameof(ManufacturerDescription), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// How a controller's resource manager is chosen (the driver's resource manager method).
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.ManagerSelectionMode> ResourceManagerSelectionMode =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.ManagerSelectionMode>(nameof(ResourceManagerSelectionMode), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The resource managers a controller can choose from, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> ResourceManagerChoices =
            CreateBuilder<IReadOnlyList<string>>(nameof(ResourceManagerChoices), _xmlNamespace)
            .AsNonPersistent()
            .WithEqualityComparer(ListEqualityComparer<string>.Default)
            .ToSymbol();

        /// <summary>
        /// The resource manager a controller uses when it is chosen by the user.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> CurrentResourceManager =
            CreateBuilder<string>(nameof(CurrentResourceManager), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// How a controller's trigger manager is chosen (the driver's trigger manager method).
        /// </summary>
        public static readonly DynamicPropertySymbol<Restricted.Pxi.Platform.SystemModel.ManagerSelectionMode> TriggerManagerSelectionMode =
            CreateBuilder<Restricted.Pxi.Platform.SystemModel.ManagerSelectionMode>(nameof(TriggerManagerSelectionMode), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>
        /// The trigger managers a controller can choose from, read from the hardware.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<string>> TriggerManagerChoices =
            CreateBuilder<IReadOnlyList<string>>(nameof(TriggerManagerChoices), _xmlNamespace)
            .AsNonPersistent()
            .WithEqualityComparer(ListEqualityComparer<string>.Default)
            .ToSymbol();

        /// <summary>
        /// The trigger manager a controller uses when it is chosen by the user.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> DefaultTriggerManager =
            CreateBuilder<string>(nameof(DefaultTriggerManager), _xmlNamespace)
            .AsNonPersistent()
            .ToSymbol();
    }
}
