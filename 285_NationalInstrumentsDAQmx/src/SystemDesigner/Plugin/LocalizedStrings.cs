using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCodeAttribute]
	public class LocalizedStrings
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static ResourceManager ResourceManager
		{
			get
			{
				if (LocalizedStrings.resourceMan == null)
				{
					LocalizedStrings.resourceMan = new ResourceManager("NationalInstruments.DAQmx.SystemDesigner.Plugin.LocalizedStrings", typeof(LocalizedStrings).Assembly);
				}
				return LocalizedStrings.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public static CultureInfo Culture
		{
			get
			{
				return LocalizedStrings.resourceCulture;
			}
			set
			{
				LocalizedStrings.resourceCulture = value;
			}
		}

		public static string _2Point5V
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("2Point5V", LocalizedStrings.resourceCulture);
			}
		}

		public static string _3Point3V
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("3Point3V", LocalizedStrings.resourceCulture);
			}
		}

		public static string _5V
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("5V", LocalizedStrings.resourceCulture);
			}
		}

		public static string AC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AC", LocalizedStrings.resourceCulture);
			}
		}

		public static string Accessories
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Accessories", LocalizedStrings.resourceCulture);
			}
		}

		public static string AccessoryOptions
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AccessoryOptions", LocalizedStrings.resourceCulture);
			}
		}

		public static string AnalogChannelStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AnalogChannelStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string AnalogInputModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AnalogInputModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string AnalogOutputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AnalogOutputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string AnalogOutputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AnalogOutputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string AOSeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AOSeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string AOSeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AOSeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string AOSeriesPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("AOSeriesPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string BipolarDC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BipolarDC", LocalizedStrings.resourceCulture);
			}
		}

		public static string BlinkingGreen
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BlinkingGreen", LocalizedStrings.resourceCulture);
			}
		}

		public static string BSeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BSeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string BSeriesUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BSeriesUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string BusAccessModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BusAccessModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string CjcCheckbox
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CjcCheckbox", LocalizedStrings.resourceCulture);
			}
		}

		public static string Common2SystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Common2SystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string Common2SystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Common2SystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string CompactDAQChassis
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CompactDAQChassis", LocalizedStrings.resourceCulture);
			}
		}

		public static string CompactDAQModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CompactDAQModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string Configuration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Configuration", LocalizedStrings.resourceCulture);
			}
		}

		public static string Connector0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Connector0", LocalizedStrings.resourceCulture);
			}
		}

		public static string Connector1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Connector1", LocalizedStrings.resourceCulture);
			}
		}

		public static string Connector2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Connector2", LocalizedStrings.resourceCulture);
			}
		}

		public static string Connector3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Connector3", LocalizedStrings.resourceCulture);
			}
		}

		public static string CounterTimerDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CounterTimerDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesAnalogInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesAnalogInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesCounterDigitalInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesCounterDigitalInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesCurrentInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesCurrentInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesCurrentOutputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesCurrentOutputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesDigitalModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesDigitalModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesRelayOutputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesRelayOutputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesSoundAndVibrationInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesSoundAndVibrationInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesStrainBridgeInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesStrainBridgeInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesSynchronizationModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesSynchronizationModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string cSeriesSystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("cSeriesSystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string cSeriesSystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("cSeriesSystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesTemperatureInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesTemperatureInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesUniversalAnalogInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesUniversalAnalogInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesUserInterfaceModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesUserInterfaceModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesVoltageInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesVoltageInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string CSeriesVoltageOutputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("CSeriesVoltageOutputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string Current
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Current", LocalizedStrings.resourceCulture);
			}
		}

		public static string DAQAccessory
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DAQAccessory", LocalizedStrings.resourceCulture);
			}
		}

		public static string DAQmxSystemDesignerPluginSystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DAQmxSystemDesignerPluginSystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string DAQmxSystemDesignerPluginSystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DAQmxSystemDesignerPluginSystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string DC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DC", LocalizedStrings.resourceCulture);
			}
		}

		public static string Device
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Device", LocalizedStrings.resourceCulture);
			}
		}

		public static string DifferentialAmplifierModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DifferentialAmplifierModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalChannelStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalChannelStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIODevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIODevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIOModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIOModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIOPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIOPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIOPCIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIOPCIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIOPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIOPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalIOUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalIOUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DigitalLogicLevelConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DigitalLogicLevelConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string DSAPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DSAPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DSAPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DSAPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DSAPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DSAPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DSAUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DSAUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string DuplicateHardwareAlias
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DuplicateHardwareAlias", LocalizedStrings.resourceCulture);
			}
		}

		public static string EducationalUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("EducationalUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string EnabledState
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("EnabledState", LocalizedStrings.resourceCulture);
			}
		}

		public static string ESeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("ESeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string ESeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("ESeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string Ethernet
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Ethernet", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQSoundAndVibrationInputBank
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQSoundAndVibrationInputBank", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQSoundAndVibrationInputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQSoundAndVibrationInputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQStrainBridgeInputBank
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQStrainBridgeInputBank", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQStrainBridgeInputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQStrainBridgeInputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQTemperatureInputBank
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQTemperatureInputBank", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQTemperatureInputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQTemperatureInputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQVoltageInputBank
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQVoltageInputBank", LocalizedStrings.resourceCulture);
			}
		}

		public static string FieldDAQVoltageInputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FieldDAQVoltageInputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string FilterModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FilterModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string FrequencyInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FrequencyInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string FrequencyModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FrequencyModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GeneralPurposeSwitchModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GeneralPurposeSwitchModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string Hidden
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Hidden", LocalizedStrings.resourceCulture);
			}
		}

		public static string High
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("High", LocalizedStrings.resourceCulture);
			}
		}

		public static string HighImpedance
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("HighImpedance", LocalizedStrings.resourceCulture);
			}
		}

		public static string InputBiasing
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("InputBiasing", LocalizedStrings.resourceCulture);
			}
		}

		public static string InvalidHardwareAlias
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("InvalidHardwareAlias", LocalizedStrings.resourceCulture);
			}
		}

		public static string LineState
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("LineState", LocalizedStrings.resourceCulture);
			}
		}

		public static string Low
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Low", LocalizedStrings.resourceCulture);
			}
		}

		public static string LowCostUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("LowCostUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string LowpassFilterInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("LowpassFilterInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string LVDTInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("LVDTInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string MatrixMultiplexerSwitchModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MatrixMultiplexerSwitchModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string MSeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MSeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string MSeriesPCIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MSeriesPCIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string MSeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MSeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string MSeriesPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MSeriesPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string MSeriesUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MSeriesUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string MultifunctionIODevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MultifunctionIODevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string MyDAQStudentDataAcquisitionDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("MyDAQStudentDataAcquisitionDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string NetworkCompactDAQChassis
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NetworkCompactDAQChassis", LocalizedStrings.resourceCulture);
			}
		}

		public static string NetworkDAQDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NetworkDAQDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9201_72C5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9201_72C5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9201DSUB_72C6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9201DSUB_72C6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9202_788D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9202_788D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9202DSUB_788B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9202DSUB_788B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9203_72C8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9203_72C8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9205_7265
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9205_7265", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9205DSUB_71B3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9205DSUB_71B3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9206_7264
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9206_7264", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9207_7918
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9207_7918", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9207DSUB_74DF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9207DSUB_74DF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9208_7919
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9208_7919", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9208DSUB_74E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9208DSUB_74E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9209_791A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9209_791A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9209DSUB_77F1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9209DSUB_77F1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9210_7A27
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9210_7A27", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9210miniTC_78B2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9210miniTC_78B2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9211_71B0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9211_71B0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9212_77AB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9212_77AB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9213_73E2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9213_73E2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9214_752B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9214_752B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9215_71B1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9215_71B1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9215BNC_71B2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9215BNC_71B2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9216_77D8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9216_77D8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9216DSUB_77F9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9216DSUB_77F9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9217_72C9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9217_72C9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9218_777A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9218_777A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9218DSUB_7779
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9218DSUB_7779", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9219_72CA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9219_72CA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9219withLEMO_739E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9219withLEMO_739E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9220_7606
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9220_7606", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9220DSUB_7616
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9220DSUB_7616", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9221_715F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9221_715F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9221DSUB_72C7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9221DSUB_72C7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9222_7530
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9222_7530", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9222BNC_773C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9222BNC_773C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9223_7531
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9223_7531", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9223BNC_773D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9223BNC_773D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9224_780F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9224_780F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9225_7388
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9225_7388", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9226_77D9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9226_77D9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9226DSUB_77FA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9226DSUB_77FA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9227_7420
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9227_7420", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9228_7810
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9228_7810", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9229_72FA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9229_72FA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9229BNC_737A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9229BNC_737A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9230_77CE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9230_77CE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9230BNC_7869
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9230BNC_7869", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9231_7931
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9231_7931", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9232_7559
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9232_7559", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9232BNC_7868
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9232BNC_7868", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9234_7263
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9234_7263", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9234B_74B9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9234B_74B9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9235_7381
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9235_7381", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9236_7382
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9236_7382", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9237_7285
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9237_7285", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9237DSUB_73E6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9237DSUB_73E6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9238_7751
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9238_7751", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9239_72CB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9239_72CB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9239BNC_737B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9239BNC_737B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9242_7749
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9242_7749", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9244_770F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9244_770F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9246_77F6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9246_77F6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9247_77E7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9247_77E7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9250BNC_77EC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9250BNC_77EC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9251MiniXLR_77EB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9251MiniXLR_77EB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9252_79C9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9252_79C9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9252DSUB_79CB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9252DSUB_79CB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9253_79C5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9253_79C5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9260BNC_77CF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9260BNC_77CF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9260MiniXLR_77D0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9260MiniXLR_77D0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9263_71B4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9263_71B4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9263BNC_737C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9263BNC_737C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9264_72C3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9264_72C3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9264DSUB_7494
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9264DSUB_7494", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9265_72C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9265_72C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9266_78B5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9266_78B5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9266DSUB_79FD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9266DSUB_79FD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9269_74E6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9269_74E6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9344_77E6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9344_77E6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9361_777F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9361_777F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9375_7338
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9375_7338", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9375DSUB_7578
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9375DSUB_7578", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9401_7165
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9401_7165", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9402_7337
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9402_7337", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9403_72BF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9403_72BF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9411_72B9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9411_72B9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9421_7160
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9421_7160", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9421DSUB_7161
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9421DSUB_7161", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9422_72BA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9422_72BA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9423_72BB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9423_72BB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9425_72C0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9425_72C0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9425Spring_7923
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9425Spring_7923", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9426_73E3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9426_73E3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9435_72BC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9435_72BC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9436_786D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9436_786D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9437_778D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9437_778D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9469_75EB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9469_75EB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9472_7162
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9472_7162", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9472DSUB_7163
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9472DSUB_7163", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9474_72BD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9474_72BD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9475_73E4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9475_73E4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9476_72C1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9476_72C1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9476Spring_7924
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9476Spring_7924", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9477_72C2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9477_72C2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9478_73E5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9478_73E5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9481_7164
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9481_7164", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9482_76F5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9482_76F5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9485_72BE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9485_72BE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9775_78A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9775_78A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9982D_7797
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9982D_7797", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9982F_7815
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9982F_7815", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9982L_7796
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9982L_7796", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9983D_7799
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9983D_7799", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9983F_7816
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9983F_7816", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9983L_7798
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9983L_7798", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9984D_779B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9984D_779B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9984F_7817
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9984F_7817", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9984L_779A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9984L_779A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9985D_779D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9985D_779D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9985F_7818
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9985F_7818", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9985L_779C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9985L_779C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9986D_779F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9986D_779F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9986F_7819
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9986F_7819", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9986L_779E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9986L_779E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9987D_77A1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9987D_77A1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9987F_781A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9987F_781A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NI9987L_77A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NI9987L_77A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2090_45F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2090_45F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2090A_730D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2090A_730D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2110_4D8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2110_4D8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2111_4D7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2111_4D7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2115_7178
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2115_7178", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2120_4E7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2120_4E7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIBNC2121_4E9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIBNC2121_4E9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICAL4309_78AF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICAL4309_78AF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICAL4353_75A8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICAL4353_75A8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB37FH_7185
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB37FH_7185", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB37FHVD_7286
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB37FHVD_7286", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB37FLP_7184
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB37FLP_7184", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB37FV_7186
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB37FV_7186", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB68LHACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB68LHACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB68LP_454
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB68LP_454", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB68LPHACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB68LPHACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICB68LPR_71F7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICB68LPR_71F7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9171_75F0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9171_75F0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9174_74A5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9174_74A5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9178_74A4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9178_74A4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9179_77F4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9179_77F4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9181_755F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9181_755F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9184_7617
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9184_7617", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9185_78C7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9185_78C7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9188_7493
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9188_7493", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9188XT_76E7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9188XT_76E7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9189_78B9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9189_78B9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIcDAQ9191_7560
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIcDAQ9191_7560", LocalizedStrings.resourceCulture);
			}
		}

		public static string NICSC3059_743C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NICSC3059_743C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIELVISEngineeringLabWorkstation
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIELVISEngineeringLabWorkstation", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11601_7A06
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11601_7A06", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11601_7A07
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11601_7A07", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11603_7944
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11603_7944", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11603_7945
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11603_7945", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11605_7A32
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11605_7A32", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11605_7A33
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11605_7A33", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11613_7940
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11613_7940", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11613_7941
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11613_7941", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11614_79FE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11614_79FE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11614_79FF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11614_79FF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11614_7A09
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11614_7A09", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11634_7A1B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11634_7A1B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11634_7A1C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11634_7A1C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11637_7942
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11637_7942", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIFD11637_7943
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIFD11637_7943", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIHarmonica_71DD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIHarmonica_71DD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NImyDAQ_755B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NImyDAQ_755B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI4461_716F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI4461_716F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI4472HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI4472HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI4474_2470
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI4474_2470", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI4474_2520
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI4474_2520", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI4474HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI4474HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6110_14E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6110_14E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6111_14F0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6111_14F0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6115_2ED0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6115_2ED0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6120_2EF0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6120_2EF0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6122_7148
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6122_7148", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6123_27A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6123_27A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6132_7146
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6132_7146", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6133_1AD0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6133_1AD0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6143_70C0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6143_70C0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6154_7191
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6154_7191", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6220_70B0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6220_70B0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6221_70AF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6221_70AF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI622137pin_71BC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI622137pin_71BC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6224_70F2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6224_70F2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6225_716C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6225_716C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6229_70AA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6229_70AA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6230_716B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6230_716B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6232_7279
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6232_7279", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6233_7209
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6233_7209", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6236_7281
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6236_7281", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6238_720B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6238_720B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6239_727B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6239_727B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6250_70B4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6250_70B4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6251_70B8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6251_70B8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6254_70B7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6254_70B7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6255_71E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6255_71E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6259_70AB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6259_70AB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6280_70B6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6280_70B6", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6281_70BD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6281_70BD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6284_70BC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6284_70BC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6289_70AC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6289_70AC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6503_17D0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6503_17D0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6509_7085
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6509_7085", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6510_7124
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6510_7124", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6511_70C3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6511_70C3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6512_70CC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6512_70CC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6513_70C8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6513_70C8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6514_7088
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6514_7088", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6515_7087
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6515_7087", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6516_7125
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6516_7125", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6517_7126
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6517_7126", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6518_7127
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6518_7127", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6519_7128
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6519_7128", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6520_71C5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6520_71C5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6521_718B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6521_718B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6527_2B20
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6527_2B20", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6528_70A9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6528_70A9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6534_12B0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6534_12B0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6601_2C60
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6601_2C60", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6602_1310
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6602_1310", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6624_1E30
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6624_1E30", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6703_2C90
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6703_2C90", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6704_1290
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6704_1290", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6711_1880
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6711_1880", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6713_1870
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6713_1870", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6722_70D4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6722_70D4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6723_7073
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6723_7073", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6731_2430
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6731_2430", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCI6733_2410
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCI6733_2410", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIDIO32HS_1150
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIDIO32HS_1150", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIDIO96_160
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIDIO96_160", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6251_717D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6251_717D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6259_717F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6259_717F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6320_7425C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6320_7425C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6321_7427C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6321_7427C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6323_7429C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6323_7429C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string BeldeDor
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("BeldeDor", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6343_742DC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6343_742DC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6346_79A7C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6346_79A7C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6351_742FC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6351_742FC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6353_7431C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6353_7431C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6361_7433C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6361_7433C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6363_7435C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6363_7435C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6374_799AC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6374_799AC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6376_7999C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6376_7999C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6509_7326C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6509_7326C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6535_719F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6535_719F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6535B_766D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6535B_766D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6536_71A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6536_71A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6536B_766E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6536B_766E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6537_72A7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6537_72A7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6537B_766F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6537B_766F", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6612_7716C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6612_7716C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIe6738_7988C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIe6738_7988C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIEKTRON_7307
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIEKTRON_7307", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPCIEKTRON68_7352
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPCIEKTRON68_7352", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461_28A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461_28A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461_7273
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461_7273", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461_7342
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461_7342", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461_7370
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461_7370", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461HACKHACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461HACKHACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4461HACKHACKHACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4461HACKHACKHACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4462HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4462HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4465_763C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4465_763C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4472HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4472HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4474HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4474HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4495_7359
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4495_7359", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4496_72F0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4496_72F0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI4498_72EF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI4498_72EF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6115_2EC0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6115_2EC0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6120_2EE0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6120_2EE0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6122_7149
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6122_7149", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6123_27B0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6123_27B0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6132_7147
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6132_7147", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6133_1AE0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6133_1AE0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6143_710D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6143_710D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6220_70AE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6220_70AE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6221_70B5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6221_70B5", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6224_70F3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6224_70F3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6225_716D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6225_716D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6229_70B1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6229_70B1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6230_7177
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6230_7177", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6232_727A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6232_727A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6233_720A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6233_720A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6236_7282
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6236_7282", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6238_720C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6238_720C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6239_727C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6239_727C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6250_70B9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6250_70B9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6251_70AD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6251_70AD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6254_70BA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6254_70BA", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6255_71E1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6255_71E1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6259_70B2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6259_70B2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6280_70BB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6280_70BB", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6281_70BF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6281_70BF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6284_70BE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6284_70BE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6289_70B3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6289_70B3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6508_13C0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6508_13C0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6509_1710
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6509_1710", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6511_70D3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6511_70D3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6512_70D2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6512_70D2", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6513_70D1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6513_70D1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6514_70CD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6514_70CD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6515_70C9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6515_70C9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6521_718C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6521_718C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6527_2B10
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6527_2B10", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6528_7086
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6528_7086", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6529_7327
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6529_7327", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6533_1320
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6533_1320", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6534_1490
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6534_1490", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6602_1360
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6602_1360", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6608_2CC0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6608_2CC0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6624_1E40
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6624_1E40", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6704_1920
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6704_1920", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6711_2B90
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6711_2B90", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6713_2B80
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6713_2B80", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6722_7100
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6722_7100", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6723_70FF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6723_70FF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIPXI6733_2420
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIPXI6733_2420", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4300_7492C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4300_7492C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4302_7802C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4302_7802C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4303_7803C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4303_7803C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4304_788EC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4304_788EC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4305_7805C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4305_7805C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4309_78ACC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4309_78ACC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4310_78DFC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4310_78DFC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string TordaDex
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TordaDex", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4330_74A8C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4330_74A8C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4331_74A9C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4331_74A9C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4339_771EC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4339_771EC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4340_7829C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4340_7829C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4353_74B2C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4353_74B2C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4357_75CFC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4357_75CFC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4463_7712C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4463_7712C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string DorlaNo
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("DorlaNo", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4480_7844C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4480_7844C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4481_7845C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4481_7845C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4492_752A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4492_752A", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4496_73A2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4496_73A2", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4497_7528
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4497_7528", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4498_73A1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4498_73A1", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec4499_7529
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec4499_7529", LocalizedStrings.resourceCulture);
			}
		}

		public static string FenneNix
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("FenneNix", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6124_7322
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6124_7322", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6251_72E8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6251_72E8", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6259_72E9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6259_72E9", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6323_7428C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6323_7428C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string SolvaRix
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SolvaRix", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6343_742CC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6343_742CC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6345_77A5C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6345_77A5C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6349_763DC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6349_763DC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6355_77A6C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6355_77A6C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6356_7436C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6356_7436C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6358_7437C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6358_7437C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6361_7432C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6361_7432C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6363_7434C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6363_7434C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6365_77A7C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6365_77A7C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6366_7438C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6366_7438C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6368_7439C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6368_7439C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6375_77A8C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6375_77A8C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6376_7882C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6376_7882C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6378_7883C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6378_7883C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6386_799EC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6386_799EC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6396_799FC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6396_799FC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6535_72F7C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6535_72F7C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6535B_76A3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6535B_76A3", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6536_72F8C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6536_72F8C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6536B_76A4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6536B_76A4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6537_72F9C4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6537_72F9C4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6537B_76A5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6537B_76A5", LocalizedStrings.resourceCulture);
			}
		}

		public static string IxriTor
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("IxriTor", LocalizedStrings.resourceCulture);
			}
		}

		public static string IxnoDor
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("IxnoDor", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6738_77CAC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6738_77CAC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string JalmeTec6739_77CBC4C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("JalmeTec6739_77CBC4C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM24999A_7992
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM24999A_7992", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM24999B_7993
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM24999B_7993", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM24999C_7994
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM24999C_7994", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM4302_7809
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM4302_7809", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM4304_780A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM4304_780A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM4339A_77C9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM4339A_77C9", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM4339B_77F7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM4339B_77F7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIRM4339C_77F8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIRM4339C_77F8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2042RTD_461
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2042RTD_461", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2043SG_463
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2043SG_463", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2060_46C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2060_46C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2061_46D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2061_46D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2062_46E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2062_46E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISC2075_474
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISC2075_474", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB100_44C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB100_44C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB100HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB100HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB68_44A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB68_44A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB68A_76B4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB68A_76B4", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB68AHACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB68AHACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCB68HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCB68HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCC68_71C8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCC68_71C8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCXI1305HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCXI1305HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCXI1320HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCXI1320HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCXI1326HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCXI1326HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCXI1327HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCXI1327HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISCXI1328HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISCXI1328HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISimulatedDAQDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISimulatedDAQDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string NISimulatedDAQDevice_7870
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NISimulatedDAQDevice_7870", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB2705_4EC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB2705_4EC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB2706_7179
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB2706_7179", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB2708_7277
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB2708_7277", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB2709_7278
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB2709_7278", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB2715_7140
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB2715_7140", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4300_74B8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4300_74B8", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4300B_74EF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4300B_74EF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4300C_782D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4300C_782D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4302_7806
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4302_7806", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4302C_782E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4302C_782E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4304_7807
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4304_7807", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4309MT_78AE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4309MT_78AE", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4309ST_78AD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4309ST_78AD", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB431010V_78E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB431010V_78E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4310600V_78E1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4310600V_78E1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4322_76AC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4322_76AC", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4330_74F0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4330_74F0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4339_777B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4339_777B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4339B_777C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4339B_777C", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4339C_777D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4339C_777D", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4340_782A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4340_782A", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4353_74B3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4353_74B3", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB4357_75D0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB4357_75D0", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB9212_77B7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB9212_77B7", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB9212MiniTC_781B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB9212MiniTC_781B", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITB9214_753E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITB9214_753E", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITBX1326HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITBX1326HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITBX1328HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITBX1328HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITBX1329HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITBX1329HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITBX68_492
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITBX68_492", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITBX68HACK
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITBX68HACK", LocalizedStrings.resourceCulture);
			}
		}

		public static string NITC4353_75A9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NITC4353_75A9", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO4431_744F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO4431_744F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO4432_73D1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO4432_73D1", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6000_76AF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6000_76AF", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6000OEM_76B0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6000OEM_76B0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6001_76BF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6001_76BF", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6001OEM_76C0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6001OEM_76C0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6002_76C4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6002_76C4", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6002OEM_76C5
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6002OEM_76C5", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6003_76C6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6003_76C6", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6003OEM_76C7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6003OEM_76C7", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6008_717A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6008_717A", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6008OEM1_71D6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6008OEM1_71D6", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6009_717B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6009_717B", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6009OEM1_71D7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6009OEM1_71D7", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6009OEM2_71D8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6009OEM2_71D8", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6210_726F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6210_726F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6210OEM_72EB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6210OEM_72EB", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6211_7270
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6211_7270", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6211OEM_72EC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6211OEM_72EC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212_7339
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212_7339", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212BNC_73FC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212BNC_73FC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212MassTermination_7389
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212MassTermination_7389", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212MassTerminationRTSI_739F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212MassTerminationRTSI_739F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212OEM_7361
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212OEM_7361", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6212RTSI_735C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6212RTSI_735C", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6215_7271
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6215_7271", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6215OEM_72ED
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6215OEM_72ED", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216_733B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216_733B", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216BNC_73FD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216BNC_73FD", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216MassTermination_738A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216MassTermination_738A", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216MassTerminationRTSI_73A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216MassTerminationRTSI_73A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216OEM_7360
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216OEM_7360", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6216RTSI_735D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6216RTSI_735D", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6218_7272
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6218_7272", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6218BNC_73FE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6218BNC_73FE", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6218OEM_72EE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6218OEM_72EE", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6218RTSI_7458
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6218RTSI_7458", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6221_72DC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6221_72DC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6221BNC_7345
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6221BNC_7345", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6221MassTermination_72E4
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6221MassTermination_72E4", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6221OEM_72E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6221OEM_72E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6225_732F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6225_732F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6225MassTermination_7330
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6225MassTermination_7330", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6225OEM_735F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6225OEM_735F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6225RTSI_734F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6225RTSI_734F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6229_72DE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6229_72DE", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6229BNC_7346
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6229BNC_7346", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6229MassTermination_72E6
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6229MassTermination_72E6", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6229OEM_72E2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6229OEM_72E2", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6229RTSI_72E7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6229RTSI_72E7", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6251_7252
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6251_7252", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6251BNC_7347
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6251BNC_7347", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6251MassTermination_72A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6251MassTermination_72A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6251OEM_729E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6251OEM_729E", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6255_732D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6255_732D", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6255MassTermination_732E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6255MassTermination_732E", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6255OEM_735E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6255OEM_735E", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6255RTSI_734E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6255RTSI_734E", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6259_7253
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6259_7253", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6259BNC_7348
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6259BNC_7348", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6259MassTermination_72A1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6259MassTermination_72A1", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6259OEM_729F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6259OEM_729F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6259RTSI_7287
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6259RTSI_7287", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6281_733F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6281_733F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6281MassTermination_7340
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6281MassTermination_7340", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6281OEM_7363
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6281OEM_7363", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6281RTSI_7371
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6281RTSI_7371", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6289_7343
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6289_7343", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6289MassTermination_7344
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6289MassTermination_7344", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6289OEM_7364
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6289OEM_7364", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6289RTSI_7372
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6289RTSI_7372", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6341_74F8
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6341_74F8", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6341BNC_75DA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6341BNC_75DA", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6341OEM_7599
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6341OEM_7599", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6343_74F7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6343_74F7", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6343BNC_75DB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6343BNC_75DB", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6343OEM_759A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6343OEM_759A", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6343RTSI_74F9
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6343RTSI_74F9", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6343RTSIOEM_75E0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6343RTSIOEM_75E0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6346_7625
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6346_7625", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6346BNC_7A08
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6346BNC_7A08", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6349_79F7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6349_79F7", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6351_74FA
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6351_74FA", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6353_74FB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6353_74FB", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6353RTSI_74FC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6353RTSI_74FC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6356128MS_7565
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6356128MS_7565", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6356128MSRTSI_7566
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6356128MSRTSI_7566", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635632MS_7561
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635632MS_7561", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635632MSBNC_75DE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635632MSBNC_75DE", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635632MSOEM_759F
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635632MSOEM_759F", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635632MSRTSI_7562
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635632MSRTSI_7562", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635632MSRTSIOEM_75E1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635632MSRTSIOEM_75E1", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635664MS_7563
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635664MS_7563", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO635664MSRTSI_7564
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO635664MSRTSI_7564", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6361_74FD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6361_74FD", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6361BNC_75DC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6361BNC_75DC", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6361MassTermination_759D
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6361MassTermination_759D", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6361OEM_759B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6361OEM_759B", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363_74FE
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363_74FE", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363BNC_75DD
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363BNC_75DD", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363MassTermination_759E
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363MassTermination_759E", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363OEM_759C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363OEM_759C", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363RTSI_74FF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363RTSI_74FF", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6363RTSIMT_75E2
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6363RTSIMT_75E2", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6366128MS_756B
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6366128MS_756B", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6366128MSRTSI_756C
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6366128MSRTSI_756C", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636632MS_7567
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636632MS_7567", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636632MSRTSI_7568
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636632MSRTSI_7568", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MS_7569
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MS_7569", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MSBNC_75DF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MSBNC_75DF", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MSMassTermination_75A1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MSMassTermination_75A1", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MSOEM_75A0
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MSOEM_75A0", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MSRTSI_756A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MSRTSI_756A", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO636664MSRTSIMT_75E3
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO636664MSRTSIMT_75E3", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6501_718A
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6501_718A", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6509_72FF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6509_72FF", LocalizedStrings.resourceCulture);
			}
		}

		public static string GALTAVO6525_71DF
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("GALTAVO6525_71DF", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIUSBDAQDevice_75F1
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIUSBDAQDevice_75F1", LocalizedStrings.resourceCulture);
			}
		}

		public static string NIUSBTC01_74B7
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("NIUSBTC01_74B7", LocalizedStrings.resourceCulture);
			}
		}

		public static string Off
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Off", LocalizedStrings.resourceCulture);
			}
		}

		public static string PCI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PCI", LocalizedStrings.resourceCulture);
			}
		}

		public static string PCIe
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PCIe", LocalizedStrings.resourceCulture);
			}
		}

		public static string PCISystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PCISystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string PCISystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PCISystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string Port
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Port", LocalizedStrings.resourceCulture);
			}
		}

		public static string PoweredSensorStatesChannelConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PoweredSensorStatesChannelConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string PoweredSensorStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PoweredSensorStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string PoweredSensorStatesInnaccesibleDeviceNotReservedMessage
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PoweredSensorStatesInnaccesibleDeviceNotReservedMessage", LocalizedStrings.resourceCulture);
			}
		}

		public static string PoweredSensorStatesInnaccesibleUnknownReasonMessage
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PoweredSensorStatesInnaccesibleUnknownReasonMessage", LocalizedStrings.resourceCulture);
			}
		}

		public static string PowerType
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PowerType", LocalizedStrings.resourceCulture);
			}
		}

		public static string PowerUpStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PowerUpStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string PowerValuesCoerced
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PowerValuesCoerced", LocalizedStrings.resourceCulture);
			}
		}

		public static string PullDown
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PullDown", LocalizedStrings.resourceCulture);
			}
		}

		public static string PullUp
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PullUp", LocalizedStrings.resourceCulture);
			}
		}

		public static string PullUpPullDownStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PullUpPullDownStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIAmplifierModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIAmplifierModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIAnalogInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIAnalogInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIAnalogOutputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIAnalogOutputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXICarrierModuleForSwitchBlock
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXICarrierModuleForSwitchBlock", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXICounterTimerModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXICounterTimerModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIDigitalIOModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIDigitalIOModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIDisplacementInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIDisplacementInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIMatrixSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIMatrixSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIMultifunctionIOModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIMultifunctionIOModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIMultiplexerSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIMultiplexerSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIProgrammableResistorModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIProgrammableResistorModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIRelayDriverModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIRelayDriverModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIRelayModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIRelayModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIRFMatrixSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIRFMatrixSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIRFMultiplexerSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIRFMultiplexerSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIRFRelayModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIRFRelayModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXISignalInsertionSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXISignalInsertionSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXISoundAndVibrationModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXISoundAndVibrationModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXIStrainBridgeInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXIStrainBridgeInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXISwitchControllerModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXISwitchControllerModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXISystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXISystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXISystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXISystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXITemperatureInputModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXITemperatureInputModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string PXITransferSwitchModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("PXITransferSwitchModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string RelaySwitchModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RelaySwitchModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingAnalogChannelStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingAnalogChannelStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingDigitalChannelStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingDigitalChannelStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingDigitalLogicLevelConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingDigitalLogicLevelConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingPoweredSensorStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingPoweredSensorStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingPullUpPullDownStatesConfiguration
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingPullUpPullDownStatesConfiguration", LocalizedStrings.resourceCulture);
			}
		}

		public static string RetrievingSettings
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RetrievingSettings", LocalizedStrings.resourceCulture);
			}
		}

		public static string RFMultiplexerSwitchModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("RFMultiplexerSwitchModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string SCCDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SCCDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SCExpressPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SCExpressPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SCExpressPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SCExpressPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SCSeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SCSeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SCXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SCXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SensorPowerDisabled
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SensorPowerDisabled", LocalizedStrings.resourceCulture);
			}
		}

		public static string SensorPowerEnabled
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SensorPowerEnabled", LocalizedStrings.resourceCulture);
			}
		}

		public static string SolidGreen
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SolidGreen", LocalizedStrings.resourceCulture);
			}
		}

		public static string SoundAndVibrationDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SoundAndVibrationDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string SoundAndVibrationInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SoundAndVibrationInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string SSeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SSeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SSeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SSeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string SSeriesPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SSeriesPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string StrainBridgeInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("StrainBridgeInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string StrainBridgeModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("StrainBridgeModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string SwitchControllerModule
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SwitchControllerModule", LocalizedStrings.resourceCulture);
			}
		}

		public static string SystemDesignerCommon2SystemDiagramFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SystemDesignerCommon2SystemDiagramFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string SystemDesignerCommon2SystemModelFeatureName
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("SystemDesignerCommon2SystemModelFeatureName", LocalizedStrings.resourceCulture);
			}
		}

		public static string TemperatureInputDevice
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TemperatureInputDevice", LocalizedStrings.resourceCulture);
			}
		}

		public static string TemperatureInputModuleForSCC
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TemperatureInputModuleForSCC", LocalizedStrings.resourceCulture);
			}
		}

		public static string TemperatureInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TemperatureInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string TIOSeriesPCIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TIOSeriesPCIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string TIOSeriesPCIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TIOSeriesPCIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string TIOSeriesPXIDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TIOSeriesPXIDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string TIOSeriesPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("TIOSeriesPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string Tristate
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Tristate", LocalizedStrings.resourceCulture);
			}
		}

		public static string Uncategorized
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Uncategorized", LocalizedStrings.resourceCulture);
			}
		}

		public static string UniversalInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("UniversalInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string USB
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("USB", LocalizedStrings.resourceCulture);
			}
		}

		public static string Value
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Value", LocalizedStrings.resourceCulture);
			}
		}

		public static string VisibleRowCountLabel
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("VisibleRowCountLabel", LocalizedStrings.resourceCulture);
			}
		}

		public static string Voltage
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("Voltage", LocalizedStrings.resourceCulture);
			}
		}

		public static string VoltageInputModuleForSCXI
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("VoltageInputModuleForSCXI", LocalizedStrings.resourceCulture);
			}
		}

		public static string XSeriesPCIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("XSeriesPCIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string XSeriesPXIeDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("XSeriesPXIeDAQ", LocalizedStrings.resourceCulture);
			}
		}

		public static string XSeriesUSBDAQ
		{
			get
			{
				return LocalizedStrings.ResourceManager.GetString("XSeriesUSBDAQ", LocalizedStrings.resourceCulture);
			}
		}

		internal LocalizedStrings()
		{
		}
	}
}
