using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// This class contains the required constant from here to the end of the file.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
    static class DmmValueConstants
    {
        /// <summary>
        /// Function codes at or above 1000 are extensions, for example AcVoltsDcCoupled = 1001 and
        /// Inductance = 1006.
        /// </summary>
        internal const Int32 FuncSpecificExtBase = 1000;//Define base for function specific extensions.
        /// <summary>
        /// This has the same base as the function extensions. Only the context tells whether 1001
        /// means a function or AuxTrig1.
        /// </summary>
        internal const Int32 TriggerSourceSpecificExtBase = 1000;
        /// <summary>
        /// The four type values tag a reading as normal, NaN, +infinity or -infinity.
        /// </summary>
        internal const Int32 TypeNormal = 0;//Define value-is-normal attribute state.
        internal const Int32 TypeNan = 1;//Define value-not-a-number attribute state.
        internal const Int32 TypePinf = 2;// Define value-plus-infinity attribute state.
        internal const Int32 TypeNinf = 3;//Define value-minus-infinity attribute state.
        /// <summary>
        /// The measurement function values must stay equal to the members of the public
        /// DmmMeasurementFunction enum, since both describe one setting.
        /// </summary>
        internal const Int32 DcVolts = 1;//Specifies DC measurement mode.
        internal const Int32 _2WireRes = 5;//Specifies 2-wire Resistance measurement mode.
        internal const Int32 _4WireRes = 101;//Specifies 4-wire Resistance measurement mode.
        internal const Int32 AcCurrent = 4;//Specifies AC Current measurement mode.
        internal const Int32 DcCurrent = 3;//Specifies DC Current measurement mode.
        internal const Int32 AcVolts = 2;//Specifies AC Volts measurement mode.
        internal const Int32 Freq = 104;//Specifies Frequency measurement mode.
        internal const Int32 Period = 105;//Specifies Period measurement mode.
        internal const Int32 Temperature = 108;//Specifies Temperature measurement mode.
        internal const Int32 AcVoltsDcCoupled = 1001; //Specifies AC Volts DC coupled measurement mode.
        internal const Int32 Diode = 1002; //Specifies diode measurement mode.
        internal const Int32 WaveformVoltage = 1003; //Specifies waveform voltage measurement mode.
        internal const Int32 WaveformCurrent = 1004; //Specifies waveform current measurement mode.
        internal const Int32 Capacitance = 1005; //Specifies capacitance measurement mode.
        internal const Int32 Inductance = 1006; //Specifies inductance measurement mode.
        /// <summary>
        /// The range sentinels are negative so they cannot collide with a real range, which is
        /// positive.
        /// </summary>
        internal const Double AutoRangeOn = -1;//Defines the Auto Range On (Dynamic Range).
        internal const Double AutoRangeOff = -2;//Defines the Auto Range Off (Fixed Range).
        internal const Double AutoRangeOnce = -3;// Defines the Auto Range On Once (Dynamic Range).
        /// <summary>
        /// AutoDelay and AutoDelayOn are the same value under two names. AutoDelayOff (-2) is the
        /// only manual marker.
        /// </summary>
        internal const Double AutoDelay = -1;//Defines delay must be chosen by the driver.
        internal const Double AutoDelayOn = -1;//Defines delay must be chosen by the driver. This enables auto-delay.
        internal const Double AutoDelayOff = -2;// Defines delay is user specified and auto-delay is disabled.
        internal const Int32 Immediate = 1;//Specifies immediate trigger source/sample trigger.
        internal const Int32 External = 2;//Specifies external trigger source/sample trigger.
        internal const Int32 SoftwareTrig = 3;// Specifies software trigger source/sample trigger.
        internal const Int32 PxiTrig0 = 111;//Specifies PXI backplane line 0.
        internal const Int32 PxiTrig1 = 112;//Specifies PXI backplane line 1.
        internal const Int32 PxiTrig2 = 113;//Specifies PXI backplane line 2.
        internal const Int32 PxiTrig3 = 114;//Specifies PXI backplane line 3.
        internal const Int32 PxiTrig4 = 115;//Specifies PXI backplane line 4.
        internal const Int32 PxiTrig5 = 116;//Specifies PXI backplane line 5.
        internal const Int32 PxiTrig6 = 117;//Specifies PXI backplane line 6.
        internal const Int32 PxiTrig7 = 118;//Specifies PXI backplane line 7.
        internal const Int32 PxiStar = 131;//Specifies PXI star backplane line.
        /// <summary>
        /// LbrTrig1 (1004) and LbrTrig0 (1003) also equal WaveformCurrent and WaveformVoltage
        /// numerically. Only the property being set disambiguates them.
        /// </summary>
        internal const Int32 LbrTrig1 = 1004;//Specifies LBR backplane line 1
        internal const Int32 AuxTrig1 = 1001;//Specifies AUXBus trigger line 1.
        /// <summary>
        /// -1 also means auto for many other settings here. Read None only as a trigger or
        /// destination value.
        /// </summary>
        internal const Int32 None = -1;//No Trigger.
        internal const Int32 LbrTrig0 = 1003;//Specifies LBR backplane line 0.
        internal const Int32 Interval = 10;//Specifies interval sample trigger.
        /// <summary>
        /// The edge values match DmmSlope, with Positive = 0 and Negative = 1.
        /// </summary>
        internal const Int32 Positive = 0;//Trigger or Measurement Complete on positive edge.    
        internal const Int32 Negative = 1;//Trigger or Measurement Complete on negative edge.           
        /// <summary>
        /// Zero, not a large number, requests unbounded triggers or samples. A count of 0 is never
        /// treated as empty.
        /// </summary>
        internal const Int32 TrigCountInfinite = 0;//Infinite trigger count.    
        internal const Int32 SampleCountInfinite = 0;//Infinite sample count.                 
        /// <summary>
        /// The power line frequencies are doubles in hertz because the property is floating point.
        /// </summary>
        internal const Double _50Hertz = 50;//Specifies the power line frequency to be 50Hz.        
        internal const Double _60Hertz = 60;//Specifies the power line frequency to be 60Hz.              
        internal const Int32 Seconds = 0;//Specifies the aperture time to be in Seconds.    
        internal const Int32 PowerLineCycles = 1;//Specifies the aperture time to be in PowerLineCycles.
        /// <summary>
        /// As with the other Auto values, -1 marks an automatic choice where valid values are
        /// non-negative.
        /// </summary>
        internal const Double ApertureTimeAuto = -1;//Specifies the aperture time to be Auto.
        internal const Double _1Plc = 1;//Specifies 1 PLC.
        internal const Double _5Plc = 5;//Specifies 5 PLC.
        internal const Double _6Plc = 6;//Specifies 6 PLC.
        internal const Double _10Plc = 10;//Specifies 10 PLC.
        internal const Double _12Plc = 12;//Specifies 12 PLC.
        internal const Double _100Plc = 100;//Specifies 100 PLC.
        internal const Double _120Plc = 120;//Specifies 120 PLC.
        internal const Double SettleTimeAuto = -1;//Specifies the settle time to be Auto.
        /// <summary>
        /// The AutoZero values match the DmmAuto enum: Auto = -1, Off = 0, On = 1, Once = 2.
        /// </summary>
        internal const Int32 AutoZeroAuto = -1;//Specifies AutoZero to be Auto.
        internal const Int32 AutoZeroOff = 0;//Specifies AutoZero to be disabled.
        internal const Int32 AutoZeroOn = 1;//Specifies AutoZero to be enabled.
        internal const Int32 AutoZeroOnce = 2;//Specifies to enabled AutoZero once.
        /// <summary>
        /// These match DmmAdcCalibration, with Auto = -1.
        /// </summary>
        internal const Int32 AdcCalibrationAuto = -1;//Specifies ADC Calibration to be Auto.
        internal const Int32 AdcCalibrationOff = 0;//Specifies ADC Calibration to be disabled.
        internal const Int32 AdcCalibrationOn = 1;//Specifies ADC Calibration to be enabled.
        internal const Int32 OffsetCompOhmsOff = 0;//Specifies that 2-Wire Resistance OffsetCompOHM is off.
        internal const Int32 OffsetCompOhmsOn = 1;//Specifies that 2-Wire Resistance OffsetCompOHM is on.
        /// <summary>
        /// Current source values are in amperes. For example, 1 mA is 0.001.
        /// </summary>
        internal const Double _1Microamp = 0.000001;//Specifies 1 microamp.
        internal const Double _10Microamp = 0.00001;//Specifies 10 microamps.
        internal const Double _100Microamp = 0.0001;//Specifies 100 microamps.
        internal const Double _1Milliamp = 0.001;//Specifies 1 milliamp.
        /// <summary>
        /// These match DmmDCNoiseRejection.
        /// </summary>
        internal const Int32 DcnrAuto = -1;//Specifies the mode to set by driver.
        internal const Int32 DcnrNormal = 0;//Specifies Normal measurement with DCNR optimization.
        internal const Int32 DcnrSecondOrder = 1;//Specifies second order measurement with DCNR optimization.
        internal const Int32 DcnrHighOrder = 2;//Specifies high order measurement with DCNR optimization.
        /// <summary>
        /// Input resistance values are in ohms. 0 marks the field as not applying and is not a real
        /// resistance.
        /// </summary>
        internal const Double _1Megaohm = 1000000;//Specifies 1 megaohm.
        internal const Double _10Megaohm = 10000000;//Specifies 10 megaohms.
        internal const Double GreaterThan10Gigaohm = 10000000000;//Specifies greater than 10 gigaohms.
        internal const Double ResistanceNa = 0;//Specifies that the input resistance field does not apply.
        /// <summary>
        /// The Latency and BufferSize autos (-1) let the driver pick the value instead of the
        /// caller.
        /// </summary>
        internal const Int32 LatencyAuto = -1;//Get latency from hardware.
        internal const Int32 BufferSizeAuto = -1;//Specifies that driver must allocate buffer.
        internal const Int32 InternalArea = 0;//Memory is allocated internally.
        internal const Int32 ExternalArea = 1;//Used the buffer provided externally.
        internal const Int32 TimeLimitAuto = -1;//Specifies that EE will automatically estimate the timeout for reading backlog after finalizing acquisition.
        /// <summary>
        /// These match DmmOperationMode.
        /// </summary>
        internal const Int32 IvidmmMode = 0;//Specifies the IVI-DMM operation mode.
        internal const Int32 WaveformMode = 1;//Specifies the waveform operation mode.
        /// <summary>
        /// These match DmmWaveformCoupling.
        /// </summary>
        internal const Int32 WaveformCouplingAc = 0;//Sets the Acquisition Waveform Coupling property mode to AC.
        internal const Int32 WaveformCouplingDc = 1;//Sets the Acquisition Waveform Coupling property mode to DC.
        /// <summary>
        /// These match DmmLCCalculationModel, with Auto = -1.
        /// </summary>
        internal const Int32 CalcModelAuto = -1;//Specifies Automatic LC Calculation model.
        internal const Int32 CalcModelSeries = 0;//Specifies Series based LC Calculation model.
        internal const Int32 CalcModelParallel = 1;//Specifies Parallel based LC Calculation model.
        internal const Int32 DcBiasOff = 0;//Specifies DC bias off for LCR.
        internal const Int32 DcBiasOn = 1;//Specifies DC bias on for LCR.
        /// <summary>
        /// These match DmmCableCompensationType, where OpenAndShort (3) is Open (1) plus Short (2).
        /// </summary>
        internal const Int32 CableCompNone = 0;//Disables cable compensation.
        internal const Int32 CableCompOpen = 1;//Accounts for inductive and resistance effects of the cable.
        internal const Int32 CableCompShort = 2;//Accounts for only the capacitive effect of the cable.
        internal const Int32 CableCompOpenAndShort = 3;//Accounts for inductance, resistance, and capacitive effects of the cable.
        internal const Int32 ControlCommit = 0;//Commits the acquisition configurations to the device.
        /// <summary>
        /// The transducer values match DmmTransducerType. The numbers are not in the same order as
        /// the public member declarations.
        /// </summary>
        internal const Int32 Thermocouple = 1;//Thermocouple transducer type. Only supported on the 4060 DMMS.
        internal const Int32 Thermistor = 2;//Thermistor transducer type
        internal const Int32 _2WireRtd = 3;//2-wire RTD transducer type. Only supported on the NI 4060 DMMS.
        internal const Int32 _4WireRtd = 4;//4-wire RTD transducer type
        /// <summary>
        /// Fixed is the only reference junction type defined and has the value 2.
        /// </summary>
        internal const Int32 TempRefJuncFixed = 2;//Indicates that the reference junction temperature is treated as fixed.
        /// <summary>
        /// The thermocouple values are sparse (1, 4, 6 to 11) and must stay equal to
        /// DmmThermocoupleType.
        /// </summary>
        internal const Int32 TempTcB = 1;//Thermocouple type B (+0, 1820C to 0, 33C).
        internal const Int32 TempTcE = 4;//Thermocouple type E (-270 C to 1000 C).
        internal const Int32 TempTcJ = 6;//Thermocouple type J (-210 C to 1200 C).
        internal const Int32 TempTcK = 7;//Thermocouple type K (-270 C to 1372 C).
        internal const Int32 TempTcN = 8;//Thermocouple type N (-270 C to 1300 C).
        internal const Int32 TempTcR = 9;//Thermocouple type R (-50 C to 1768 C).
        internal const Int32 TempTcS = 10;//Thermocouple type S (-50 C to 1768 C).
        internal const Int32 TempTcT = 11;//Thermocouple type T (-270 C to 400 C).
        /// <summary>
        /// The RTD values must equal DmmRtdType. Custom is 0 for both RTDs and thermistors.
        /// </summary>
        internal const Int32 TempRtdCustom = 0;//Specifies custom RTD configuration.
        internal const Int32 TempRtdPt3750 = 1;//Specifies PT3750 RTD predefined configuration.
        internal const Int32 TempRtdPt3851 = 2;//Specifies PT3851 RTD predefined configuration.
        internal const Int32 TempRtdPt3911 = 3;//Specifies PT3911 RTD configuration.
        internal const Int32 TempRtdPt3916 = 4;//Specifies PT3916 RTD configuration.
        internal const Int32 TempRtdPt3920 = 5;//Specifies PT3920 RTD configuration.
        internal const Int32 TempRtdPt3928 = 6;//Specifies PT3928 RTD configuration.
        internal const Int32 TempThermistorCustom = 0;//Specifies custom thermistor configuration.
        internal const Int32 TempThermistor44004 = 1;//Specifies 44004 thermistor configuration.
        internal const Int32 TempThermistor44006 = 2;//Specifies 44006 thermistor configuration.
        internal const Int32 TempThermistor44007 = 3;//Specifies 44007 thermistor configuration.
    }
}
