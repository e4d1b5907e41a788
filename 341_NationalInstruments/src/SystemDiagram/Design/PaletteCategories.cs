namespace NationalInstruments.SystemDiagram.Design
{
    using System.Xml.Linq;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>
    /// Defines the AnalogIO palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiAnalogIOPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiAnalogIOPaletteCategory ),
                                     "SDPalette_Analog_I_O",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml",
                                     Weight = 0.813 )]
    public class PxiAnalogIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the AnalogIO palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "AnalogIO", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Current palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiCurrentPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiCurrentPaletteCategory ),
                                     "SDPalette_Current",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CurrentPaletteCategory_40x40.xml",
                                     Weight = 0.8131 )]
    public class PxiCurrentPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Current palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Current", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the PositionDisplacement palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiPositionDisplacementPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiPositionDisplacementPaletteCategory ),
                                     "SDPalette_Position_Displacement",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PositionDisplacementPaletteCategory_40x40.xml",
                                     Weight = 0.8132 )]
    public class PxiPositionDisplacementPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the PositionDisplacement palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "PositionDisplacement", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the SoundAndVibration palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiSoundAndVibrationPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiSoundAndVibrationPaletteCategory ),
                                     "SDPalette_Sound_and_Vibration",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoundAndVibrationPaletteCategory_40x40.xml",
                                     Weight = 0.8133 )]
    public class PxiSoundAndVibrationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the SoundAndVibration palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "SoundAndVibration", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the StrainPressureAndForce palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiStrainPressureAndForcePaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiStrainPressureAndForcePaletteCategory ),
                                     "SDPalette_Strain__Pressure_and_Force",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/StrainPressureAndForcePaletteCategory_40x40.xml",
                                     Weight = 0.8134 )]
    public class PxiStrainPressureAndForcePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the StrainPressureAndForce palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "StrainPressureAndForce", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Temperature palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiTemperaturePaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiTemperaturePaletteCategory ),
                                     "SDPalette_Temperature",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/TemperaturePaletteCategory_40x40.xml",
                                     Weight = 0.8135 )]
    public class PxiTemperaturePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Temperature palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Temperature", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Voltage palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiVoltagePaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiVoltagePaletteCategory ),
                                     "SDPalette_Voltage",
                                     ParentCategory = typeof( PxiAnalogIOPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VoltagePaletteCategory_40x40.xml",
                                     Weight = 0.8136 )]
    public class PxiVoltagePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Voltage palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Voltage", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the DigitalIO palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiDigitalIOPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiDigitalIOPaletteCategory ),
                                     "SDPalette_Digital_I_O",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml",
                                     Weight = 0.814 )]
    public class PxiDigitalIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the DigitalIO palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "DigitalIO", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the CounterIO palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiCounterIOPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiCounterIOPaletteCategory ),
                                     "SDPalette_Counter_I_O",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml",
                                     Weight = 0.815 )]
    public class PxiCounterIOPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the CounterIO palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "CounterIO", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the IndustrialCommunicationBuses palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiIndustrialCommunicationBusesPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiIndustrialCommunicationBusesPaletteCategory ),
                                     "SDPalette_Industrial_Communication_Buses",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml",
                                     Weight = 0.816 )]
    public class PxiIndustrialCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the IndustrialCommunicationBuses palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "IndustrialCommunicationBuses", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the VehicleCommunicationBuses palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiVehicleCommunicationBusesPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiVehicleCommunicationBusesPaletteCategory ),
                                     "SDPalette_Vehicle_Communication_Buses",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml",
                                     Weight = 0.817 )]
    public class PxiVehicleCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the VehicleCommunicationBuses palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "VehicleCommunicationBuses", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the MachineVision palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiMachineVisionPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiMachineVisionPaletteCategory ),
                                     "SDPalette_Machine_Vision",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MachineVisionPaletteCategory_40x40.xml",
                                     Weight = 0.818 )]
    public class PxiMachineVisionPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the MachineVision palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "MachineVision", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the MotionControl palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiMotionControlPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiMotionControlPaletteCategory ),
                                     "SDPalette_Motion_Control",
                                     ParentCategory = typeof( PxiDataAcquisitionAndControlPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MotionControlPaletteCategory_40x40.xml",
                                     Weight = 0.819 )]
    public class PxiMotionControlPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the MotionControl palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "MotionControl", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the ElectronicTestAndInstrumentation palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiElectronicTestAndInstrumentationPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     "SDPalette_Electronic_Test_and_Instrumentation",
                                     ParentCategory = typeof( PXIModulesPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/ElectronicTestAndInstrumentationPaletteCategory_40x40.xml",
                                     Weight = 0.83 )]
    public class PxiElectronicTestAndInstrumentationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the ElectronicTestAndInstrumentation palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "ElectronicTestAndInstrumentation", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Amplifiers palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiAmplifiersPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiAmplifiersPaletteCategory ),
                                     "SDPalette_Amplifiers",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AmplifiersPaletteCategory_40x40.xml",
                                     Weight = 0.831 )]
    public class PxiAmplifiersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Amplifiers palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Amplifiers", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the WaveformGenerators palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiWaveformGeneratorsPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiWaveformGeneratorsPaletteCategory ),
                                     "SDPalette_Waveform_Generators",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WaveformGeneratorsPaletteCategory_40x40.xml",
                                     Weight = 0.832 )]
    public class PxiWaveformGeneratorsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the WaveformGenerators palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "WaveformGenerators", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the SDPalette_Digital_Instruments palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiDigitalInstrumentsPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiDigitalInstrumentsPaletteCategory ),
                                     "SDPalette_Digital_Instruments",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalInstrumentsPaletteCategory_40x40.xml",
                                     Weight = 0.833 )]
    public class PxiDigitalInstrumentsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the SDPalette_Digital_Instruments palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "DigitalInstruments", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the DigitalMultimeters palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiDigitalMultimetersPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiDigitalMultimetersPaletteCategory ),
                                     "SDPalette_Digital_Multimeters",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalMultimetersPaletteCategory_40x40.xml",
                                     Weight = 0.834 )]
    public class PxiDigitalMultimetersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the DigitalMultimeters palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "DigitalMultimeters", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Oscilloscopes palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiOscilloscopesPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiOscilloscopesPaletteCategory ),
                                     "SDPalette_Oscilloscopes",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/OscilloscopesPaletteCategory_40x40.xml",
                                     Weight = 0.836 )]
    public class PxiOscilloscopesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Oscilloscopes palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Oscilloscopes", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the PowerSuppliesAndLoads palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiPowerSuppliesAndLoadsPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiPowerSuppliesAndLoadsPaletteCategory ),
                                     "SDPalette_Power_Supplies_and_Loads",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSuppliesAndLoadsPaletteCategory_40x40.xml",
                                     Weight = 0.837 )]
    public class PxiPowerSuppliesAndLoadsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the PowerSuppliesAndLoads palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "PowerSuppliesAndLoads", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the SourceMeasurementUnits palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiSourceMeasurementUnitsPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiSourceMeasurementUnitsPaletteCategory ),
                                     "SDPalette_Source_Measurement_Units",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SourceMeasurementUnitsPaletteCategory_40x40.xml",
                                     Weight = 0.838 )]
    public class PxiSourceMeasurementUnitsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the SourceMeasurementUnits palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "SourceMeasurementUnits", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Switches palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiSwitchesPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiSwitchesPaletteCategory ),
                                     "SDPalette_Switches",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SwitchesPaletteCategory_40x40.xml",
                                     Weight = 0.839 )]
    public class PxiSwitchesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Switches palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Switches", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the FlexRIOCustomInstrumentsAndProcessing palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiFlexRIOCustomInstrumentsAndProcessingPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiFlexRIOCustomInstrumentsAndProcessingPaletteCategory ),
                                     "SDPalette_FlexRio_Custom_Instruments_and_Processing",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/FlexRIOCustomInstrumentsAndProcessingPaletteCategory_40x40.xml",
                                     Weight = 0.84 )]
    public class PxiFlexRIOCustomInstrumentsAndProcessingPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the FlexRIOCustomInstrumentsAndProcessing palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "FlexRIOCustomInstrumentsAndProcessing", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the GPIBSerialAndEthernet palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiGPIBSerialAndEthernetPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiGPIBSerialAndEthernetPaletteCategory ),
                                     "SDPalette_Gpib__Serial__and_Ethernet",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBSerialAndEthernetPaletteCategory_40x40.xml",
                                     Weight = 0.841 )]
    public class PxiGPIBSerialAndEthernetPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the GPIBSerialAndEthernet palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "GPIBSerialAndEthernet", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the GPIB palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiGPIBPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiGPIBPaletteCategory ),
                                     "SDPalette_Gpib",
                                     ParentCategory = typeof( PxiGPIBSerialAndEthernetPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GPIBPaletteCategory_40x40.xml",
                                     Weight = 0.8411 )]
    public class PxiGPIBPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the GPIB palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "GPIB", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Serial palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiSerialPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiSerialPaletteCategory ),
                                     "SDPalette_Serial" ,
                                     ParentCategory = typeof( PxiGPIBSerialAndEthernetPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SerialPaletteCategory_40x40.xml",
                                     Weight = 0.8412 )]
    public class PxiSerialPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Serial palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Serial", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Ethernet palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiEthernetPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiEthernetPaletteCategory ),
                                     "SDPalette_Ethernet",
                                     ParentCategory = typeof( PxiGPIBSerialAndEthernetPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/EthernetPaletteCategory_40x40.xml",
                                     Weight = 0.8413 )]
    public class PxiEthernetPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Ethernet palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Ethernet", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the AvionicsCommunicationBuses palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiAvionicsCommunicationBusesPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiAvionicsCommunicationBusesPaletteCategory ),
                                     "SDPalette_Avionics_Communication_Buses",
                                     ParentCategory = typeof( PxiElectronicTestAndInstrumentationPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AvionicsCommunicationBusesPaletteCategory_40x40.xml",
                                     Weight = 0.842 )]
    public class PxiAvionicsCommunicationBusesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the AvionicsCommunicationBuses palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "AvionicsCommunicationBuses", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the Synchronization palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiSynchronizationPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiSynchronizationPaletteCategory ),
                                     "SDPalette_Synchronization",
                                     ParentCategory = typeof( PXIModulesPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SynchronizationPaletteCategory_40x40.xml",
                                     Weight = 0.85 )]
    public class PxiSynchronizationPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the Synchronization palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "Synchronization", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the WirelessDesignAndTest palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiWirelessDesignAndTestPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiWirelessDesignAndTestPaletteCategory ),
                                     "SDPalette_Wireless_Design_and_Test",
                                     ParentCategory = typeof( PXIModulesPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WirelessDesignAndTestPaletteCategory_40x40.xml",
                                     Weight = 0.86 )]
    public class PxiWirelessDesignAndTestPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the WirelessDesignAndTest palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "WirelessDesignAndTest", "http://telnovan/SystemDesigner/Pxi" );
    }

    /// <summary>
    /// Defines the NetworkAnalyzers palette category.
    /// </summary>
    [ExportPaletteCategory( typeof( PxiNetworkAnalyzersPaletteCategory ) )]
    [WithPaletteDisplayInfoMetadata( typeof( PxiNetworkAnalyzersPaletteCategory ),
                                     "SDPalette_Network_Analyzers",
                                     ParentCategory = typeof( PxiWirelessDesignAndTestPaletteCategory ),
                                     PaletteIconPath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/NetworkAnalyzersPaletteCategory_40x40.xml",
                                     Weight = 0.861 )]
    public class PxiNetworkAnalyzersPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The name of the NetworkAnalyzers palette category.
        /// </summary>
        public static readonly XName Name = XName.Get( "NetworkAnalyzers", "http://telnovan/SystemDesigner/Pxi" );
    }
}
