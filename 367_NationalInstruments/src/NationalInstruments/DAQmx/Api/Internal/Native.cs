// The managed side of the native DAQmx driver (nicai_utf8.dll), which is not rebuilt: one entry point
// for each driver function the code calls, with the parameter types of its calls (strings go as
// NUL-terminated UTF-8 bytes, handles as TaskHandle, arrays of samples as arrays). Each call returns
// the driver's status code, which the callers check; without the driver a call throws
// DllNotFoundException.
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Runtime.InteropServices;

    internal static partial class Native
    {
        private const string Library = "nicai_utf8.dll";

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAOSeriesCalAdjust(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAddCDAQSyncConnection(byte[] portList);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAddGlobalChansToTask(TaskHandle handle, byte[] dataUtf8);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAddNetworkDevice(byte[] iPAddress, byte[] deviceName, int attemptReservation, double timeout, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1102Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1104Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1112Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1122Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1124Cal(uint handle, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1125Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1126Cal(uint handle, double refFreq, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1141Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1142Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1143Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11601Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11603Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11605Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11613Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11614Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11634Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust11637Cal(uint handle, double @value, ref double actualReading, ref double asFoundGainError, ref double asFoundOffsetError);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1502Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1503Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1503CurrentCal(uint handle, byte[] channelNameAsBytes, double measCurrent);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust15100Cal(uint handle, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust15110Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust15200Cal(uint handle, byte[] channelNamesAsBytes, double referenceValue, PowerCalibrationType powerCalibrationType);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1520Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1521Cal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust153xCal(uint handle, double refVoltage, double measOutput);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust1540Cal(uint handle, double refVoltage, double measOutput, InputCalSource inputCalSource);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4204Cal(uint handle, byte[] channelNamesAsBytes, double lowPassFreq, int trackHoldEnabled, double inputVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4220Cal(uint handle, byte[] channelNamesAsBytes, double gain, double inputVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4224Cal(uint handle, byte[] channelNamesAsBytes, double gain, double inputVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4225Cal(uint handle, byte[] channelNamesAsBytes, double gain, double inputVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4300Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4302Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4303Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4304Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4305Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4309Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4310Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4322Cal(uint handle, byte[] channelNamesAsBytes, double refVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4339Cal(uint handle, double refVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust433xCal(uint handle, double refVoltage, double refExcitation, ShuntElementLocation shuntLocation);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4353Cal(uint handle, byte[] channelNamesAsBytes, double refVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4357Cal(uint handle, byte[] channelNamesAsBytes, double[] refVals, uint refValsArraySizeElements);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4463Cal(uint handle, byte[] channelNamesAsBytes, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust4610Cal(uint handle, byte[] channelNameAsBytes, double gain, double offset);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust64xxCal(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9201Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9202Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9203GainCal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9203OffsetCal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9204Cal(uint handle, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9205Cal(uint handle, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9206Cal(uint handle, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9207GainCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9207OffsetCal(uint handle, byte[] channelNamesAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9208GainCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9208OffsetCal(uint handle, byte[] channelNamesAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9209GainCal(uint handle, byte[] channelNamesAsBytes, InputTermCfg2 terminalConfig, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9209OffsetCal(uint handle, byte[] channelNamesAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9210Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9211Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9212Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9213Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9214Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9215Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9216Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9217Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9218Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9219Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9220Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9221Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9222Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9223Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9224Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9225Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9226Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9227Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9228Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9229Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9230Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9231Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9232Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9234GainCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9234OffsetCal(uint handle, byte[] channelNamesAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9238Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9239Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9242Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9244Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9246Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9247Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9250Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9251Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9252Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9253Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9260Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9262Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9263Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9264Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9265Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9266Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9269Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9628AICal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9628AOCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9629AICal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9629AOCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9638AICal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9638AOCal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjust9775Cal(uint handle, byte[] channelNamesAsBytes, double @value, Coupling2 coupling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSAAICal(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSAAICalEx(uint handle, double referenceVoltage, int inputsShorted);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSAAICalWithGainAndCoupling(uint handle, Coupling1 coupling, double gain, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSAAOCal(uint handle, uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSAAOTimebaseCal(uint handle, double measuredFrequency, ref int calComplete);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustDSATimebaseCal(uint handle, double referenceFrequency);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAdjustTIOTimebaseCal(uint handle, double referenceFrequency);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAreConfiguredCDAQSyncPortsDisconnected(byte[] chassisDevicesPorts, double timeout, ref int disconnectedPortsExist);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxAutoConfigureCDAQSyncConnections(byte[] chassisDevicesPorts, double timeout);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCSeriesSetCalTemp(uint handle, double temperature);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCalculateReversePolyCoeff(double[] forwardCoeffs, uint bufferSize, double minValX, double maxValX, int numPointsToCompute, int reversePolyOrder, double[] reverseCoeffs);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgEdgeRefTrig(TaskHandle handle, byte[] triggerSource_native, Slope1 triggerSlope, double triggerLevel, uint pretriggerSamples);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgEdgeStartTrig(TaskHandle handle, byte[] triggerSource_native, Slope1 triggerSlope, double triggerLevel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgMultiEdgeRefTrigEx(TaskHandle handle, byte[] triggerSources_native, int[] trigCfgs_native_slope, double[] trigCfgs_native_level, uint trigCfgs_native_length, uint pretriggerSamples);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgMultiEdgeStartTrig(TaskHandle handle, byte[] triggerSources_native, int[] trigCfgs_native_slope, double[] trigCfgs_native_level, uint trigCfgs_native_length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgWindowRefTrig(TaskHandle handle, byte[] triggerSource_native, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, uint pretriggerSamples);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgAnlgWindowStartTrig(TaskHandle handle, byte[] triggerSource_native, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgBurstHandshakingTimingExportClock(TaskHandle handle, AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, byte[] sampleClkOutpTerm_native, Polarity2 sampleClkPulsePolarity, Level1 pauseWhen, Polarity2 readyEventActiveLevel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgBurstHandshakingTimingImportClock(TaskHandle handle, AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, byte[] sampleClkSrc_native, Edge1 sampleClkActiveEdge, Level1 pauseWhen, Polarity2 readyEventActiveLevel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgChangeDetectionTiming(TaskHandle handle, byte[] risingEdgeChan_native, byte[] fallingEdgeChan_native, AcquisitionType sampleMode, ulong sampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgDigEdgeAdvTrig(TaskHandle handle, byte[] triggerSource_native, Edge1 triggerEdge);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgDigEdgeRefTrig(TaskHandle handle, byte[] triggerSource_native, Edge1 triggerEdge, uint pretriggerSamples);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgDigEdgeStartTrig(TaskHandle handle, byte[] triggerSource_native, Edge1 triggerEdge);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgDigPatternRefTrig(TaskHandle handle, byte[] triggerSource_native, byte[] triggerPattern_native, DigitalPatternCondition1 triggerWhen, uint pretriggerSamples);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgDigPatternStartTrig(TaskHandle handle, byte[] triggerSource_native, byte[] triggerPattern_native, DigitalPatternCondition1 triggerWhen);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgHandshakingTiming(TaskHandle handle, AcquisitionType sampleMode, ulong sampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgImplicitTiming(TaskHandle handle, AcquisitionType sampleMode, ulong sampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgInputBuffer(TaskHandle handle, uint numSampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgOutputBuffer(TaskHandle handle, uint numSampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgPipelinedSampClkTiming(TaskHandle handle, byte[] source_native, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgSampClkTiming(TaskHandle handle, byte[] source_native, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgTimeStartTrig(TaskHandle handle, CVIAbsoluteTime when_native, Timescale2 timescale);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgWatchdogAOExpirStates(TaskHandle handle, byte[] channelNames_native, double[] expirStateArray, int[] outputTypeArray, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgWatchdogCOExpirStates(TaskHandle handle, byte[] channelNames_native, int[] expirStateArray, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCfgWatchdogDOExpirStates(TaskHandle handle, byte[] channelNames_native, int[] expirStateArray, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxChangeExtCalPassword(byte[] deviceName, byte[] password, byte[] newPassword);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxClearTEDS(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCloseExtCal(uint myHandle, Action cancel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxConfigureLogging(TaskHandle handle, byte[] filePath_native, LoggingMode loggingMode, byte[] groupName_native, LoggingOperation operation);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxConfigureTEDS(byte[] physicalChannel, byte[] filePath);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxConnectSCExpressCalAccChans(uint handle, byte[] channelNamesAsBytes, byte[] connectionAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxConnectTerms(byte[] sourceTerminal, byte[] destinationTerminal, SignalModifiers signalModifiers);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxControlWatchdogTask(TaskHandle handle, WDTTaskAction action);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIAccel4WireDCVoltageChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIAccelChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIAccelChargeChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIBridgeChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, BridgeUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIChargeChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAICurrentChan(TaskHandle handle, byte[] dataUtf81, byte[] dataUtf8, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, byte[] dataUtf82);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAICurrentRMSChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIDeviceTempChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, TemperatureUnits units);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIForceBridgePolynomialChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, uint forwardCoeffCount, double[] reverseCoeffs, uint reverseCoeffCount, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIForceBridgeTableChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, uint electricalValCount, BridgeElectricalUnits electricalUnits, double[] physicalVals, uint physicalValCount, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIForceBridgeTwoPointLinChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIForceIEPEChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIFreqVoltageChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, FrequencyUnits units, double thresholdLevel, double hysteresis, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIMicrophoneChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPosEddyCurrProxProbeChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPosLVDTChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode aCExcitWireMode, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPosRVDTChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode aCExcitWireMode, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPowerChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double voltageSetpoint, double currentSetpoint, int outputEnable);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPressureBridgePolynomialChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, uint forwardCoeffCount, double[] reverseCoeffs, uint reverseCoeffCount, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPressureBridgeTableChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, uint electricalValCount, BridgeElectricalUnits electricalUnits, double[] physicalVals, uint physicalValCount, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIPressureBridgeTwoPointLinChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIRTDChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIResistanceChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIRosetteStrainGageChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, StrainGageRosetteType rosetteType, double gageOrientation, StrainGageRosetteMeasurementType[] rosetteMeasTypes, uint rosetteMeasTypeCount, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double nominalGageResistance, double poissonRatio, double leadWireResistance);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIStrainGageChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAITempBuiltInSensorChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, TemperatureUnits units);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIThrmcplChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, byte[] cjcChannelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIThrmstrChanIex(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIThrmstrChanVex(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAITorqueBridgePolynomialChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, uint forwardCoeffCount, double[] reverseCoeffs, uint reverseCoeffCount, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAITorqueBridgeTableChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, uint electricalValCount, BridgeElectricalUnits electricalUnits, double[] physicalVals, uint physicalValCount, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAITorqueBridgeTwoPointLinChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIVelocityIEPEChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIVoltageChan(TaskHandle handle, byte[] dataUtf81, byte[] dataUtf8, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, byte[] dataUtf82);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIVoltageChanWithExcit(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAIVoltageRMSChan(TaskHandle handle, byte[] dataUtf81, byte[] dataUtf8, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, byte[] dataUtf82);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAOCurrentChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, CurrentUnits2 units, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAOFuncGenChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, FuncGenType type, double freq, double amplitude, double offset);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateAOVoltageChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, VoltageUnits2 units, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIAngEncoderChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIAngVelocityChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCICountEdgesChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, Edge1 edge, uint initialCount, CountDirection1 countDirection);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIDutyCycleChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minFreq, double maxFreq, Edge1 edge, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIFreqChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIGPSTimestampChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, TimeUnits units, GpsSignalType1 syncMethod, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCILinEncoderChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCILinVelocityChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIPeriodChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TimeUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIPulseChanFreq(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, FrequencyUnits2 units);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIPulseChanTicks(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, byte[] sourceTerminal_native, double minVal, double maxVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIPulseChanTime(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TimeUnits2 units);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCIPulseWidthChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCISemiPeriodChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TimeUnits3 units, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCITwoEdgeSepChan(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TimeUnits3 units, Edge1 firstEdge, Edge1 secondEdge, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCOPulseChanFreq(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, FrequencyUnits2 units, Level1 idleState, double initialDelay, double freq, double dutyCycle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCOPulseChanTicks(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, byte[] sourceTerminal_native, Level1 idleState, int initialDelay, int lowTicks, int highTicks);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateCOPulseChanTime(TaskHandle handle, byte[] counter_native, byte[] nameToAssignToChannel_native, TimeUnits2 units, Level1 idleState, double initialDelay, double lowTime, double highTime);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateDIChan(TaskHandle handle, byte[] lines_native, byte[] nameToAssignToLines_native, LineGrouping lineGrouping);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateDOChan(TaskHandle handle, byte[] lines_native, byte[] nameToAssignToLines_native, LineGrouping lineGrouping);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateLinScale(byte[] name, double slope, double yIntercept, UnitsPreScaled preScaledUnits, byte[] scaledUnits);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateMapScale(byte[] name, double prescaledMin, double prescaledMax, double scaledMin, double scaledMax, UnitsPreScaled preScaledUnits, byte[] scaledUnits);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreatePolynomialScale(byte[] name, double[] forwardCoeffs, uint forwardCoeffsSize, double[] reverseCoeffs, uint reverseCoeffsSize, UnitsPreScaled preScaledUnits, byte[] scaledUnits);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIAccelChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIBridgeChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAICurrentChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIForceBridgeChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, ForceUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIForceIEPEChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIMicrophoneChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, InputTermCfg terminalConfig, SoundPressureUnits1 units, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIPosLVDTChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode aCExcitWireMode, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIPosRVDTChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode aCExcitWireMode, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIPressureBridgeChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIRTDChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIResistanceChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIStrainGageChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIThrmcplChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, byte[] cjcChannelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIThrmstrChanIex(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIThrmstrChanVex(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAITorqueBridgeChan(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIVoltageChan(TaskHandle handle, byte[] physicalChannelBytes, byte[] channelNameBytes, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, byte[] customScaleNameBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTEDSAIVoltageChanWithExcit(TaskHandle handle, byte[] physicalChannel_native, byte[] nameToAssignToChannel_native, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, byte[] customScaleName_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTableScale(byte[] name, double[] prescaledVals, uint prescaledValsSize, double[] scaledVals, uint scaledValsSize, UnitsPreScaled preScaledUnits, byte[] scaledUnits);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateTask(byte[] dataUtf8, ref TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxCreateWatchdogTimerTaskEx(byte[] deviceName_native, byte[] taskName_native, ref TaskHandle taskHandle, double timeout);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDSASetCalTemp(uint handle, double temperature);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDeleteNetworkDevice(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDeleteSavedGlobalChan(byte[] channelName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDeleteSavedScale(byte[] scaleName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDeleteSavedTask(byte[] taskName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDeviceSupportsCal(byte[] deviceName, ref int calSupported);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDisableAdvTrig(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDisableRefTrig(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDisableStartTrig(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDisconnectSCExpressCalAccChans(uint handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxDisconnectTerms(byte[] sourceTerminal, byte[] destinationTerminal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxESeriesCalAdjust(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxExportSignal(TaskHandle handle, ExportSignal signalID, byte[] outputTerminal_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxFieldDAQSetCalTemp(uint handle, double temperature);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11601CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11603CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11605CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11613CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11614CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet11634CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet15110CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet15200CalAdjustPoints(uint handle, PowerCalibrationType powerCalibrationType, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4302CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4303CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4304CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4305CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4322CalAdjustPoints(uint handle, CalibrationOutputChannelType outputType, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4339CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet4463AdjustPoints(uint handle, CalibrationTerminalConfig terminalConfig, double gain, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9201CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9202CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9203CalAdjustPoints(uint handle, double rangeMin, double rangeMax, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9207CalAdjustPoints(uint handle, byte[] channelNamesAsBytes, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9208CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9209CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9212CalAdjustPoints(uint handle, byte[] channelNamesAsBytes, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9213CalAdjustPoints(uint handle, double rangeMin, double rangeMax, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9214CalAdjustPoints(uint handle, byte[] channelNamesAsBytes, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9215CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9216CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9217CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9218CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9219CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9220CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9221CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9222CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9223CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9224CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9225CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9226CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9227CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9228CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9229CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9230CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9231CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9232CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9234CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9238CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9239CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9242CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9244CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9246CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9247CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9250CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9251CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9252CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9253CalAdjustPoints(uint handle, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9260CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9262CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9263CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9264CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9265CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9266CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9269CalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9628AICalAdjustPoints(uint handle, double rangeMin, double rangeMax, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9628AOCalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9629AICalAdjustPoints(uint handle, double rangeMin, double rangeMax, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9629AOCalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9638AICalAdjustPoints(uint handle, double rangeMin, double rangeMax, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9638AOCalAdjustPoints(uint handle, int[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGet9775CalAdjustPoints(uint handle, Coupling2 coupling, double[] arPoints, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIACExcitFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIACExcitSyncEnable(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIACExcitWireMode(TaskHandle handle, byte[] channelBuffer, ref ACExcitWireMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIADCCustomTimingMode(TaskHandle handle, byte[] ptr2593, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIADCTimingMode(TaskHandle handle, byte[] channelBuffer, ref ADCTimingMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccel4WireDCVoltageSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccel4WireDCVoltageSensitivityUnits(TaskHandle handle, byte[] array, ref AccelSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccelChargeSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccelChargeSensitivityUnits(TaskHandle handle, byte[] array, ref AccelChargeSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccelSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccelSensitivityUnits(TaskHandle handle, byte[] array, ref AccelSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAccelUnits(TaskHandle handle, byte[] array, ref AccelUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAcceldBRef(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAtten(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAutoZeroMode(TaskHandle handle, byte[] ptr2593, ref AutoZeroType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIAveragingWinSize(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeBalanceCoarsePot(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeBalanceFinePot(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeCfg(TaskHandle handle, byte[] nulTerminatedChannel, ref BridgeConfiguration1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeElectricalUnits(TaskHandle handle, byte[] array, ref BridgeElectricalUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeInitialRatio(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeInitialVoltage(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeNomResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgePhysicalUnits(TaskHandle handle, byte[] array, ref BridgePhysicalUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgePolyForwardCoeff(TaskHandle handle, byte[] nulTerminatedChannel, double[] result, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgePolyReverseCoeff(TaskHandle handle, byte[] nulTerminatedChannel, double[] result, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeScaleType(TaskHandle handle, byte[] array, ref ScaleType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalEnable(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalGainAdjust(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalSelect(TaskHandle handle, byte[] nulTerminatedChannel, ref ShuntCalSelect data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalShuntCalAActualResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalShuntCalAResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalShuntCalASrc(TaskHandle handle, byte[] nulTerminatedChannel, ref BridgeShuntCalSource data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalShuntCalBActualResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeShuntCalShuntCalBResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTableElectricalVals(TaskHandle handle, byte[] nulTerminatedChannel, double[] result, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTablePhysicalVals(TaskHandle handle, byte[] nulTerminatedChannel, double[] result, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTwoPointLinFirstElectricalVal(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTwoPointLinFirstPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTwoPointLinSecondElectricalVal(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeTwoPointLinSecondPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIBridgeUnits(TaskHandle handle, byte[] array, ref BridgeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICalculatedPowerCurrentMax(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICalculatedPowerCurrentMin(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICalculatedPowerVoltageMax(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICalculatedPowerVoltageMin(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalApplyCalIfExp(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalCalDate(TaskHandle handle, byte[] channelName_native, ref uint year, ref uint month, ref uint day, ref uint hour, ref uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalDesc(TaskHandle handle, byte[] ptr2593, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalEnableCal(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalExpDate(TaskHandle handle, byte[] channelName_native, ref uint year, ref uint month, ref uint day, ref uint hour, ref uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalHasValidCalInfo(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalOperatorName(TaskHandle handle, byte[] ptr2593, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalPolyForwardCoeff(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalPolyReverseCoeff(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalScaleType(TaskHandle handle, byte[] ptr2593, ref ScaleType3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalTablePreScaledVals(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalTableScaledVals(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalVerifAcqVals(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChanCalVerifRefVals(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChargeUnits(TaskHandle handle, byte[] nulTerminatedChannel, ref ChargeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIChopEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvActiveEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvActiveEdgeEx(TaskHandle handle, byte[] deviceNames, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrEnableEx(TaskHandle handle, byte[] convertedDeviceNames, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrMinPulseWidthEx(TaskHandle handle, byte[] convertedDeviceNames, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrTimebaseRateEx(TaskHandle handle, byte[] convertedDeviceNames, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigFltrTimebaseSrcEx(TaskHandle handle, byte[] convertedDeviceNames, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvDigSyncEnableEx(TaskHandle handle, byte[] convertedDeviceNames, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvMaxRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvMaxRateEx(TaskHandle handle, byte[] deviceNames, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvRateEx(TaskHandle handle, byte[] deviceNames, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvSrc(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvSrcEx(TaskHandle handle, byte[] deviceNames, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvTimebaseDiv(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvTimebaseDivEx(TaskHandle handle, byte[] deviceNames, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvTimebaseSrc(TaskHandle handle, ref MIOAIConvertTbSrc data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIConvTimebaseSrcEx(TaskHandle handle, byte[] deviceNames, ref MIOAIConvertTbSrc data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICoupling(TaskHandle handle, byte[] nulTerminatedChannel, ref Coupling1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICurrentACRMSUnits(TaskHandle handle, byte[] byteArray0, ref CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICurrentShuntLoc(TaskHandle handle, byte[] nulTerminatedChannel, ref CurrentShuntResistorLocation1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICurrentShuntResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICurrentUnits(TaskHandle handle, byte[] byteArray0, ref CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAICustomScaleName(TaskHandle handle, byte[] byteArray0, byte[] buffer, uint int1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDCOffset(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDataXferCustomThreshold(TaskHandle handle, byte[] ptr2593, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDataXferMaxRate(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDataXferMech(TaskHandle handle, byte[] ptr2593, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDataXferReqCond(TaskHandle handle, byte[] ptr2593, ref InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDevScalingCoeff(TaskHandle handle, byte[] ptr2593, double[] items, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrBandpassCenterFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrBandpassWidth(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrCoeff(TaskHandle handle, byte[] channelBuffer, double[] data, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrEnable(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrHighpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrLowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrNotchCenterFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrNotchWidth(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrOrder(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrResponse(TaskHandle handle, byte[] channelBuffer, ref FilterResponse data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrType(TaskHandle handle, byte[] channelBuffer, ref FilterType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDigFltrTypes(byte[] device, FilterType2[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIDitherEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIEddyCurrentProxProbeSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIEddyCurrentProxProbeSensitivityUnits(TaskHandle handle, byte[] array, ref EddyCurrentProxProbeSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIEddyCurrentProxProbeUnits(TaskHandle handle, byte[] array, ref LengthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIEnhancedAliasRejectionEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitActualVal(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitDCorAC(TaskHandle handle, byte[] channelBuffer, ref ExcitationDCorAC data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitIdleOutputBehavior(TaskHandle handle, byte[] channelBuffer, ref ExcitationIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitSense(TaskHandle handle, byte[] nulTerminatedChannel, ref Sense data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitSrc(TaskHandle handle, byte[] nulTerminatedChannel, ref ExcitationSource data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitUseForScaling(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitUseMultiplexed(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitVal(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIExcitVoltageOrCurrent(TaskHandle handle, byte[] channelBuffer, ref ExcitationVoltageOrCurrent data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterDelay(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterDelayAdjustment(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterDelayUnits(TaskHandle handle, byte[] channelBuffer, ref DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterEnable(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterOrder(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFilterResponse(TaskHandle handle, byte[] channelBuffer, ref FilterResponse1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIForceIEPESensorSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIForceIEPESensorSensitivityUnits(TaskHandle handle, byte[] array, ref ForceIEPESensorSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIForceReadFromChan(TaskHandle handle, byte[] byteArray0, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIForceUnits(TaskHandle handle, byte[] array, ref ForceUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFreqHyst(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFreqThreshVoltage(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIFreqUnits(TaskHandle handle, byte[] byteArray0, ref FrequencyUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIGain(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIImpedance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIInputLimitsFaultDetectEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIInputLimitsFaultDetectLowerLimit(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIInputLimitsFaultDetectUpperLimit(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIInputSrc(TaskHandle handle, byte[] nulTerminatedChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIIsTEDS(TaskHandle handle, byte[] nulTerminatedChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILVDTSensitivity(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILVDTSensitivityUnits(TaskHandle handle, byte[] array, ref LVDTSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILVDTUnits(TaskHandle handle, byte[] byteArray0, ref LengthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILeadWireResistance(TaskHandle handle, byte[] nulTerminatedChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILossyLSBRemovalCompressedSampSize(TaskHandle handle, byte[] ptr2593, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassEnable(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassSwitchCapClkSrc(TaskHandle handle, byte[] channelBuffer, ref SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassSwitchCapExtClkDiv(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassSwitchCapExtClkFreq(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAILowpassSwitchCapOutClkDiv(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIMax(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIMeasType(TaskHandle handle, byte[] byteArray0, ref AIMeasurementType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIMemMapEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIMicrophoneSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIMin(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIOpenChanDetectEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIOpenThrmcplDetectEnable(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIOvercurrentDetectEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIPowerSupplyFaultDetectEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIPowerUnits(TaskHandle handle, byte[] array, ref PowerUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIPressureUnits(TaskHandle handle, byte[] array, ref PressureUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIProbeAtten(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRTDA(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRTDB(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRTDC(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRTDR0(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRTDType(TaskHandle handle, byte[] byteArray0, ref RTDType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRVDTSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRVDTSensitivityUnits(TaskHandle handle, byte[] array, ref RVDTSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRVDTUnits(TaskHandle handle, byte[] array, ref AngleUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRawDataCompressionType(TaskHandle handle, byte[] ptr2593, ref RawDataCompressionType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRawSampJustification(TaskHandle handle, byte[] channelBuffer, ref DataJustification1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRawSampSize(TaskHandle handle, byte[] channelBuffer, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRemoveFilterDelay(TaskHandle handle, byte[] channelBuffer, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIResistanceCfg(TaskHandle handle, byte[] nulTerminatedChannel, ref ResistanceConfiguration data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIResistanceUnits(TaskHandle handle, byte[] byteArray0, ref ResistanceUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIResolution(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIResolutionUnits(TaskHandle handle, byte[] channelBuffer, ref ResolutionType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRngHigh(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRngLow(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRosetteStrainGageOrientation(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRosetteStrainGageRosetteMeasType(TaskHandle handle, byte[] byteArray0, ref StrainGageRosetteMeasurementType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRosetteStrainGageRosetteType(TaskHandle handle, byte[] byteArray0, ref StrainGageRosetteType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIRosetteStrainGageStrainChans(TaskHandle handle, byte[] byteArray0, byte[] buffer, uint int1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISampAndHoldEnable(TaskHandle handle, byte[] ptr2593, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISensorPowerCfg(TaskHandle handle, byte[] channelBuffer, ref SensorPowerCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISensorPowerType(TaskHandle handle, byte[] channelBuffer, ref SensorPowerType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISensorPowerVoltage(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISoundPressureMaxSoundPressureLvl(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISoundPressureUnits(TaskHandle handle, byte[] array, ref SoundPressureUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAISoundPressuredBRef(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIStrainGageCfg(TaskHandle handle, byte[] byteArray0, ref StrainGageBridgeType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIStrainGageForceReadFromChan(TaskHandle handle, byte[] byteArray0, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIStrainGageGageFactor(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIStrainGagePoissonRatio(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIStrainUnits(TaskHandle handle, byte[] byteArray0, ref StrainUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAITEDSUnits(TaskHandle handle, byte[] nulTerminatedChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAITempUnits(TaskHandle handle, byte[] byteArray0, ref TemperatureUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAITermCfg(TaskHandle handle, byte[] nulTerminatedChannel, ref InputTermCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplCJCChan(TaskHandle handle, byte[] byteArray0, byte[] buffer, uint int1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplCJCSrc(TaskHandle handle, byte[] byteArray0, ref CJCSource1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplCJCVal(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplLeadOffsetVoltage(TaskHandle handle, byte[] channelBuffer, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplScaleType(TaskHandle handle, byte[] byteArray0, ref ScaleType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmcplType(TaskHandle handle, byte[] byteArray0, ref ThermocoupleType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmstrA(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmstrB(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmstrC(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIThrmstrR1(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAITorqueUnits(TaskHandle handle, byte[] array, ref TorqueUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIUsbXferReqCount(TaskHandle handle, byte[] ptr2593, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIUsbXferReqSize(TaskHandle handle, byte[] ptr2593, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVelocityIEPESensorSensitivity(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVelocityIEPESensorSensitivityUnits(TaskHandle handle, byte[] array, ref VelocityIEPESensorSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVelocityIEPESensordBRef(TaskHandle handle, byte[] array, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVelocityUnits(TaskHandle handle, byte[] array, ref VelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVoltageACRMSUnits(TaskHandle handle, byte[] byteArray0, ref VoltageUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVoltageUnits(TaskHandle handle, byte[] byteArray0, ref VoltageUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAIVoltagedBRef(TaskHandle handle, byte[] byteArray0, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOCommonModeOffset(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOCurrentUnits(TaskHandle handle, byte[] channel_marshaled, ref CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOCustomScaleName(TaskHandle handle, byte[] channel_marshaled, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACOffsetExtSrc(TaskHandle handle, byte[] channel_marshaled, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACOffsetSrc(TaskHandle handle, byte[] channel_marshaled, ref SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACOffsetVal(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRefAllowConnToGnd(TaskHandle handle, byte[] channel_marshaled, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRefConnToGnd(TaskHandle handle, byte[] channel_marshaled, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRefExtSrc(TaskHandle handle, byte[] channel_marshaled, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRefSrc(TaskHandle handle, byte[] channel_marshaled, ref SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRefVal(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRngHigh(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODACRngLow(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODataXferMech(TaskHandle handle, byte[] channel_marshaled, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODataXferReqCond(TaskHandle handle, byte[] channel_marshaled, ref OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAODevScalingCoeff(TaskHandle handle, byte[] channelBytes, double[] data, uint arg3);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOEnhancedImageRejectionEnable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFilterDelay(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFilterDelayAdjustment(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFilterDelayUnits(TaskHandle handle, byte[] channel_marshaled, ref DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenAmplitude(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenFMDeviation(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenFreq(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenModulationType(TaskHandle handle, byte[] channel_marshaled, ref ModulationType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenOffset(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenSquareDutyCycle(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenStartPhase(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOFuncGenType(TaskHandle handle, byte[] channel_marshaled, ref FuncGenType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOGain(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOIdleOutputBehavior(TaskHandle handle, byte[] channel_marshaled, ref AOIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOLoadImpedance(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOMax(TaskHandle handle, byte[] ptr2593, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOMemMapEnable(TaskHandle handle, byte[] channel_marshaled, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOMin(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOOutputImpedance(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOOutputType(TaskHandle handle, byte[] channel_marshaled, ref AOOutputChannelType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOPowerAmpChannelEnable(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOPowerAmpGain(byte[] physicalChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOPowerAmpOffset(byte[] physicalChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOPowerAmpOvercurrent(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOPowerAmpScalingCoeff(byte[] physicalChannel, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOReglitchEnable(TaskHandle handle, byte[] channel_marshaled, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOResolution(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOResolutionUnits(TaskHandle handle, byte[] channel_marshaled, ref ResolutionType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOTermCfg(TaskHandle handle, byte[] channel_marshaled, ref OutputTermCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOUsbXferReqCount(TaskHandle handle, byte[] channel_marshaled, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOUsbXferReqSize(TaskHandle handle, byte[] channel_marshaled, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOUseOnlyOnBrdMem(TaskHandle handle, byte[] channel_marshaled, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOVoltageCurrentLimit(TaskHandle handle, byte[] channel_marshaled, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAOVoltageUnits(TaskHandle handle, byte[] channel_marshaled, ref VoltageUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAdvTrigType(TaskHandle handle, ref TriggerType5 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnalogPowerUpStatesWithOutputType(byte[] channelNames, double[] stateArray, int[] channelTypeArray, ref uint arraySizePtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigHyst(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigLvl(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigSlope(TaskHandle handle, ref Slope1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeRefTrigSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigHyst(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigLvl(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigSlope(TaskHandle handle, ref Slope1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgEdgeStartTrigSrc(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigHyst(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigLvl(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgLvlPauseTrigWhen(TaskHandle handle, ref ActiveLevel data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeRefTrigCouplings(TaskHandle handle, Coupling2[] _urArray, uint _urSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeRefTrigHysts(TaskHandle handle, double[] _urArray, uint _urSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeRefTrigLvls(TaskHandle handle, double[] _urArray, uint _urSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeRefTrigSlopes(TaskHandle handle, Slope1[] _urArray, uint _urSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeRefTrigSrcs(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeStartTrigCouplings(TaskHandle handle, Coupling2[] _dataTemp, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeStartTrigHysts(TaskHandle handle, double[] _dataTemp, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeStartTrigLvls(TaskHandle handle, double[] _dataTemp, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeStartTrigSlopes(TaskHandle handle, Slope1[] _dataTemp, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgMultiEdgeStartTrigSrcs(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigBtm(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigTop(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinPauseTrigWhen(TaskHandle handle, ref WindowTriggerCondition2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigBtm(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigTop(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinRefTrigWhen(TaskHandle handle, ref WindowTriggerCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigBtm(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigCoupling(TaskHandle handle, ref Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigSrc(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigTop(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAnlgWinStartTrigWhen(TaskHandle handle, ref WindowTriggerCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTerm(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigTimestampEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigTimestampTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigTimestampVal(TaskHandle handle, out CVIAbsoluteTime convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigTrigWhen(TaskHandle handle, out CVIAbsoluteTime convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetArmStartTrigType(TaskHandle handle, ref TriggerType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAttributeState(TaskHandle handle, ref AttributeState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAutoConfiguredCDAQSyncConnections(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAuxPowerErrorChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetAuxPowerErrorChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetBufInputBufSize(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetBufInputOnbrdBufSize(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetBufOutputBufSize(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetBufOutputOnbrdBufSize(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetBufferAttribute(TaskHandle handle, int attribute, object value_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIAngEncoderInitialAngle(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel_nativeData, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIAngEncoderUnits(TaskHandle handle, byte[] channel_nativeData, ref AngleUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICount(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesActiveEdge(TaskHandle handle, byte[] channelUtf8Chars, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars, byte[] buffer, uint tempSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirHyst(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirTermCfg(TaskHandle handle, byte[] channelUtf8Chars, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountDirThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetActiveEdge(TaskHandle handle, byte[] channelUtf8Chars, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars, byte[] buffer, uint tempSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetHyst(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetResetCount(TaskHandle handle, byte[] channelUtf8Chars, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] buffer, uint tempSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetTermCfg(TaskHandle handle, byte[] channelUtf8Chars, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesCountResetThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDigFltrEnable(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDigFltrTimebaseRate(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDir(TaskHandle handle, byte[] channelUtf8Chars, ref CountDirection1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesDirTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] buffer, uint tempSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateEnable(TaskHandle handle, byte[] channelUtf8Chars, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateHyst(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] buffer, uint tempSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateTermCfg(TaskHandle handle, byte[] channelUtf8Chars, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesGateWhen(TaskHandle handle, byte[] channel_nativeData, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesHyst(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesInitialCnt(TaskHandle handle, byte[] channelUtf8Chars, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesLogicLvlBehavior(TaskHandle handle, byte[] channel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesTerm(TaskHandle handle, byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesTermCfg(TaskHandle handle, byte[] channel, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICountEdgesThreshVoltage(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseActiveEdge(TaskHandle handle, byte[] arg1, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseDigFltrEnable(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] channelPtr, byte[] buffer, uint buffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseDigSyncEnable(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseRate(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICtrTimebaseSrc(TaskHandle handle, byte[] channelPtr, byte[] buffer, uint buffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCICustomScaleName(TaskHandle handle, byte[] channelBytes, byte[] buffer, uint arg3);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDataXferMech(TaskHandle handle, byte[] arg1, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDataXferReqCond(TaskHandle handle, byte[] arg1, ref InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDupCountPrevent(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleStartingEdge(TaskHandle handle, byte[] channel_nativeData, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleTerm(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIDutyCycleTermCfg(TaskHandle handle, byte[] channel_nativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputDigSyncEnable(TaskHandle handle, byte[] channel_nativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputTerm(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderAInputTermCfg(TaskHandle handle, byte[] channel_nativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputDigSyncEnable(TaskHandle handle, byte[] channel_nativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputTerm(TaskHandle handle, byte[] channel_nativeData, byte[] buffer, uint size_native_);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderBInputTermCfg(TaskHandle handle, byte[] channel_nativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderDecodingType(TaskHandle handle, byte[] channel_nativeData, ref EncoderType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZIndexEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZIndexPhase(TaskHandle handle, byte[] channel2, ref EncoderZIndexPhase1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZIndexVal(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputDigFltrEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputDigSyncEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputLogicLvlBehavior(TaskHandle handle, byte[] channel2, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputTerm(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIEncoderZInputTermCfg(TaskHandle handle, byte[] channel2, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterDelay(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterDelayUnits(TaskHandle handle, byte[] arg1, ref DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterEnable(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterFreq(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterOrder(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFilterResponse(TaskHandle handle, byte[] arg1, ref FilterResponse1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDigFltrEnable(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDigSyncEnable(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqDiv(TaskHandle handle, byte[] channel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqEnableAveraging(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqHyst(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqLogicLvlBehavior(TaskHandle handle, byte[] channel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqMeasMeth(TaskHandle handle, byte[] channel, ref CounterFrequencyMethod data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqMeasTime(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqStartingEdge(TaskHandle handle, byte[] channel, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqTerm(TaskHandle handle, byte[] channelBytes, byte[] buffer, uint arg3);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqTermCfg(TaskHandle handle, byte[] channelBytes, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqThreshVoltage(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIFreqUnits(TaskHandle handle, byte[] channelBytes, ref FrequencyUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIGPSSyncMethod(TaskHandle handle, byte[] channel2, ref GpsSignalType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIGPSSyncSrc(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCILinEncoderDistPerPulse(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCILinEncoderInitialPos(TaskHandle handle, byte[] channel_nativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCILinEncoderUnits(TaskHandle handle, byte[] channel_nativeData, ref LengthUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIMax(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIMaxMeasPeriod(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIMeasType(TaskHandle handle, byte[] channelBytes, ref CIMeasurementType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIMemMapEnable(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIMin(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCINumPossiblyInvalidSamps(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIOutputState(TaskHandle handle, byte[] arg1, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDigFltrEnable(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDigSyncEnable(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodDiv(TaskHandle handle, byte[] channel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodEnableAveraging(TaskHandle handle, byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodHyst(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodLogicLvlBehavior(TaskHandle handle, byte[] channel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodMeasMeth(TaskHandle handle, byte[] channel, ref CounterFrequencyMethod data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodMeasTime(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodStartingEdge(TaskHandle handle, byte[] channel, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodTerm(TaskHandle handle, byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodTermCfg(TaskHandle handle, byte[] channel, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodThreshVoltage(TaskHandle handle, byte[] channel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPeriodUnits(TaskHandle handle, byte[] channel, ref TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPrescaler(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqDigFltrEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqDigSyncEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqStartEdge(TaskHandle handle, byte[] channelNativeData, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqTerm(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqTermCfg(TaskHandle handle, byte[] channelNativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseFreqUnits(TaskHandle handle, byte[] channelNativeData, ref FrequencyUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksDigFltrEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksDigFltrTimebaseRate(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksDigSyncEnable(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksStartEdge(TaskHandle handle, byte[] arg1, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksTerm(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTicksTermCfg(TaskHandle handle, byte[] channelNativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeDigFltrEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeDigSyncEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeStartEdge(TaskHandle handle, byte[] channelNativeData, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeTerm(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeTermCfg(TaskHandle handle, byte[] channelNativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseTimeUnits(TaskHandle handle, byte[] channelNativeData, ref TimeUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthDigFltrEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthDigFltrTimebaseRate(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthDigSyncEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthLogicLvlBehavior(TaskHandle handle, byte[] channel2, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthStartingEdge(TaskHandle handle, byte[] channel2, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthTerm(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthTermCfg(TaskHandle handle, byte[] channel2, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIPulseWidthUnits(TaskHandle handle, byte[] channel2, ref TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISampClkOverrunBehavior(TaskHandle handle, byte[] arg1, ref SampClkOverrunBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISampClkOverrunSentinelVal(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodDigFltrEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] buffer, uint sizeforfill);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodDigSyncEnable(TaskHandle handle, byte[] channelNativeData, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodStartingEdge(TaskHandle handle, byte[] channelNativeData, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodTerm(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodTermCfg(TaskHandle handle, byte[] channelNativeData, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCISemiPeriodUnits(TaskHandle handle, byte[] nativeChannel, ref TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITCReached(TaskHandle handle, byte[] arg1, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIThreshVoltage(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITimestampInitialSeconds(TaskHandle handle, byte[] channel2, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITimestampUnits(TaskHandle handle, byte[] channel2, ref TimeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstDigFltrEnable(TaskHandle handle, byte[] nativeChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstDigSyncEnable(TaskHandle handle, byte[] nativeChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstEdge(TaskHandle handle, byte[] nativeChannel, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstTerm(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepFirstTermCfg(TaskHandle handle, byte[] nativeChannel, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondDigFltrEnable(TaskHandle handle, byte[] nativeChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondDigSyncEnable(TaskHandle handle, byte[] nativeChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondEdge(TaskHandle handle, byte[] nativeChannel, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondTerm(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepSecondTermCfg(TaskHandle handle, byte[] nativeChannel, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCITwoEdgeSepUnits(TaskHandle handle, byte[] nativeChannel, ref TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIUsbXferReqCount(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIUsbXferReqSize(TaskHandle handle, byte[] arg1, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel2, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityAngEncoderUnits(TaskHandle handle, byte[] channel2, ref AngularVelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityDiv(TaskHandle handle, byte[] nativeChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel2, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel2, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputTerm(TaskHandle handle, byte[] channel2, byte[] buffer, uint num);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderAInputTermCfg(TaskHandle handle, byte[] channel2, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputDigFltrEnable(TaskHandle handle, byte[] nativeChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, ref LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputTerm(TaskHandle handle, byte[] nativeChannel, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderBInputTermCfg(TaskHandle handle, byte[] nativeChannel, ref InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityEncoderDecodingType(TaskHandle handle, byte[] channel2, ref EncoderType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityLinEncoderDistPerPulse(TaskHandle handle, byte[] channel2, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityLinEncoderUnits(TaskHandle handle, byte[] channel2, ref VelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCIVelocityMeasTime(TaskHandle handle, byte[] nativeChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOAutoIncrCnt(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOConstrainedGenMode(TaskHandle handle, byte[] marshaledChannel, ref ConstrainedGenMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCount(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseActiveEdge(TaskHandle handle, byte[] marshaledChannel, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseDigFltrEnable(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseDigSyncEnable(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseRate(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOCtrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCODataXferMech(TaskHandle handle, byte[] marshaledChannel, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCODataXferReqCond(TaskHandle handle, byte[] marshaledChannel, ref OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOEnableInitialDelayOnRetrigger(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOMemMapEnable(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOOutputState(TaskHandle handle, byte[] marshaledChannel, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOOutputType(TaskHandle handle, byte[] arg1, ref COOutputType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPrescaler(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseDone(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseDutyCyc(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseFreq(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseFreqInitialDelay(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseFreqUnits(TaskHandle handle, byte[] arg1, ref FrequencyUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseHighTicks(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseHighTime(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseIdleState(TaskHandle handle, byte[] arg1, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseLowTicks(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseLowTime(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseTerm(TaskHandle handle, byte[] channelPtr, byte[] buffer, uint buffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseTicksInitialDelay(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseTimeInitialDelay(TaskHandle handle, byte[] arg1, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOPulseTimeUnits(TaskHandle handle, byte[] arg1, ref TimeUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCORdyForNewVal(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOUsbXferReqCount(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOUsbXferReqSize(TaskHandle handle, byte[] marshaledChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCOUseOnlyOnBrdMem(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCalAccConnectionCount(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCalDevTemp(byte[] deviceName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCalRecommendedAccConnectionCountLimit(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCalUserDefinedInfo(byte[] deviceName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCalUserDefinedInfoMaxSize(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetCarrierSerialNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChanDescr(TaskHandle handle, byte[] marshaledChannel, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChanIsGlobal(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChanSyncUnlockBehavior(TaskHandle handle, byte[] marshaledChannel, ref SyncUnlockBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChanType(TaskHandle handle, byte[] marshaledChannel, ref ChannelType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChangeDetectDIFallingEdgePhysicalChans(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChangeDetectDIRisingEdgePhysicalChans(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetChangeDetectDITristate(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIAcquireOn(TaskHandle handle, byte[] channelBytes, ref SampleClockActiveOrInactiveEdgeSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDataXferMech(TaskHandle handle, byte[] channelBytes, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDataXferReqCond(TaskHandle handle, byte[] channelBytes, ref InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigFltrEnable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigFltrEnableBusMode(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigFltrMinPulseWidth(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigFltrTimebaseRate(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigFltrTimebaseSrc(TaskHandle handle, byte[] channelBytes, byte[] buffer, uint arg3);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIDigSyncEnable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIInvertLines(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDILogicFamily(TaskHandle handle, byte[] channelBytes, ref LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIMemMapEnable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDINumLines(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDITristate(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIUsbXferReqCount(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDIUsbXferReqSize(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDODataXferMech(TaskHandle handle, byte[] channelBytes, ref DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDODataXferReqCond(TaskHandle handle, byte[] channelBytes, ref OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOGenerateOn(TaskHandle handle, byte[] channelBytes, ref SampleClockActiveOrInactiveEdgeSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOInvertLines(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOLineStatesDoneState(TaskHandle handle, byte[] channelBytes, ref DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOLineStatesPausedState(TaskHandle handle, byte[] channelBytes, ref DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOLineStatesStartState(TaskHandle handle, byte[] channelBytes, ref DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOLogicFamily(TaskHandle handle, byte[] channelBytes, ref LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOMemMapEnable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDONumLines(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOOutputDriveType(TaskHandle handle, byte[] channelBytes, ref DigitalDriveType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOOvercurrentAutoReenable(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOOvercurrentLimit(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOOvercurrentReenablePeriod(TaskHandle handle, byte[] channelBytes, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOTristate(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOUsbXferReqCount(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOUsbXferReqSize(TaskHandle handle, byte[] channelBytes, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDOUseOnlyOnBrdMem(TaskHandle handle, byte[] channelBytes, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionPrivilegeLevel(TaskHandle handle, ref DebugPrivilegeLevel data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionTargetDevices(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionTargetPhysChans(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionTargetPipeName(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionTargetProcessId(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDebugSessionTargetTaskName(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDefaultNumberOfSamplesToRead(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDelayFromSampClkDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDelayFromSampClkDelayEx(TaskHandle handle, byte[] convertedDeviceNames, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDelayFromSampClkDelayUnits(TaskHandle handle, ref DigitalWidthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDelayFromSampClkDelayUnitsEx(TaskHandle handle, byte[] convertedDeviceNames, ref DigitalWidthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIBridgeRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIChargeRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAICouplings(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAICurrentIntExcitDiscreteVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAICurrentRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIDigFltrLowpassCutoffFreqDiscreteVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIDigFltrLowpassCutoffFreqRangeVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIFreqRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIGains(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAILowpassCutoffFreqDiscreteVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAILowpassCutoffFreqRangeVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIMaxMultiChanRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIMaxSingleChanRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIMinRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAINumSampTimingEngines(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAINumSyncPulseSrcs(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIPhysicalChans(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIResistanceRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAISampModes(byte[] device, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAISimultaneousSamplingSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAISupportedMeasTypes(byte[] device, AIMeasurementType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAITrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIVoltageIntExcitDiscreteVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIVoltageIntExcitRangeVals(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAIVoltageRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOCurrentRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOGains(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOMaxRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOMinRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAONumSampTimingEngines(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAONumSyncPulseSrcs(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOPhysicalChans(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOSampClkSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOSampModes(byte[] device, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOSupportedOutputTypes(byte[] device, AOOutputChannelType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOTrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAOVoltageRngs(byte[] device, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAccessoryProductNums(byte[] device, uint[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAccessoryProductTypes(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAccessorySerialNums(byte[] device, uint[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevAnlgTrigSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevBusType(byte[] device, ref BusType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCIMaxSize(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCIMaxTimebase(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCIPhysicalChans(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCISampClkSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCISampModes(byte[] device, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCISupportedMeasTypes(byte[] device, CIMeasurementType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCITrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOMaxSize(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOMaxTimebase(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOPhysicalChans(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOSampClkSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOSampModes(byte[] device, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOSupportedOutputTypes(byte[] device, COOutputType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCOTrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevChassisModuleDevNames(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCompactDAQChassisDevName(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCompactDAQSlotNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCompactRIOChassisDevName(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevCompactRIOSlotNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDILines(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDIMaxRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDINumSampTimingEngines(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDIPorts(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDITrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDOLines(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDOMaxRate(byte[] device, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDONumSampTimingEngines(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDOPorts(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDOTrigUsage(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevDigTrigSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIDPinMemFamilyCodes(byte[] device, uint[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIDPinMemSerialNums(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIDPinMemSizes(byte[] device, uint[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIDPinPinNames(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIDPinPinStatuses(byte[] device, IDPinStatus[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevIsSimulated(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevMSeriesLegacyCompatibility(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevNumDMAChans(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevNumTimeTrigs(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevNumTimestampEngines(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevPCIBusNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevPCIDevNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevPXIChassisNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevPXISlotNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevProductCategory(byte[] device, ref ProductCategory data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevProductNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevProductType(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevSerialNum(byte[] device, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTCPIPEthernetIP(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTCPIPHostname(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTCPIPWirelessIP(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTEDSHWTEDSSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTerminals(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDevTimeTrigSupported(byte[] device, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeAdvTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeAdvTrigEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeAdvTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeArmStartTrigSrc(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeRefTrigSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeStartTrigSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeWatchdogExpirTrigEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigEdgeWatchdogExpirTrigSrc(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigLvlPauseTrigWhen(TaskHandle handle, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternPauseTrigPattern(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternPauseTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternPauseTrigWhen(TaskHandle handle, ref DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternRefTrigPattern(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternRefTrigSrc(TaskHandle handle, byte[] buffer, uint _urBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternRefTrigWhen(TaskHandle handle, ref DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternStartTrigPattern(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternStartTrigSrc(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigPatternStartTrigWhen(TaskHandle handle, ref DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigitalLogicFamilyPowerUpState(byte[] deviceName, ref LogicFamily logicFamily);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigitalPowerUpStatesEx(byte[] channelNames, PowerUpStates[] stateArray, ref uint arraySizePtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDigitalPullUpPullDownStatesEx(byte[] channelNames, PullUpPullDownStates[] stateArray, ref uint arraySizePtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetDisconnectedCDAQSyncPorts(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetErrorString(int errorCode, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExported10MHzRefClkOutputTerm(TaskHandle handle, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExported20MHzTimebaseOutputTerm(TaskHandle handle, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAIConvClkOutputTerm(TaskHandle handle, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAIConvClkPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAIHoldCmpltEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAIHoldCmpltEventPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvCmpltEventDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvCmpltEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvCmpltEventPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvCmpltEventPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvTrigOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvTrigPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvTrigPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedAdvTrigPulseWidthUnits(TaskHandle handle, ref DigitalWidthUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedChangeDetectEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedChangeDetectEventPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedCtrOutEventOutputBehavior(TaskHandle handle, ref ExportActions2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedCtrOutEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedCtrOutEventPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedCtrOutEventToggleIdleState(TaskHandle handle, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedDataActiveEventLvlActiveLvl(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedDataActiveEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedDividedSampClkTimebaseOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventInterlockedAssertOnStart(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventInterlockedAssertedLvl(TaskHandle handle, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventInterlockedDeassertDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventOutputBehavior(TaskHandle handle, ref ExportActions5 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedHshkEventPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedPauseTrigLvlActiveLvl(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedPauseTrigOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForStartEventLvlActiveLvl(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForStartEventOutputTerm(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForXferEventDeassertCond(TaskHandle handle, ref DeassertCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForXferEventDeassertCondCustomThreshold(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForXferEventLvlActiveLvl(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRdyForXferEventOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRefTrigOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedRefTrigPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSampClkDelayOffset(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSampClkOutputBehavior(TaskHandle handle, ref ExportActions3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSampClkOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSampClkPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSampClkTimebaseOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedStartTrigOutputTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedStartTrigPulsePolarity(TaskHandle handle, ref Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedSyncPulseEventOutputTerm(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExportedWatchdogExpiredEventOutputTerm(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExtCalLastDateAndTime(byte[] deviceName, ref uint year, ref uint month, ref uint day, ref uint hour, ref uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExtCalLastDateAndTimeEx(byte[] deviceName, out CVIAbsoluteTime timestampTemp);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExtCalLastTemp(byte[] deviceName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExtCalRecommendedInterval(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetExtendedErrorInfo(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFieldDAQBankDevNames(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFieldDAQDevName(byte[] device, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampClkOffset(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampClkTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampClkWhen(TaskHandle handle, out CVIAbsoluteTime native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampTimestampEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampTimestampTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetFirstSampTimestampVal(TaskHandle handle, out CVIAbsoluteTime native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetHshkDelayAfterXfer(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetHshkSampleInputDataWhen(TaskHandle handle, ref SampleInputDataWhen data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetHshkStartCond(TaskHandle handle, ref HandshakeStartCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetHshkTrigType(TaskHandle handle, ref TriggerType9 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetImplicitUnderflowBehavior(TaskHandle handle, ref UnderflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetInterlockedHshkTrigAssertedLvl(TaskHandle handle, ref Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetInterlockedHshkTrigSrc(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetInternalTaskState(TaskHandle handle, ref InternalTaskState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingFilePath(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingFilePreallocationSize(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingFileWriteSize(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingMode(TaskHandle handle, ref LoggingMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingPause(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingSampsPerFile(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingTDMSGroupName(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetLoggingTDMSOperation(TaskHandle handle, ref LoggingOperation data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetMSeriesLegacyCompatibility(TaskHandle handle, byte[] channel_ansi, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetMasterTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetMasterTimebaseSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetNthTaskChannel(TaskHandle handle, uint index, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetNthTaskDevice(TaskHandle handle, uint index, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetNthTaskReadChannel(TaskHandle handle, uint index, byte[] buffer, uint bufferSizeInBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetOnDemandSimultaneousAOEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPauseTrigTerm(TaskHandle handle, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPauseTrigType(TaskHandle handle, ref TriggerType6 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedChanAllowInteractiveDeletion(byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedChanAllowInteractiveEditing(byte[] channel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedChanAuthor(byte[] channel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedScaleAllowInteractiveDeletion(byte[] arg0, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedScaleAllowInteractiveEditing(byte[] arg0, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedScaleAuthor(byte[] scaleName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedTaskAllowInteractiveDeletion(byte[] taskName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedTaskAllowInteractiveEditing(byte[] taskName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPersistedTaskAuthor(byte[] taskName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAIInputSrcs(byte[] physicalChannel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAIPowerControlEnable(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAIPowerControlType(byte[] physicalChannel, ref SensorPowerType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAIPowerControlVoltage(byte[] physicalChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAISensorPowerOpenChan(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAISensorPowerOvercurrent(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAISensorPowerTypes(byte[] physicalChannel, SensorPowerType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAISensorPowerVoltageRangeVals(byte[] physicalChannel, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAISupportedMeasTypes(byte[] physicalChannel, AIMeasurementType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAITermCfgs(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOManualControlAmplitude(byte[] physicalChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOManualControlEnable(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOManualControlFreq(byte[] physicalChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOManualControlShortDetected(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOSupportedOutputTypes(byte[] physicalChannel, AOOutputChannelType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOSupportedPowerUpOutputTypes(byte[] physicalChannel, AOPowerUpOutputBehavior[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanAOTermCfgs(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanCISupportedMeasTypes(byte[] physicalChannel, CIMeasurementType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanCOSupportedOutputTypes(byte[] physicalChannel, COOutputType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDIChangeDetectSupported(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDIPortWidth(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDISampClkSupported(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDISampModes(byte[] physicalChannel, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDOPortWidth(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDOSampClkSupported(byte[] physicalChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDOSampModes(byte[] physicalChannel, AcquisitionType[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanDigPortLogicFamily(byte[] physicalChannel, ref LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanName(TaskHandle handle, byte[] marshaledChannel, byte[] buffer, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSBitStream(byte[] physicalChannel, byte[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSMfgID(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSModelNum(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSSerialNum(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSTemplateIDs(byte[] physicalChannel, uint[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSVersionLetter(byte[] physicalChannel, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPhysicalChanTEDSVersionNum(byte[] physicalChannel, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPossibleSCExpressCalAccConnections(byte[] deviceName, byte[] channelNames, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrCurrentDevScalingCoeff(TaskHandle handle, byte[] marshaledChannel, double[] data, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrCurrentSetpoint(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrIdleOutputBehavior(TaskHandle handle, byte[] marshaledChannel, ref PowerIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrOutputEnable(TaskHandle handle, byte[] marshaledChannel, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrOutputState(TaskHandle handle, byte[] marshaledChannel, ref PowerOutputState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrRemoteSense(TaskHandle handle, byte[] marshaledChannel, ref Sense data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrVoltageDevScalingCoeff(TaskHandle handle, byte[] marshaledChannel, double[] data, uint size);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetPwrVoltageSetpoint(TaskHandle handle, byte[] marshaledChannel, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRawDataWidthInBits(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadAccessoryInsertionOrRemovalDetected(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadAutoStart(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadAvailSampPerChan(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadChangeDetectHasOverflowed(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadChannelsToRead(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadCommonModeRangeErrorChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadCommonModeRangeErrorChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadCurrReadPos(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadDevsWithInsertedOrRemovedAccessories(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadDigitalLinesBytesPerChan(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadExcitFaultChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadExcitFaultChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadInputLimitsFaultChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadInputLimitsFaultChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadNumChans(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOffset(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenChansDetails(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenCurrentLoopChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenCurrentLoopChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenThrmcplChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOpenThrmcplChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOverWrite(TaskHandle handle, ref OverwriteMode1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOvercurrentChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOvercurrentChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOverloadedChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOverloadedChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOvertemperatureChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadOvertemperatureChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadPLLUnlockedChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadPLLUnlockedChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadPowerSupplyFaultChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadPowerSupplyFaultChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadRawDataWidth(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadReadAllAvailSamp(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadRelativeTo(TaskHandle handle, ref ReadRelativeTo data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadSleepTime(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadSyncUnlockedChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadSyncUnlockedChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadTotalSampPerChanAcquired(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReadWaitMode(TaskHandle handle, ref WaitMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRealTimeConvLateErrorsToWarnings(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRealTimeNumOfWarmupIters(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRealTimeReportMissedSamp(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRealTimeWaitForNextSampClkWaitMode(TaskHandle handle, ref WaitMode3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRealTimeWriteRecoveryMode(TaskHandle handle, ref WaitMode4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefClkRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefClkSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigAutoTrigEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigAutoTriggered(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigMaxNumTrigsToDetect(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigPretrigSamples(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigRetriggerWin(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigRetriggerable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigTerm(TaskHandle handle, byte[] buffer, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigTimestampEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigTimestampTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigTimestampVal(TaskHandle handle, out CVIAbsoluteTime _cviTimestampData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigTrigWin(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRefTrigType(TaskHandle handle, ref TriggerType8 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRemoteSenseErrorChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRemoteSenseErrorChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReverseVoltageErrorChans(TaskHandle handle, byte[] buffer, uint length);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetReverseVoltageErrorChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetRuntimeState(TaskHandle handle, ref RuntimeState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkActiveEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkDigFltrEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkDigFltrMinPulseWidth(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkDigFltrTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkDigFltrTimebaseSrc(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkDigSyncEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkMaxRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkOverrunBehavior(TaskHandle handle, ref OverflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkSrc(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTerm(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseActiveEdge(TaskHandle handle, ref Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseDiv(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseMasterTimebaseDiv(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseRate(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseSrc(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkTimebaseTerm(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkUnderflowBehavior(TaskHandle handle, ref UnderflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampClkWriteWfmUseInitialWfmDT(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampQuantSampMode(TaskHandle handle, ref AcquisitionType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampQuantSampPerChan(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampTimingEngine(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSampTimingType(TaskHandle handle, ref SampleTimingType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleDescr(byte[] scaleName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleLinSlope(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleLinYIntercept(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleMapPreScaledMax(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleMapPreScaledMin(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleMapScaledMax(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleMapScaledMin(byte[] scaleName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScalePolyForwardCoeff(byte[] scaleName, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScalePolyReverseCoeff(byte[] scaleName, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScalePreScaledUnits(byte[] scaleName, ref UnitsPreScaled data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleScaledUnits(byte[] scaleName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleTablePreScaledVals(byte[] scaleName, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleTableScaledVals(byte[] scaleName, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetScaleType(byte[] scaleName, ref ScaleType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSelfCalLastDateAndTime(byte[] deviceName, ref uint year, ref uint month, ref uint day, ref uint hour, ref uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSelfCalLastDateAndTimeEx(byte[] deviceName, out CVIAbsoluteTime timestampTemp);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSelfCalLastTemp(byte[] deviceName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSelfCalSupported(byte[] deviceName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigDelayUnits(TaskHandle handle, ref DigitalWidthUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigMaxNumTrigsToDetect(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigRetriggerWin(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigRetriggerable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTerm(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTimestampEnable(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTimestampTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTimestampVal(TaskHandle handle, out CVIAbsoluteTime data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTrigWhen(TaskHandle handle, out CVIAbsoluteTime data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigTrigWin(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetStartTrigType(TaskHandle handle, ref TriggerType10 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanAnlgBusSharingEnable(byte[] switchChannelName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanAttribute(byte[] switchChannelName, int attribute, object @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanBandwidth(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanImpedance(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxACCarryCurrent(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxACCarryPwr(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxACSwitchCurrent(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxACSwitchPwr(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxACVoltage(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxDCCarryCurrent(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxDCCarryPwr(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxDCSwitchCurrent(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxDCSwitchPwr(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanMaxDCVoltage(byte[] switchChannelName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanUsage(byte[] switchChannelName, ref SwitchUsageTypes data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchChanWireMode(byte[] switchChannelName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevAutoConnAnlgBus(byte[] deviceName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevNumColumns(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevNumRelays(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevNumRows(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevNumSwitchChans(byte[] deviceName, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevPwrDownLatchRelaysAfterSettling(byte[] deviceName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevRelayList(byte[] deviceName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevSettled(byte[] deviceName, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevSettlingTime(byte[] deviceName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevSwitchChanList(byte[] deviceName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevTemperature(byte[] deviceName, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchDevTopology(byte[] deviceName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchScanAttribute(TaskHandle handle, int attribute, object value_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchScanBreakMode(TaskHandle handle, ref BreakMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchScanRepeatMode(TaskHandle handle, ref SwitchScanRepeatMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSwitchScanWaitingForAdv(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncClkInterval(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseMinDelayToStart(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseResetDelay(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseResetTime(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseSrc(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseSyncTime(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseTerm(TaskHandle handle, byte[] buffer, uint unsafeBufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseTimeTimescale(TaskHandle handle, ref Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseTimeWhen(TaskHandle handle, out CVIAbsoluteTime native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSyncPulseType(TaskHandle handle, ref SyncPulseType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysDevNames(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysGlobalChans(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysNIDAQMajorVersion(ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysNIDAQMinorVersion(ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysNIDAQUpdateVersion(ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysScales(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetSysTasks(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskChannels(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskComplete(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskDevices(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskName(TaskHandle handle, byte[] buffer, uint maxBuffSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskNumChans(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTaskNumDevices(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetTriggerSyncType(TaskHandle handle, ref SyncType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogAOExpirState(TaskHandle handle, byte[] strLines, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogAOOutputType(TaskHandle handle, byte[] strLines, ref WatchdogAOExpirState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogCOExpirState(TaskHandle handle, byte[] strLines, ref WatchdogCOExpirState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogDOExpirState(TaskHandle handle, byte[] strLines, ref DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogExpirTrigTrigOnNetworkConnLoss(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogExpirTrigType(TaskHandle handle, ref TriggerType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogHasExpired(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWatchdogTimeout(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteAccessoryInsertionOrRemovalDetected(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteCurrWritePos(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteDevsWithInsertedOrRemovedAccessories(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteDigitalLinesBytesPerChan(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteExternalOvervoltageChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteExternalOvervoltageChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteNumChans(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOffset(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOpenCurrentLoopChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOpenCurrentLoopChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOvercurrentChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOvercurrentChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOverloadedChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOverloadedChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOvertemperatureChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteOvertemperatureChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWritePowerSupplyFaultChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWritePowerSupplyFaultChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteRawDataWidth(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteRegenMode(TaskHandle handle, ref RegenerationMode1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteRelativeTo(TaskHandle handle, ref WriteRelativeTo data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteSleepTime(TaskHandle handle, ref double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteSpaceAvail(TaskHandle handle, ref uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteSyncUnlockedChans(TaskHandle handle, byte[] buffer, uint actualSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteSyncUnlockedChansExist(TaskHandle handle, ref int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteTotalSampPerChanGenerated(TaskHandle handle, ref ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxGetWriteWaitMode(TaskHandle handle, ref WaitMode2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInitExtCal(byte[] deviceNameAsBytes, byte[] passwordAsBytes, ref uint handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalCommitDebugSession(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalCreateTaskFromString(byte[] strNewTaskName, TaskStringFormat fileFormat, byte[] strTaskString, ref TaskHandle taskHandle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalDisableChannel(TaskHandle handle, byte[] channelNames_ansi);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetAttributeName(int attributeID, ADE ade, Language language, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesDataFormat(TaskHandle handle, ChannelType channelType, ref ScaledDataFormat dataFormat, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesDigitalLines(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, byte[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesF64(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, double[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesI16(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, short[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesI32(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, int[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesU16(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, ushort[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesU32(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, uint[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetCachedSamplesU8(TaskHandle handle, ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, byte[] readArray, uint readArraySize, ref int numSamplesTransferred, ref ulong sequenceNumber);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDefaultF64(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref double defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDefaultI32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref int defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDefaultString(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint defaultValueSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDefaultU32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref uint defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDefaultU64(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref ulong defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDesiredF64(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref double desiredValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDesiredI32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref int desiredValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeDesiredU32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, ref uint desiredValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeRangeF64(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeRangeI32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeRangeString(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeRangeU32(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetChanAttributeRangeU64(TaskHandle handle, byte[] activeChannels_ansi, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetDebugTargets(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetFilteredAttributeIDs(byte[] deviceMAXDisplayNames, FilterOption option, int[] buffer, uint arraySize, ref int filteringEnabled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetFilteredIOControlNames(IOClass ioClass, DisplayFilter displayFilter, byte[] deviceName, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetLastCreatedChan(byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetLastErrorDescription(ADE ade, Language language, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetLastErrorFormattedText(ADE ade, Language language, ErrorFormatFlags formatFlags, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetLocalizedErrorString(Language language, int errorCode, byte[] buffer, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDefaultF64(TaskHandle handle, int attributeID, ref double defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDefaultI32(TaskHandle handle, int attributeID, ref int defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDefaultString(TaskHandle handle, int attributeID, byte[] buffer, uint defaultValueSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDefaultU32(TaskHandle handle, int attributeID, ref uint defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDefaultU64(TaskHandle handle, int attributeID, ref ulong defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDesiredF64(TaskHandle handle, int attributeID, ref double desiredValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeDesiredU32(TaskHandle handle, int attributeID, ref uint desiredValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeRangeF64(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeRangeI32(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeRangeString(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeRangeU32(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTimingAttributeRangeU64(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeDefaultF64(TaskHandle handle, int attributeID, ref double defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeDefaultI32(TaskHandle handle, int attributeID, ref int defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeDefaultString(TaskHandle handle, int attributeID, byte[] buffer, uint defaultValueSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeDefaultU32(TaskHandle handle, int attributeID, ref uint defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeDefaultU64(TaskHandle handle, int attributeID, ref ulong defaultValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeRangeF64(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeRangeI32(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeRangeString(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeRangeU32(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalGetTrigAttributeRangeU64(TaskHandle handle, int attributeID, byte[] buffer, uint rangeSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadAnalogWaveform(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] t0, long[] dt, uint arraySizeInSamples, double[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadAnalogWaveform(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] readTimeStamps, long[] deltaTimes, uint timingLen, double[] readArray, uint augmentedReadArrayLen, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadAnalogWaveformEx(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] t0, long[] dt, uint arraySizeInSamples, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadAnalogWaveformEx(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] timingT, long[] timingDt, uint timingArraySize, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[] readArray, uint readArraySize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadAnalogWaveformPerChan(TaskHandle handle, int numSampsPerChan, double timeout, long[] timingT, long[] timingDt, uint timingArraySize, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, IntPtr[] readArrayPtrs, uint readArrayPtrsSize, uint arraySizeInSampsPerChan, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadDigitalWaveform(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] t0, long[] dt, uint arraySizeInSamples, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, global::NationalInstruments.DigitalState[,] readArray, uint bufferSize, ref int sampsPerChanRead, ref int numBytesPerSamp, uint[] bytesPerChanArray, uint bytesPerChanArraySizeInSamps, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadDigitalWaveform(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] t0, long[] dt, uint arraySizeInSamples, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, global::NationalInstruments.DigitalState[,,] readArray, uint bufferSize, ref int sampsPerChanRead, ref int numBytesPerSamp, uint[] bytesPerChanArray, uint bytesPerChanArraySizeInSamps, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalReadDigitalWaveform(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, long[] timingT, long[] timingDt, uint timingArraySize, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, byte[] readArray, uint readArraySize, ref int sampsPerChanRead, ref int numBytesPerSamp, uint[] bytesPerChanArray, uint bytesPerChanArraySize, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalSaveTaskToString(TaskHandle handle, byte[] strSaveAs, TaskStringFormat fileFormat, byte[] buffer, uint bufferSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalWriteAnalogWaveformPerChan(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, IntPtr[] writeArrayPtrs, uint writeArrayPtrsSize, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalWriteDigitalWaveform(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, global::NationalInstruments.DigitalState[,] writeArray, uint[] bytesPerChanArray, uint bytesPerChanArraySizeInSamps, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalWriteDigitalWaveform(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, global::NationalInstruments.DigitalState[,,] writeArray, uint[] bytesPerChanArray, uint bytesPerChanArraySizeInSamps, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxInternalWriteDigitalWaveform(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, uint[] bytesPerChanArray, uint bytesPerChanArraySize, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxIsTaskDone(TaskHandle handle, ref int isTaskDone);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxLoadTask(byte[] dataUtf8, ref TaskHandle taskHandle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxMSeriesCalAdjust(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformBridgeOffsetNullingCal(TaskHandle handle, byte[] channel_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformBridgeOffsetNullingCalEx(TaskHandle handle, byte[] channel_native, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformBridgeShuntCal(TaskHandle handle, byte[] channel_native, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformBridgeShuntCalEx(TaskHandle handle, byte[] byteArray0, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformStrainShuntCal(TaskHandle handle, byte[] channel_native, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformStrainShuntCalEx(TaskHandle handle, byte[] channel_native, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxPerformThrmcplLeadOffsetNullingCal(TaskHandle handle, byte[] channel_native, int skipUnsupportedChannels);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadAnalogF64(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadAnalogF64(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, uint length_readArray, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadAnalogScalarF64(TaskHandle handle, double timeout, ref double @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryI16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryI16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryI32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryI32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadBinaryU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterF64(TaskHandle handle, int numSampsPerChan, double timeout, double[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterF64Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterF64Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterScalarF64(TaskHandle handle, double timeout, ref double @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterScalarU32(TaskHandle handle, double timeout, ref uint @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterU32(TaskHandle handle, int numSampsPerChan, double timeout, uint[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterU32Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterU32Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterU32Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCounterU32Ex(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrFreq(TaskHandle handle, int numSampsPerChan, double timeout, FillMode interleaved, double[] freqInternal, double[] dutyCycleInternal, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrFreqScalar(TaskHandle handle, double timeout, ref double freq, ref double dutyCycle, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrTicks(TaskHandle handle, int numSampsPerChan, double timeout, FillMode interleaved, uint[] highTickInternal, uint[] lowTickInternal, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrTicksScalar(TaskHandle handle, double timeout, ref uint highTick, ref uint lowTick, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrTime(TaskHandle handle, int numSampsPerChan, double timeout, FillMode interleaved, double[] highTimeInternal, double[] lowTimeInternal, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadCtrTimeScalar(TaskHandle handle, double timeout, ref double highTime, ref double lowTime, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalLines(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[] readArray, uint bufferSize, ref int sampsPerChanRead, ref int numBytesPerSamp, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalLines(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[,] readArray, uint bufferSize, ref int sampsPerChanRead, ref int numBytesPerSamp, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalLines(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[,,] readArray, uint bufferSize, ref int sampsPerChanRead, ref int numBytesPerSamp, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalLines(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, uint arraySizeInBytes, ref int sampsPerChanRead, ref int numBytesPerSamp, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalScalarU32(TaskHandle handle, double timeout, ref uint @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU32(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU8(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, sbyte[] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU8(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, sbyte[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU8(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, byte[,] readArray, uint bufferSize, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadDigitalU8(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadIDPinMemory(byte[] deviceName, byte[] idPinName, byte[] data, uint dataSize, ref uint dataLengthRead, ref uint formatCode);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadPowerBinaryI16(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, short[] voltageInternal, short[] currentInternal, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadPowerF64(TaskHandle handle, int numSampsPerChan, double timeout, FillMode fillMode, double[] voltageInternal, double[] currentInternal, uint arraySizeInSamps, ref int sampsPerChanRead, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadPowerScalarF64(TaskHandle handle, double timeout, ref double voltage, ref double current, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReadRaw(TaskHandle handle, int numSampsPerChan, double timeout, byte[] readArray, uint arraySizeInBytes, ref int sampsRead, ref int numBytesPerSamp, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxRegisterDoneEvent(TaskHandle handle, uint options, DAQmxDoneEventCallbackPtr callbackFunction, IntPtr callbackData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxRegisterEveryNSamplesEvent(TaskHandle handle, EveryNSamplesEventType everyNsamplesEventType, uint nSamples, uint options, DAQmxEveryNSamplesEventCallbackPtr callbackFunction, IntPtr callbackData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxRegisterSignalEvent(TaskHandle handle, Signal2 signalID, uint options, DAQmxSignalEventCallbackPtr callbackFunction, IntPtr callbackData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxRemoveCDAQSyncConnection(byte[] portList);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxReserveNetworkDevice(byte[] deviceName, int overrideReservation);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIACExcitFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIACExcitSyncEnable(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIACExcitWireMode(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIADCCustomTimingMode(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIADCTimingMode(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccel4WireDCVoltageSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccel4WireDCVoltageSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccelChargeSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccelChargeSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccelSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccelSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAccelUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAcceldBRef(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAtten(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAutoZeroMode(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIAveragingWinSize(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeBalanceCoarsePot(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeBalanceFinePot(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeCfg(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeElectricalUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeInitialRatio(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeInitialVoltage(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeNomResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgePhysicalUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgePolyForwardCoeff(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgePolyReverseCoeff(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeScaleType(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalEnable(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalGainAdjust(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalSelect(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalShuntCalAActualResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalShuntCalAResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalShuntCalASrc(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalShuntCalBActualResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeShuntCalShuntCalBResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTableElectricalVals(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTablePhysicalVals(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTwoPointLinFirstElectricalVal(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTwoPointLinFirstPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTwoPointLinSecondElectricalVal(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeTwoPointLinSecondPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIBridgeUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICalculatedPowerCurrentMax(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICalculatedPowerCurrentMin(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICalculatedPowerVoltageMax(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICalculatedPowerVoltageMin(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalApplyCalIfExp(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalDesc(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalEnableCal(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalOperatorName(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalPolyForwardCoeff(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalPolyReverseCoeff(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalScaleType(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalTablePreScaledVals(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalTableScaledVals(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalVerifAcqVals(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChanCalVerifRefVals(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChargeUnits(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIChopEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvActiveEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvActiveEdgeEx(TaskHandle handle, byte[] deviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrEnableEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrMinPulseWidthEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrTimebaseRateEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigFltrTimebaseSrcEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvDigSyncEnableEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvRateEx(TaskHandle handle, byte[] deviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvSrcEx(TaskHandle handle, byte[] deviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvTimebaseDiv(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvTimebaseDivEx(TaskHandle handle, byte[] deviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIConvTimebaseSrcEx(TaskHandle handle, byte[] deviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICoupling(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICurrentACRMSUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICurrentShuntLoc(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICurrentShuntResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICurrentUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAICustomScaleName(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDCOffset(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDataXferCustomThreshold(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDataXferMaxRate(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDataXferMech(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDataXferReqCond(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrBandpassCenterFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrBandpassWidth(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrCoeff(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrEnable(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrHighpassCutoffFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrLowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrNotchCenterFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrNotchWidth(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrOrder(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrResponse(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDigFltrType(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIDitherEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIEddyCurrentProxProbeSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIEddyCurrentProxProbeSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIEddyCurrentProxProbeUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIEnhancedAliasRejectionEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitActualVal(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitDCorAC(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitIdleOutputBehavior(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitSense(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitSrc(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitUseForScaling(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitUseMultiplexed(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitVal(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIExcitVoltageOrCurrent(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterDelayAdjustment(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterDelayUnits(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterEnable(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterOrder(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFilterResponse(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIForceIEPESensorSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIForceIEPESensorSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIForceReadFromChan(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIForceUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFreqHyst(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFreqThreshVoltage(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIFreqUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIGain(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIImpedance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIInputLimitsFaultDetectEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIInputLimitsFaultDetectLowerLimit(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIInputLimitsFaultDetectUpperLimit(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIInputSrc(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILVDTSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILVDTSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILVDTUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILeadWireResistance(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILossyLSBRemovalCompressedSampSize(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassEnable(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassSwitchCapClkSrc(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassSwitchCapExtClkDiv(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassSwitchCapExtClkFreq(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAILowpassSwitchCapOutClkDiv(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIMax(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIMemMapEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIMicrophoneSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIMin(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIOpenChanDetectEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIOpenThrmcplDetectEnable(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIOvercurrentDetectEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIPowerSupplyFaultDetectEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIPowerUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIPressureUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIProbeAtten(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRTDA(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRTDB(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRTDC(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRTDR0(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRTDType(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRVDTSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRVDTSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRVDTUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRawDataCompressionType(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRemoveFilterDelay(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIResistanceCfg(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIResistanceUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRngHigh(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRngLow(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRosetteStrainGageOrientation(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIRosetteStrainGageRosetteMeasType(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISampAndHoldEnable(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISensorPowerCfg(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISensorPowerType(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISensorPowerVoltage(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISoundPressureMaxSoundPressureLvl(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISoundPressureUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAISoundPressuredBRef(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIStrainGageCfg(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIStrainGageForceReadFromChan(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIStrainGageGageFactor(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIStrainGagePoissonRatio(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIStrainUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAITempUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAITermCfg(TaskHandle handle, byte[] nulTerminatedChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmcplCJCVal(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmcplLeadOffsetVoltage(TaskHandle handle, byte[] channelBuffer);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmcplScaleType(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmcplType(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmstrA(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmstrB(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmstrC(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIThrmstrR1(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAITorqueUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIUsbXferReqCount(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIUsbXferReqSize(TaskHandle handle, byte[] ptr2593);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVelocityIEPESensorSensitivity(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVelocityIEPESensorSensitivityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVelocityIEPESensordBRef(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVelocityUnits(TaskHandle handle, byte[] array);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVoltageACRMSUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVoltageUnits(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAIVoltagedBRef(TaskHandle handle, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOCommonModeOffset(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOCurrentUnits(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOCustomScaleName(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACOffsetExtSrc(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACOffsetSrc(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACOffsetVal(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRefAllowConnToGnd(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRefConnToGnd(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRefExtSrc(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRefSrc(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRefVal(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRngHigh(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODACRngLow(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODataXferMech(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAODataXferReqCond(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOEnhancedImageRejectionEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFilterDelay(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFilterDelayAdjustment(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFilterDelayUnits(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenAmplitude(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenFMDeviation(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenFreq(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenModulationType(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenOffset(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenSquareDutyCycle(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenStartPhase(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOFuncGenType(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOGain(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOIdleOutputBehavior(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOLoadImpedance(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOMax(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOMemMapEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOMin(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOOutputImpedance(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOPowerAmpChannelEnable(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOReglitchEnable(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOResolutionUnits(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOTermCfg(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOUsbXferReqCount(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOUsbXferReqSize(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOUseOnlyOnBrdMem(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOVoltageCurrentLimit(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAOVoltageUnits(TaskHandle handle, byte[] channel_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAdvTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigHyst(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigSlope(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeRefTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigHyst(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigSlope(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgEdgeStartTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigHyst(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgLvlPauseTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeRefTrigCouplings(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeRefTrigHysts(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeRefTrigLvls(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeRefTrigSlopes(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeRefTrigSrcs(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeStartTrigCouplings(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeStartTrigHysts(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeStartTrigLvls(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeStartTrigSlopes(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgMultiEdgeStartTrigSrcs(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigBtm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigTop(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinPauseTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigBtm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigTop(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinRefTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigBtm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigCoupling(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigTop(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetAnlgWinStartTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetArmStartTrigTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetArmStartTrigTimestampEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetArmStartTrigTimestampTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetArmStartTrigTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetArmStartTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetBufInputBufSize(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetBufOutputBufSize(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetBufOutputOnbrdBufSize(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetBufferAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIAngEncoderInitialAngle(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIAngEncoderUnits(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesActiveEdge(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirHyst(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirTermCfg(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountDirThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetActiveEdge(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetHyst(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetResetCount(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetTerm(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetTermCfg(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesCountResetThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDigFltrEnable(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDigFltrMinPulseWidth(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDigFltrTimebaseSrc(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDir(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesDirTerm(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateEnable(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateHyst(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateTerm(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateTermCfg(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesGateWhen(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesHyst(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesInitialCnt(TaskHandle handle, byte[] channelUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesLogicLvlBehavior(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesTerm(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesTermCfg(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICountEdgesThreshVoltage(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseActiveEdge(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseDigFltrEnable(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseDigSyncEnable(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseRate(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICtrTimebaseSrc(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCICustomScaleName(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDataXferMech(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDataXferReqCond(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDupCountPrevent(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleDigFltrEnable(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleStartingEdge(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleTerm(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIDutyCycleTermCfg(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputDigSyncEnable(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputTerm(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderAInputTermCfg(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputDigSyncEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputTerm(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderBInputTermCfg(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderDecodingType(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZIndexEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZIndexPhase(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZIndexVal(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputDigFltrEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputDigSyncEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputLogicLvlBehavior(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputTerm(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIEncoderZInputTermCfg(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFilterDelayUnits(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFilterEnable(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFilterFreq(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFilterOrder(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFilterResponse(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDigFltrEnable(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDigSyncEnable(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqDiv(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqEnableAveraging(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqHyst(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqLogicLvlBehavior(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqMeasMeth(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqMeasTime(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqStartingEdge(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqTerm(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqTermCfg(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqThreshVoltage(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIFreqUnits(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIGPSSyncMethod(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIGPSSyncSrc(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCILinEncoderDistPerPulse(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCILinEncoderInitialPos(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCILinEncoderUnits(TaskHandle handle, byte[] channel_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIMax(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIMaxMeasPeriod(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIMemMapEnable(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIMin(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDigFltrEnable(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDigSyncEnable(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodDiv(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodEnableAveraging(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodHyst(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodLogicLvlBehavior(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodMeasMeth(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodMeasTime(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodStartingEdge(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodTerm(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodTermCfg(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodThreshVoltage(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPeriodUnits(TaskHandle handle, byte[] channel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPrescaler(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqDigFltrEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqDigSyncEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqStartEdge(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqTerm(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqTermCfg(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseFreqUnits(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksDigFltrEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksDigFltrTimebaseRate(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksDigFltrTimebaseSrc(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksDigSyncEnable(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksStartEdge(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksTerm(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTicksTermCfg(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeDigFltrEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeDigSyncEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeStartEdge(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeTerm(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeTermCfg(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseTimeUnits(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthDigFltrEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthDigFltrTimebaseRate(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthDigSyncEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthLogicLvlBehavior(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthStartingEdge(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthTerm(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthTermCfg(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIPulseWidthUnits(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISampClkOverrunBehavior(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISampClkOverrunSentinelVal(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodDigFltrEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodDigSyncEnable(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodStartingEdge(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodTerm(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodTermCfg(TaskHandle handle, byte[] channelNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCISemiPeriodUnits(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIThreshVoltage(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITimestampInitialSeconds(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITimestampUnits(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstDigFltrEnable(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstDigSyncEnable(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstEdge(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstTerm(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepFirstTermCfg(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondDigFltrEnable(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondDigSyncEnable(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondEdge(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondTerm(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepSecondTermCfg(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCITwoEdgeSepUnits(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIUsbXferReqCount(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIUsbXferReqSize(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityAngEncoderUnits(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityDiv(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputTerm(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderAInputTermCfg(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputDigFltrEnable(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputTerm(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderBInputTermCfg(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityEncoderDecodingType(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityLinEncoderDistPerPulse(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityLinEncoderUnits(TaskHandle handle, byte[] channel2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCIVelocityMeasTime(TaskHandle handle, byte[] nativeChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOAutoIncrCnt(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOConstrainedGenMode(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseActiveEdge(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseDigFltrEnable(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseDigSyncEnable(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseRate(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOCtrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCODataXferMech(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCODataXferReqCond(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOEnableInitialDelayOnRetrigger(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOMemMapEnable(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPrescaler(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseDutyCyc(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseFreq(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseFreqInitialDelay(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseFreqUnits(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseHighTicks(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseHighTime(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseIdleState(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseLowTicks(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseLowTime(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseTicksInitialDelay(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseTimeInitialDelay(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOPulseTimeUnits(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOUsbXferReqCount(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOUsbXferReqSize(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetCOUseOnlyOnBrdMem(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChanAttribute(TaskHandle handle, byte[] channel_native, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChanDescr(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChanSyncUnlockBehavior(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChangeDetectDIFallingEdgePhysicalChans(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChangeDetectDIRisingEdgePhysicalChans(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetChangeDetectDITristate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIAcquireOn(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDataXferMech(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDataXferReqCond(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigFltrEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigFltrEnableBusMode(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigFltrMinPulseWidth(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigFltrTimebaseRate(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigFltrTimebaseSrc(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIDigSyncEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIInvertLines(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDILogicFamily(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIMemMapEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDITristate(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIUsbXferReqCount(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDIUsbXferReqSize(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDODataXferMech(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDODataXferReqCond(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOGenerateOn(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOInvertLines(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOLineStatesDoneState(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOLineStatesPausedState(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOLineStatesStartState(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOLogicFamily(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOMemMapEnable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOOutputDriveType(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOOvercurrentAutoReenable(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOOvercurrentLimit(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOOvercurrentReenablePeriod(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOTristate(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOUsbXferReqCount(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOUsbXferReqSize(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDOUseOnlyOnBrdMem(TaskHandle handle, byte[] channelBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionPrivilegeLevel(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionTargetDevices(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionTargetPhysChans(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionTargetPipeName(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionTargetProcessId(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDebugSessionTargetTaskName(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDelayFromSampClkDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDelayFromSampClkDelayEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDelayFromSampClkDelayUnits(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDelayFromSampClkDelayUnitsEx(TaskHandle handle, byte[] convertedDeviceNames);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDevice(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeAdvTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeAdvTrigEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeAdvTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeArmStartTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeRefTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeStartTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeWatchdogExpirTrigEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigEdgeWatchdogExpirTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigLvlPauseTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternPauseTrigPattern(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternPauseTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternPauseTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternRefTrigPattern(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternRefTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternRefTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternStartTrigPattern(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternStartTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetDigPatternStartTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExported10MHzRefClkOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExported20MHzTimebaseOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAIConvClkOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAIHoldCmpltEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAIHoldCmpltEventPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvCmpltEventDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvCmpltEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvCmpltEventPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvCmpltEventPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvTrigOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvTrigPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedAdvTrigPulseWidthUnits(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedChangeDetectEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedChangeDetectEventPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedCtrOutEventOutputBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedCtrOutEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedCtrOutEventPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedCtrOutEventToggleIdleState(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedDataActiveEventLvlActiveLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedDataActiveEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedDividedSampClkTimebaseOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventInterlockedAssertOnStart(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventInterlockedAssertedLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventInterlockedDeassertDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventOutputBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedHshkEventPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedPauseTrigLvlActiveLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedPauseTrigOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForStartEventLvlActiveLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForStartEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForXferEventDeassertCond(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForXferEventDeassertCondCustomThreshold(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForXferEventLvlActiveLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRdyForXferEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRefTrigOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedRefTrigPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSampClkDelayOffset(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSampClkOutputBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSampClkOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSampClkPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSampClkTimebaseOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSignalAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedStartTrigOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedStartTrigPulsePolarity(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedSyncPulseEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetExportedWatchdogExpiredEventOutputTerm(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetFirstSampClkOffset(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetFirstSampClkTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetFirstSampClkWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetFirstSampTimestampEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetFirstSampTimestampTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetHshkDelayAfterXfer(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetHshkSampleInputDataWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetHshkStartCond(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetHshkTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetImplicitUnderflowBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetInterlockedHshkTrigAssertedLvl(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetInterlockedHshkTrigSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingFilePath(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingFilePreallocationSize(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingFileWriteSize(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingPause(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingSampsPerFile(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingTDMSGroupName(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetLoggingTDMSOperation(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetMSeriesLegacyCompatibility(TaskHandle handle, byte[] channel_ansi);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetMasterTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetMasterTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetOnDemandSimultaneousAOEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPauseTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPhysicalChanAIPowerControlEnable(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPhysicalChanAIPowerControlType(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPhysicalChanAIPowerControlVoltage(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPhysicalChanAOManualControlEnable(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPhysicalChanDigPortLogicFamily(byte[] physicalChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPwrCurrentSetpoint(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPwrIdleOutputBehavior(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPwrOutputEnable(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPwrRemoteSense(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetPwrVoltageSetpoint(TaskHandle handle, byte[] marshaledChannel);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadAutoStart(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadChannelsToRead(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadOffset(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadOverWrite(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadReadAllAvailSamp(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadRelativeTo(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadSleepTime(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetReadWaitMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeConvLateErrorsToWarnings(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeNumOfWarmupIters(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeReportMissedSamp(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeWaitForNextSampClkWaitMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRealTimeWriteRecoveryMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefClkRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefClkSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigAutoTrigEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigMaxNumTrigsToDetect(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigPretrigSamples(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigRetriggerWin(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigRetriggerable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigTimestampEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigTimestampTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigTrigWin(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetRefTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkActiveEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkDigFltrEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkDigFltrMinPulseWidth(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkDigFltrTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkDigFltrTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkDigSyncEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkOverrunBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkTimebaseActiveEdge(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkTimebaseDiv(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkTimebaseMasterTimebaseDiv(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkTimebaseRate(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkTimebaseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkUnderflowBehavior(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampClkWriteWfmUseInitialWfmDT(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampQuantSampMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampQuantSampPerChan(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampTimingEngine(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSampTimingType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigDelayUnits(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigMaxNumTrigsToDetect(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigRetriggerWin(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigRetriggerable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigTimestampEnable(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigTimestampTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigTrigWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigTrigWin(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetStartTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSwitchScanAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSwitchScanBreakMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSwitchScanRepeatMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncClkInterval(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseMinDelayToStart(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseResetDelay(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseSrc(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseTimeTimescale(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseTimeWhen(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetSyncPulseType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetTimingAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetTimingAttributeEx(TaskHandle handle, byte[] deviceNames_native, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetTrigAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetTriggerSyncType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogAOExpirState(TaskHandle handle, byte[] strLines);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogAOOutputType(TaskHandle handle, byte[] strLines);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogAttribute(TaskHandle handle, byte[] lines_native, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogCOExpirState(TaskHandle handle, byte[] strLines);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogDOExpirState(TaskHandle handle, byte[] strLines);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogExpirTrigTrigOnNetworkConnLoss(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogExpirTrigType(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWatchdogTimeout(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteAttribute(TaskHandle handle, int attribute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteOffset(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteRegenMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteRelativeTo(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteSleepTime(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxResetWriteWaitMode(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxRestoreLastExtCalConst(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSCBaseboardCalAdjust(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSSeriesCalAdjust(uint handle, double referenceVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSaveGlobalChan(TaskHandle handle, byte[] byteArray2, byte[] byteArray1, byte[] byteArray0, uint options);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSaveScale(byte[] scaleName, byte[] saveAs, byte[] author, uint options);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSaveTask(TaskHandle handle, byte[] byteArray1, byte[] byteArray0, uint options);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSelfCal(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSelfTestDevice(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSendSoftwareTrigger(TaskHandle handle, SoftwareTrigger triggerID);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIACExcitFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIACExcitSyncEnable(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIACExcitWireMode(TaskHandle handle, byte[] channelBuffer, ACExcitWireMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIADCCustomTimingMode(TaskHandle handle, byte[] ptr2593, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIADCTimingMode(TaskHandle handle, byte[] channelBuffer, ADCTimingMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccel4WireDCVoltageSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccel4WireDCVoltageSensitivityUnits(TaskHandle handle, byte[] array, AccelSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccelChargeSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccelChargeSensitivityUnits(TaskHandle handle, byte[] array, AccelChargeSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccelSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccelSensitivityUnits(TaskHandle handle, byte[] array, AccelSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAccelUnits(TaskHandle handle, byte[] array, AccelUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAcceldBRef(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAtten(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAutoZeroMode(TaskHandle handle, byte[] ptr2593, AutoZeroType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIAveragingWinSize(TaskHandle handle, byte[] channelBuffer, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeBalanceCoarsePot(TaskHandle handle, byte[] nulTerminatedChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeBalanceFinePot(TaskHandle handle, byte[] nulTerminatedChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeCfg(TaskHandle handle, byte[] nulTerminatedChannel, BridgeConfiguration1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeElectricalUnits(TaskHandle handle, byte[] array, BridgeElectricalUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeInitialRatio(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeInitialVoltage(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeNomResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgePhysicalUnits(TaskHandle handle, byte[] array, BridgePhysicalUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgePolyForwardCoeff(TaskHandle handle, byte[] nulTerminatedChannel, double[] data, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgePolyReverseCoeff(TaskHandle handle, byte[] nulTerminatedChannel, double[] data, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeScaleType(TaskHandle handle, byte[] array, ScaleType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalEnable(TaskHandle handle, byte[] nulTerminatedChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalGainAdjust(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalSelect(TaskHandle handle, byte[] nulTerminatedChannel, ShuntCalSelect data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalShuntCalAActualResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalShuntCalAResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalShuntCalASrc(TaskHandle handle, byte[] nulTerminatedChannel, BridgeShuntCalSource data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalShuntCalBActualResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeShuntCalShuntCalBResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTableElectricalVals(TaskHandle handle, byte[] nulTerminatedChannel, double[] data, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTablePhysicalVals(TaskHandle handle, byte[] nulTerminatedChannel, double[] data, uint arraySizeInSamps);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTwoPointLinFirstElectricalVal(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTwoPointLinFirstPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTwoPointLinSecondElectricalVal(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeTwoPointLinSecondPhysicalVal(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIBridgeUnits(TaskHandle handle, byte[] array, BridgeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICalculatedPowerCurrentMax(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICalculatedPowerCurrentMin(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICalculatedPowerVoltageMax(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICalculatedPowerVoltageMin(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalApplyCalIfExp(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalCalDate(TaskHandle handle, byte[] channelName_native, uint year, uint month, uint day, uint hour, uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalDesc(TaskHandle handle, byte[] ptr2593, byte[] ptr2594);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalEnableCal(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalExpDate(TaskHandle handle, byte[] channelName_native, uint year, uint month, uint day, uint hour, uint minute);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalOperatorName(TaskHandle handle, byte[] ptr2593, byte[] ptr2594);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalPolyForwardCoeff(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalPolyReverseCoeff(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalScaleType(TaskHandle handle, byte[] ptr2593, ScaleType3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalTablePreScaledVals(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalTableScaledVals(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalVerifAcqVals(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChanCalVerifRefVals(TaskHandle handle, byte[] ptr2593, double[] data, uint arraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChargeUnits(TaskHandle handle, byte[] nulTerminatedChannel, ChargeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIChopEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvActiveEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvActiveEdgeEx(TaskHandle handle, byte[] deviceNames, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrEnableEx(TaskHandle handle, byte[] convertedDeviceNames, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrMinPulseWidthEx(TaskHandle handle, byte[] convertedDeviceNames, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrTimebaseRateEx(TaskHandle handle, byte[] convertedDeviceNames, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrTimebaseSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigFltrTimebaseSrcEx(TaskHandle handle, byte[] convertedDeviceNames, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvDigSyncEnableEx(TaskHandle handle, byte[] convertedDeviceNames, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvRateEx(TaskHandle handle, byte[] deviceNames, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvSrcEx(TaskHandle handle, byte[] deviceNames, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvTimebaseDiv(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvTimebaseDivEx(TaskHandle handle, byte[] deviceNames, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvTimebaseSrc(TaskHandle handle, MIOAIConvertTbSrc data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIConvTimebaseSrcEx(TaskHandle handle, byte[] deviceNames, MIOAIConvertTbSrc data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICoupling(TaskHandle handle, byte[] nulTerminatedChannel, Coupling1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICurrentACRMSUnits(TaskHandle handle, byte[] byteArray0, CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICurrentShuntLoc(TaskHandle handle, byte[] nulTerminatedChannel, CurrentShuntResistorLocation1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICurrentShuntResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICurrentUnits(TaskHandle handle, byte[] byteArray0, CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAICustomScaleName(TaskHandle handle, byte[] byteArray1, byte[] byteArray0);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDCOffset(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDataXferCustomThreshold(TaskHandle handle, byte[] ptr2593, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDataXferMaxRate(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDataXferMech(TaskHandle handle, byte[] ptr2593, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDataXferReqCond(TaskHandle handle, byte[] ptr2593, InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrBandpassCenterFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrBandpassWidth(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrCoeff(TaskHandle handle, byte[] channelBuffer, double[] data, uint dataLength);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrEnable(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrHighpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrLowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrNotchCenterFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrNotchWidth(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrOrder(TaskHandle handle, byte[] channelBuffer, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrResponse(TaskHandle handle, byte[] channelBuffer, FilterResponse data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDigFltrType(TaskHandle handle, byte[] channelBuffer, FilterType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIDitherEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIEddyCurrentProxProbeSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIEddyCurrentProxProbeSensitivityUnits(TaskHandle handle, byte[] array, EddyCurrentProxProbeSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIEddyCurrentProxProbeUnits(TaskHandle handle, byte[] array, LengthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIEnhancedAliasRejectionEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitActualVal(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitDCorAC(TaskHandle handle, byte[] channelBuffer, ExcitationDCorAC data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitIdleOutputBehavior(TaskHandle handle, byte[] channelBuffer, ExcitationIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitSense(TaskHandle handle, byte[] nulTerminatedChannel, Sense data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitSrc(TaskHandle handle, byte[] nulTerminatedChannel, ExcitationSource data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitUseForScaling(TaskHandle handle, byte[] nulTerminatedChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitUseMultiplexed(TaskHandle handle, byte[] nulTerminatedChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitVal(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIExcitVoltageOrCurrent(TaskHandle handle, byte[] channelBuffer, ExcitationVoltageOrCurrent data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterDelayAdjustment(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterDelayUnits(TaskHandle handle, byte[] channelBuffer, DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterEnable(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterOrder(TaskHandle handle, byte[] channelBuffer, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFilterResponse(TaskHandle handle, byte[] channelBuffer, FilterResponse1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIForceIEPESensorSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIForceIEPESensorSensitivityUnits(TaskHandle handle, byte[] array, ForceIEPESensorSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIForceReadFromChan(TaskHandle handle, byte[] byteArray0, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIForceUnits(TaskHandle handle, byte[] array, ForceUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFreqHyst(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFreqThreshVoltage(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIFreqUnits(TaskHandle handle, byte[] byteArray0, FrequencyUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIGain(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIImpedance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIInputLimitsFaultDetectEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIInputLimitsFaultDetectLowerLimit(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIInputLimitsFaultDetectUpperLimit(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIInputSrc(TaskHandle handle, byte[] nulTerminatedChannel, byte[] nulTerminatedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILVDTSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILVDTSensitivityUnits(TaskHandle handle, byte[] array, LVDTSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILVDTUnits(TaskHandle handle, byte[] byteArray0, LengthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILeadWireResistance(TaskHandle handle, byte[] nulTerminatedChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILossyLSBRemovalCompressedSampSize(TaskHandle handle, byte[] ptr2593, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassCutoffFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassEnable(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassSwitchCapClkSrc(TaskHandle handle, byte[] channelBuffer, SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassSwitchCapExtClkDiv(TaskHandle handle, byte[] channelBuffer, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassSwitchCapExtClkFreq(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAILowpassSwitchCapOutClkDiv(TaskHandle handle, byte[] channelBuffer, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIMax(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIMemMapEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIMicrophoneSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIMin(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIOpenChanDetectEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIOpenThrmcplDetectEnable(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIOvercurrentDetectEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIPowerSupplyFaultDetectEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIPowerUnits(TaskHandle handle, byte[] array, PowerUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIPressureUnits(TaskHandle handle, byte[] array, PressureUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIProbeAtten(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRTDA(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRTDB(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRTDC(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRTDR0(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRTDType(TaskHandle handle, byte[] byteArray0, RTDType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRVDTSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRVDTSensitivityUnits(TaskHandle handle, byte[] array, RVDTSensitivityUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRVDTUnits(TaskHandle handle, byte[] array, AngleUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRawDataCompressionType(TaskHandle handle, byte[] ptr2593, RawDataCompressionType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRemoveFilterDelay(TaskHandle handle, byte[] channelBuffer, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIResistanceCfg(TaskHandle handle, byte[] nulTerminatedChannel, ResistanceConfiguration data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIResistanceUnits(TaskHandle handle, byte[] byteArray0, ResistanceUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRngHigh(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRngLow(TaskHandle handle, byte[] ptr2593, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRosetteStrainGageOrientation(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIRosetteStrainGageRosetteMeasType(TaskHandle handle, byte[] byteArray0, StrainGageRosetteMeasurementType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISampAndHoldEnable(TaskHandle handle, byte[] ptr2593, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISensorPowerCfg(TaskHandle handle, byte[] channelBuffer, SensorPowerCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISensorPowerType(TaskHandle handle, byte[] channelBuffer, SensorPowerType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISensorPowerVoltage(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISoundPressureMaxSoundPressureLvl(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISoundPressureUnits(TaskHandle handle, byte[] array, SoundPressureUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAISoundPressuredBRef(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIStrainGageCfg(TaskHandle handle, byte[] byteArray0, StrainGageBridgeType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIStrainGageForceReadFromChan(TaskHandle handle, byte[] byteArray0, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIStrainGageGageFactor(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIStrainGagePoissonRatio(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIStrainUnits(TaskHandle handle, byte[] byteArray0, StrainUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAITempUnits(TaskHandle handle, byte[] byteArray0, TemperatureUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAITermCfg(TaskHandle handle, byte[] nulTerminatedChannel, InputTermCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmcplCJCVal(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmcplLeadOffsetVoltage(TaskHandle handle, byte[] channelBuffer, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmcplScaleType(TaskHandle handle, byte[] byteArray0, ScaleType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmcplType(TaskHandle handle, byte[] byteArray0, ThermocoupleType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmstrA(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmstrB(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmstrC(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIThrmstrR1(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAITorqueUnits(TaskHandle handle, byte[] array, TorqueUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIUsbXferReqCount(TaskHandle handle, byte[] ptr2593, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIUsbXferReqSize(TaskHandle handle, byte[] ptr2593, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVelocityIEPESensorSensitivity(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVelocityIEPESensorSensitivityUnits(TaskHandle handle, byte[] array, VelocityIEPESensorSensitivityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVelocityIEPESensordBRef(TaskHandle handle, byte[] array, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVelocityUnits(TaskHandle handle, byte[] array, VelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVoltageACRMSUnits(TaskHandle handle, byte[] byteArray0, VoltageUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVoltageUnits(TaskHandle handle, byte[] byteArray0, VoltageUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAIVoltagedBRef(TaskHandle handle, byte[] byteArray0, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOCommonModeOffset(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOCurrentUnits(TaskHandle handle, byte[] channel_marshaled, CurrentUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOCustomScaleName(TaskHandle handle, byte[] channel_marshaled, byte[] data_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACOffsetExtSrc(TaskHandle handle, byte[] channel_marshaled, byte[] data_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACOffsetSrc(TaskHandle handle, byte[] channel_marshaled, SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACOffsetVal(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRefAllowConnToGnd(TaskHandle handle, byte[] channel_marshaled, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRefConnToGnd(TaskHandle handle, byte[] channel_marshaled, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRefExtSrc(TaskHandle handle, byte[] channel_marshaled, byte[] data_marshaled);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRefSrc(TaskHandle handle, byte[] channel_marshaled, SourceSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRefVal(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRngHigh(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODACRngLow(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODataXferMech(TaskHandle handle, byte[] channel_marshaled, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAODataXferReqCond(TaskHandle handle, byte[] channel_marshaled, OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOEnhancedImageRejectionEnable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFilterDelay(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFilterDelayAdjustment(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFilterDelayUnits(TaskHandle handle, byte[] channel_marshaled, DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenAmplitude(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenFMDeviation(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenFreq(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenModulationType(TaskHandle handle, byte[] channel_marshaled, ModulationType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenOffset(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenSquareDutyCycle(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenStartPhase(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOFuncGenType(TaskHandle handle, byte[] channel_marshaled, FuncGenType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOGain(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOIdleOutputBehavior(TaskHandle handle, byte[] channel_marshaled, AOIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOLoadImpedance(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOMax(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOMemMapEnable(TaskHandle handle, byte[] channel_marshaled, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOMin(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOOutputImpedance(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOPowerAmpChannelEnable(byte[] physicalChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOReglitchEnable(TaskHandle handle, byte[] channel_marshaled, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOResolutionUnits(TaskHandle handle, byte[] channel_marshaled, ResolutionType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOTermCfg(TaskHandle handle, byte[] channel_marshaled, OutputTermCfg data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOUsbXferReqCount(TaskHandle handle, byte[] channel_marshaled, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOUsbXferReqSize(TaskHandle handle, byte[] channel_marshaled, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOUseOnlyOnBrdMem(TaskHandle handle, byte[] channel_marshaled, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOVoltageCurrentLimit(TaskHandle handle, byte[] channel_marshaled, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAOVoltageUnits(TaskHandle handle, byte[] channel_marshaled, VoltageUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAdvTrigType(TaskHandle handle, TriggerType5 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnalogPowerUpStatesWithOutputType(byte[] channelNames, double[] stateArray, int[] channelTypeArray, uint getcount);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigHyst(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigLvl(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigSlope(TaskHandle handle, Slope1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeRefTrigSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigHyst(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigLvl(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigSlope(TaskHandle handle, Slope1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgEdgeStartTrigSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigHyst(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigLvl(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgLvlPauseTrigWhen(TaskHandle handle, ActiveLevel data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeRefTrigCouplings(TaskHandle handle, Coupling2[] data, uint _dataLength);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeRefTrigHysts(TaskHandle handle, double[] data, uint _dataLength);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeRefTrigLvls(TaskHandle handle, double[] data, uint _dataLength);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeRefTrigSlopes(TaskHandle handle, Slope1[] data, uint _dataLength);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeRefTrigSrcs(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeStartTrigCouplings(TaskHandle handle, Coupling2[] data, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeStartTrigHysts(TaskHandle handle, double[] data, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeStartTrigLvls(TaskHandle handle, double[] data, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeStartTrigSlopes(TaskHandle handle, Slope1[] data, uint arg2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgMultiEdgeStartTrigSrcs(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigBtm(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigTop(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinPauseTrigWhen(TaskHandle handle, WindowTriggerCondition2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigBtm(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigTop(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinRefTrigWhen(TaskHandle handle, WindowTriggerCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigBtm(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigCoupling(TaskHandle handle, Coupling2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigTop(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetAnlgWinStartTrigWhen(TaskHandle handle, WindowTriggerCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetArmStartTrigTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetArmStartTrigTimestampEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetArmStartTrigTimestampTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetArmStartTrigTrigWhen(TaskHandle handle, CVIAbsoluteTime convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetArmStartTrigType(TaskHandle handle, TriggerType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetBufInputBufSize(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetBufOutputBufSize(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetBufOutputOnbrdBufSize(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIAngEncoderInitialAngle(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel_nativeData, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIAngEncoderUnits(TaskHandle handle, byte[] channel_nativeData, AngleUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesActiveEdge(TaskHandle handle, byte[] channelUtf8Chars, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars, byte[] dataUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirHyst(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirTermCfg(TaskHandle handle, byte[] channelUtf8Chars, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountDirThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetActiveEdge(TaskHandle handle, byte[] channelUtf8Chars, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetDigFltrMinPulseWidth(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetDigFltrTimebaseSrc(TaskHandle handle, byte[] channelUtf8Chars, byte[] dataUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetHyst(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetResetCount(TaskHandle handle, byte[] channelUtf8Chars, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] dataUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetTermCfg(TaskHandle handle, byte[] channelUtf8Chars, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesCountResetThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDigFltrEnable(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDigFltrTimebaseRate(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDigSyncEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDir(TaskHandle handle, byte[] channelUtf8Chars, CountDirection1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesDirTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] dataUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateDigFltrEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateEnable(TaskHandle handle, byte[] channelUtf8Chars, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateHyst(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateLogicLvlBehavior(TaskHandle handle, byte[] channelUtf8Chars, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateTerm(TaskHandle handle, byte[] channelUtf8Chars, byte[] dataUtf8Chars);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateTermCfg(TaskHandle handle, byte[] channelUtf8Chars, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateThreshVoltage(TaskHandle handle, byte[] channelUtf8Chars, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesGateWhen(TaskHandle handle, byte[] channel_nativeData, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesHyst(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesInitialCnt(TaskHandle handle, byte[] channelUtf8Chars, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesLogicLvlBehavior(TaskHandle handle, byte[] channel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesTerm(TaskHandle handle, byte[] channel, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesTermCfg(TaskHandle handle, byte[] channel, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICountEdgesThreshVoltage(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseActiveEdge(TaskHandle handle, byte[] arg1, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseDigFltrEnable(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] channelPtr, byte[] dataPtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseDigSyncEnable(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] arg1, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseRate(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICtrTimebaseSrc(TaskHandle handle, byte[] channelPtr, byte[] dataPtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCICustomScaleName(TaskHandle handle, byte[] channelByteArray, byte[] dataByteArray);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDataXferMech(TaskHandle handle, byte[] arg1, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDataXferReqCond(TaskHandle handle, byte[] arg1, InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDupCountPrevent(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleStartingEdge(TaskHandle handle, byte[] channel_nativeData, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleTerm(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIDutyCycleTermCfg(TaskHandle handle, byte[] channel_nativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputDigSyncEnable(TaskHandle handle, byte[] channel_nativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputTerm(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderAInputTermCfg(TaskHandle handle, byte[] channel_nativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputDigFltrEnable(TaskHandle handle, byte[] channel_nativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputDigSyncEnable(TaskHandle handle, byte[] channel_nativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] channel_nativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputTerm(TaskHandle handle, byte[] channel_nativeData, byte[] data_nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderBInputTermCfg(TaskHandle handle, byte[] channel_nativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderDecodingType(TaskHandle handle, byte[] channel_nativeData, EncoderType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZIndexEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZIndexPhase(TaskHandle handle, byte[] channel2, EncoderZIndexPhase1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZIndexVal(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputDigFltrEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputDigFltrTimebaseRate(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputDigSyncEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputLogicLvlBehavior(TaskHandle handle, byte[] channel2, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputTerm(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIEncoderZInputTermCfg(TaskHandle handle, byte[] channel2, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFilterDelayUnits(TaskHandle handle, byte[] arg1, DigitalWidthUnits4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFilterEnable(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFilterFreq(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFilterOrder(TaskHandle handle, byte[] arg1, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFilterResponse(TaskHandle handle, byte[] arg1, FilterResponse1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDigFltrEnable(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDigSyncEnable(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqDiv(TaskHandle handle, byte[] channel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqEnableAveraging(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqHyst(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqLogicLvlBehavior(TaskHandle handle, byte[] channel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqMeasMeth(TaskHandle handle, byte[] channel, CounterFrequencyMethod data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqMeasTime(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqStartingEdge(TaskHandle handle, byte[] channel, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqTerm(TaskHandle handle, byte[] channelByteArray, byte[] dataByteArray);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqTermCfg(TaskHandle handle, byte[] channelBytes, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqThreshVoltage(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIFreqUnits(TaskHandle handle, byte[] channelBytes, FrequencyUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIGPSSyncMethod(TaskHandle handle, byte[] channel2, GpsSignalType1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIGPSSyncSrc(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCILinEncoderDistPerPulse(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCILinEncoderInitialPos(TaskHandle handle, byte[] channel_nativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCILinEncoderUnits(TaskHandle handle, byte[] channel_nativeData, LengthUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIMax(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIMaxMeasPeriod(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIMemMapEnable(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIMin(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDigFltrEnable(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channel, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDigSyncEnable(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodDiv(TaskHandle handle, byte[] channel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodEnableAveraging(TaskHandle handle, byte[] channel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodHyst(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodLogicLvlBehavior(TaskHandle handle, byte[] channel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodMeasMeth(TaskHandle handle, byte[] channel, CounterFrequencyMethod data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodMeasTime(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodStartingEdge(TaskHandle handle, byte[] channel, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodTerm(TaskHandle handle, byte[] channel, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodTermCfg(TaskHandle handle, byte[] channel, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodThreshVoltage(TaskHandle handle, byte[] channel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPeriodUnits(TaskHandle handle, byte[] channel, TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPrescaler(TaskHandle handle, byte[] arg1, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqDigFltrEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqDigSyncEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqStartEdge(TaskHandle handle, byte[] channelNativeData, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqTerm(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqTermCfg(TaskHandle handle, byte[] channelNativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseFreqUnits(TaskHandle handle, byte[] channelNativeData, FrequencyUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksDigFltrEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksDigFltrTimebaseRate(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksDigSyncEnable(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksStartEdge(TaskHandle handle, byte[] arg1, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksTerm(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTicksTermCfg(TaskHandle handle, byte[] channelNativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeDigFltrEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeDigSyncEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeStartEdge(TaskHandle handle, byte[] channelNativeData, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeTerm(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeTermCfg(TaskHandle handle, byte[] channelNativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseTimeUnits(TaskHandle handle, byte[] channelNativeData, TimeUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthDigFltrEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthDigFltrMinPulseWidth(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthDigFltrTimebaseRate(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthDigFltrTimebaseSrc(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthDigSyncEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthLogicLvlBehavior(TaskHandle handle, byte[] channel2, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthStartingEdge(TaskHandle handle, byte[] channel2, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthTerm(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthTermCfg(TaskHandle handle, byte[] channel2, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIPulseWidthUnits(TaskHandle handle, byte[] channel2, TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISampClkOverrunBehavior(TaskHandle handle, byte[] arg1, SampClkOverrunBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISampClkOverrunSentinelVal(TaskHandle handle, byte[] arg1, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodDigFltrEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodDigFltrMinPulseWidth(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodDigFltrTimebaseRate(TaskHandle handle, byte[] channelNativeData, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodDigFltrTimebaseSrc(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodDigSyncEnable(TaskHandle handle, byte[] channelNativeData, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodLogicLvlBehavior(TaskHandle handle, byte[] channelNativeData, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodStartingEdge(TaskHandle handle, byte[] channelNativeData, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodTerm(TaskHandle handle, byte[] channelNativeData, byte[] dataNativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodTermCfg(TaskHandle handle, byte[] channelNativeData, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCISemiPeriodUnits(TaskHandle handle, byte[] nativeChannel, TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIThreshVoltage(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITimestampInitialSeconds(TaskHandle handle, byte[] channel2, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITimestampUnits(TaskHandle handle, byte[] channel2, TimeUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstDigFltrEnable(TaskHandle handle, byte[] nativeChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstDigSyncEnable(TaskHandle handle, byte[] nativeChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstEdge(TaskHandle handle, byte[] nativeChannel, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstTerm(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepFirstTermCfg(TaskHandle handle, byte[] nativeChannel, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondDigFltrEnable(TaskHandle handle, byte[] nativeChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondDigSyncEnable(TaskHandle handle, byte[] nativeChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondEdge(TaskHandle handle, byte[] nativeChannel, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondTerm(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepSecondTermCfg(TaskHandle handle, byte[] nativeChannel, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCITwoEdgeSepUnits(TaskHandle handle, byte[] nativeChannel, TimeUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIUsbXferReqCount(TaskHandle handle, byte[] arg1, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIUsbXferReqSize(TaskHandle handle, byte[] arg1, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityAngEncoderPulsesPerRev(TaskHandle handle, byte[] channel2, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityAngEncoderUnits(TaskHandle handle, byte[] channel2, AngularVelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityDiv(TaskHandle handle, byte[] nativeChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputDigFltrEnable(TaskHandle handle, byte[] channel2, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputLogicLvlBehavior(TaskHandle handle, byte[] channel2, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputTerm(TaskHandle handle, byte[] channel2, byte[] data2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderAInputTermCfg(TaskHandle handle, byte[] channel2, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputDigFltrEnable(TaskHandle handle, byte[] nativeChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputDigFltrMinPulseWidth(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseRate(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseSrc(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputLogicLvlBehavior(TaskHandle handle, byte[] nativeChannel, LogicLvlBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputTerm(TaskHandle handle, byte[] nativeChannel, byte[] nativeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderBInputTermCfg(TaskHandle handle, byte[] nativeChannel, InputTermCfg2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityEncoderDecodingType(TaskHandle handle, byte[] channel2, EncoderType2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityLinEncoderDistPerPulse(TaskHandle handle, byte[] channel2, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityLinEncoderUnits(TaskHandle handle, byte[] channel2, VelocityUnits data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCIVelocityMeasTime(TaskHandle handle, byte[] nativeChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOAutoIncrCnt(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOConstrainedGenMode(TaskHandle handle, byte[] marshaledChannel, ConstrainedGenMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseActiveEdge(TaskHandle handle, byte[] marshaledChannel, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseDigFltrEnable(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseDigFltrMinPulseWidth(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseDigFltrTimebaseRate(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseDigFltrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseDigSyncEnable(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseMasterTimebaseDiv(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseRate(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOCtrTimebaseSrc(TaskHandle handle, byte[] marshaledChannel, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCODataXferMech(TaskHandle handle, byte[] marshaledChannel, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCODataXferReqCond(TaskHandle handle, byte[] marshaledChannel, OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOEnableInitialDelayOnRetrigger(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOMemMapEnable(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPrescaler(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseDutyCyc(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseFreq(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseFreqInitialDelay(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseFreqUnits(TaskHandle handle, byte[] arg1, FrequencyUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseHighTicks(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseHighTime(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseIdleState(TaskHandle handle, byte[] arg1, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseLowTicks(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseLowTime(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseTerm(TaskHandle handle, byte[] channelPtr, byte[] dataPtr);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseTicksInitialDelay(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseTimeInitialDelay(TaskHandle handle, byte[] arg1, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOPulseTimeUnits(TaskHandle handle, byte[] arg1, TimeUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOUsbXferReqCount(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOUsbXferReqSize(TaskHandle handle, byte[] marshaledChannel, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCOUseOnlyOnBrdMem(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCalAccConnectionCount(byte[] deviceName, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetCalUserDefinedInfo(byte[] deviceName, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetChanDescr(TaskHandle handle, byte[] marshaledChannel, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetChanSyncUnlockBehavior(TaskHandle handle, byte[] marshaledChannel, SyncUnlockBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetChangeDetectDIFallingEdgePhysicalChans(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetChangeDetectDIRisingEdgePhysicalChans(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetChangeDetectDITristate(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIAcquireOn(TaskHandle handle, byte[] channelBytes, SampleClockActiveOrInactiveEdgeSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDataXferMech(TaskHandle handle, byte[] channelBytes, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDataXferReqCond(TaskHandle handle, byte[] channelBytes, InputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigFltrEnable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigFltrEnableBusMode(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigFltrMinPulseWidth(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigFltrTimebaseRate(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigFltrTimebaseSrc(TaskHandle handle, byte[] channelByteArray, byte[] dataByteArray);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIDigSyncEnable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIInvertLines(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDILogicFamily(TaskHandle handle, byte[] channelBytes, LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIMemMapEnable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDITristate(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIUsbXferReqCount(TaskHandle handle, byte[] channelBytes, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDIUsbXferReqSize(TaskHandle handle, byte[] channelBytes, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDODataXferMech(TaskHandle handle, byte[] channelBytes, DataTransferMechanism data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDODataXferReqCond(TaskHandle handle, byte[] channelBytes, OutputDataTransferCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOGenerateOn(TaskHandle handle, byte[] channelBytes, SampleClockActiveOrInactiveEdgeSelection data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOInvertLines(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOLineStatesDoneState(TaskHandle handle, byte[] channelBytes, DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOLineStatesPausedState(TaskHandle handle, byte[] channelBytes, DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOLineStatesStartState(TaskHandle handle, byte[] channelBytes, DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOLogicFamily(TaskHandle handle, byte[] channelBytes, LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOMemMapEnable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOOutputDriveType(TaskHandle handle, byte[] channelBytes, DigitalDriveType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOOvercurrentAutoReenable(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOOvercurrentLimit(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOOvercurrentReenablePeriod(TaskHandle handle, byte[] channelBytes, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOTristate(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOUsbXferReqCount(TaskHandle handle, byte[] channelBytes, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOUsbXferReqSize(TaskHandle handle, byte[] channelBytes, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDOUseOnlyOnBrdMem(TaskHandle handle, byte[] channelBytes, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionPrivilegeLevel(TaskHandle handle, DebugPrivilegeLevel data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionTargetDevices(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionTargetPhysChans(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionTargetPipeName(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionTargetProcessId(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDebugSessionTargetTaskName(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDelayFromSampClkDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDelayFromSampClkDelayEx(TaskHandle handle, byte[] convertedDeviceNames, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDelayFromSampClkDelayUnits(TaskHandle handle, DigitalWidthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDelayFromSampClkDelayUnitsEx(TaskHandle handle, byte[] convertedDeviceNames, DigitalWidthUnits2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDevMSeriesLegacyCompatibility(byte[] device, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeAdvTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeAdvTrigEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeAdvTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] strData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeArmStartTrigSrc(TaskHandle handle, byte[] strData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeRefTrigSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeStartTrigSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeWatchdogExpirTrigEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigEdgeWatchdogExpirTrigSrc(TaskHandle handle, byte[] strData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigDigFltrTimebaseSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigLvlPauseTrigWhen(TaskHandle handle, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternPauseTrigPattern(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternPauseTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternPauseTrigWhen(TaskHandle handle, DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternRefTrigPattern(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternRefTrigSrc(TaskHandle handle, byte[] _sbyteData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternRefTrigWhen(TaskHandle handle, DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternStartTrigPattern(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternStartTrigSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigPatternStartTrigWhen(TaskHandle handle, DigitalPatternCondition1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigitalLogicFamilyPowerUpState(byte[] deviceName, LogicFamily logicFamily);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigitalPowerUpStatesEx(byte[] channelNames, PowerUpStates[] stateArray, uint stateArraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetDigitalPullUpPullDownStatesEx(byte[] channelNames, PullUpPullDownStates[] stateArray, uint stateArraySize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExported10MHzRefClkOutputTerm(TaskHandle handle, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExported20MHzTimebaseOutputTerm(TaskHandle handle, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAIConvClkOutputTerm(TaskHandle handle, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAIHoldCmpltEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAIHoldCmpltEventPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvCmpltEventDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvCmpltEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvCmpltEventPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvCmpltEventPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvTrigOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvTrigPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedAdvTrigPulseWidthUnits(TaskHandle handle, DigitalWidthUnits3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedChangeDetectEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedChangeDetectEventPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedCtrOutEventOutputBehavior(TaskHandle handle, ExportActions2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedCtrOutEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedCtrOutEventPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedCtrOutEventToggleIdleState(TaskHandle handle, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedDataActiveEventLvlActiveLvl(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedDataActiveEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedDividedSampClkTimebaseOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventInterlockedAssertOnStart(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventInterlockedAssertedLvl(TaskHandle handle, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventInterlockedDeassertDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventOutputBehavior(TaskHandle handle, ExportActions5 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedHshkEventPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedPauseTrigLvlActiveLvl(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedPauseTrigOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForStartEventLvlActiveLvl(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForStartEventOutputTerm(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForXferEventDeassertCond(TaskHandle handle, DeassertCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForXferEventDeassertCondCustomThreshold(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForXferEventLvlActiveLvl(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRdyForXferEventOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRefTrigOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedRefTrigPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSampClkDelayOffset(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSampClkOutputBehavior(TaskHandle handle, ExportActions3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSampClkOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSampClkPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSampClkTimebaseOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedStartTrigOutputTerm(TaskHandle handle, byte[] arg1);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedStartTrigPulsePolarity(TaskHandle handle, Polarity2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedSyncPulseEventOutputTerm(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetExportedWatchdogExpiredEventOutputTerm(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetFirstSampClkOffset(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetFirstSampClkTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetFirstSampClkWhen(TaskHandle handle, CVIAbsoluteTime native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetFirstSampTimestampEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetFirstSampTimestampTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetHshkDelayAfterXfer(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetHshkSampleInputDataWhen(TaskHandle handle, SampleInputDataWhen data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetHshkStartCond(TaskHandle handle, HandshakeStartCondition data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetHshkTrigType(TaskHandle handle, TriggerType9 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetImplicitUnderflowBehavior(TaskHandle handle, UnderflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetInterlockedHshkTrigAssertedLvl(TaskHandle handle, Level1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetInterlockedHshkTrigSrc(TaskHandle handle, byte[] convertedData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingFilePath(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingFilePreallocationSize(TaskHandle handle, ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingFileWriteSize(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingMode(TaskHandle handle, LoggingMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingPause(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingSampsPerFile(TaskHandle handle, ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingTDMSGroupName(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetLoggingTDMSOperation(TaskHandle handle, LoggingOperation data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetMSeriesLegacyCompatibility(TaskHandle handle, byte[] channel_ansi, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetMasterTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetMasterTimebaseSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetOnDemandSimultaneousAOEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPauseTrigType(TaskHandle handle, TriggerType6 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanAIPowerControlEnable(byte[] physicalChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanAIPowerControlType(byte[] physicalChannel, SensorPowerType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanAIPowerControlVoltage(byte[] physicalChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanAOManualControlEnable(byte[] physicalChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanDigPortLogicFamily(byte[] physicalChannel, LogicFamily data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPhysicalChanName(TaskHandle handle, byte[] marshaledChannel, byte[] marshaledData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPwrCurrentSetpoint(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPwrIdleOutputBehavior(TaskHandle handle, byte[] marshaledChannel, PowerIdleOutputBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPwrOutputEnable(TaskHandle handle, byte[] marshaledChannel, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPwrRemoteSense(TaskHandle handle, byte[] marshaledChannel, Sense data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetPwrVoltageSetpoint(TaskHandle handle, byte[] marshaledChannel, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadAutoStart(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadChannelsToRead(TaskHandle handle, byte[] bytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadOffset(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadOverWrite(TaskHandle handle, OverwriteMode1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadReadAllAvailSamp(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadRelativeTo(TaskHandle handle, ReadRelativeTo data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadSleepTime(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetReadWaitMode(TaskHandle handle, WaitMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRealTimeConvLateErrorsToWarnings(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRealTimeNumOfWarmupIters(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRealTimeReportMissedSamp(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRealTimeWaitForNextSampClkWaitMode(TaskHandle handle, WaitMode3 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRealTimeWriteRecoveryMode(TaskHandle handle, WaitMode4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefClkRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefClkSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigAutoTrigEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigMaxNumTrigsToDetect(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigPretrigSamples(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigRetriggerWin(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigRetriggerable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigTimestampEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigTimestampTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigTrigWin(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRefTrigType(TaskHandle handle, TriggerType8 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetRuntimeEnvironment(byte[] environment, byte[] environmentVersion, byte[] reserved1, byte[] reserved2);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSCExpressCalAccBridgeOutput(uint handle, double voltsPerVolt);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkActiveEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkDigFltrEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkDigFltrMinPulseWidth(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkDigFltrTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkDigFltrTimebaseSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkDigSyncEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkOverrunBehavior(TaskHandle handle, OverflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkTimebaseActiveEdge(TaskHandle handle, Edge1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkTimebaseDiv(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkTimebaseMasterTimebaseDiv(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkTimebaseRate(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkTimebaseSrc(TaskHandle handle, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkUnderflowBehavior(TaskHandle handle, UnderflowBehavior data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampClkWriteWfmUseInitialWfmDT(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampQuantSampMode(TaskHandle handle, AcquisitionType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampQuantSampPerChan(TaskHandle handle, ulong data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampTimingEngine(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSampTimingType(TaskHandle handle, SampleTimingType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleDescr(byte[] scaleName, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleLinSlope(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleLinYIntercept(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleMapPreScaledMax(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleMapPreScaledMin(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleMapScaledMax(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleMapScaledMin(byte[] scaleName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScalePolyForwardCoeff(byte[] scaleName, double[] data, uint dataSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScalePolyReverseCoeff(byte[] scaleName, double[] data, uint dataSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScalePreScaledUnits(byte[] scaleName, UnitsPreScaled data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleScaledUnits(byte[] scaleName, byte[] data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleTablePreScaledVals(byte[] scaleName, double[] data, uint dataSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetScaleTableScaledVals(byte[] scaleName, double[] data, uint dataSize);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigDelayUnits(TaskHandle handle, DigitalWidthUnits1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigMaxNumTrigsToDetect(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigRetriggerWin(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigRetriggerable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigTimestampEnable(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigTimestampTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigTrigWhen(TaskHandle handle, CVIAbsoluteTime data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigTrigWin(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetStartTrigType(TaskHandle handle, TriggerType10 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchChanAnlgBusSharingEnable(byte[] switchChannelName, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchChanUsage(byte[] switchChannelName, SwitchUsageTypes data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchDevAutoConnAnlgBus(byte[] deviceName, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchDevPwrDownLatchRelaysAfterSettling(byte[] deviceName, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchDevSettlingTime(byte[] deviceName, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchScanBreakMode(TaskHandle handle, BreakMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSwitchScanRepeatMode(TaskHandle handle, SwitchScanRepeatMode data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncClkInterval(TaskHandle handle, uint data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseMinDelayToStart(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseResetDelay(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseSrc(TaskHandle handle, byte[] unsafeData);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseTimeTimescale(TaskHandle handle, Timescale2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseTimeWhen(TaskHandle handle, CVIAbsoluteTime native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetSyncPulseType(TaskHandle handle, SyncPulseType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetTriggerSyncType(TaskHandle handle, SyncType data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogAOExpirState(TaskHandle handle, byte[] strLines, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogAOOutputType(TaskHandle handle, byte[] strLines, WatchdogAOExpirState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogCOExpirState(TaskHandle handle, byte[] strLines, WatchdogCOExpirState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogDOExpirState(TaskHandle handle, byte[] strLines, DigitalLineState data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogExpirTrigTrigOnNetworkConnLoss(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogExpirTrigType(TaskHandle handle, TriggerType4 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWatchdogTimeout(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWriteOffset(TaskHandle handle, int data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWriteRegenMode(TaskHandle handle, RegenerationMode1 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWriteRelativeTo(TaskHandle handle, WriteRelativeTo data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWriteSleepTime(TaskHandle handle, double data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetWriteWaitMode(TaskHandle handle, WaitMode2 data);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1102Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1104Cal(uint handle, byte[] channelNameAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1112Cal(uint handle, byte[] channelNameAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1122Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1124Cal(uint handle, byte[] channelNameAsBytes, SCXI1124Range range, uint dacValue);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1125Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1126Cal(uint handle, byte[] channelNameAsBytes, double upperFreqLimit);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1141Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1142Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1143Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup11605Cal(uint handle, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup11634Cal(uint handle, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup11637Cal(uint handle, byte[] channelNamesAsBytes, BridgeConfiguration2 bridgeConfig, double voltageExcitation);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1502Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1503Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup15110Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup15200Cal(uint handle, byte[] channelNamesAsBytes, double adjustmentPoint, PowerCalibrationType powerCalibrationType);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1520Cal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1521Cal(uint handle, byte[] channelNameAsBytes);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup153xCal(uint handle, byte[] channelNameAsBytes, double gain);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup1540Cal(uint handle, byte[] channelNameAsBytes, double excitationVoltage, double excitationFreq);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4302Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4303Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4304Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4305Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4322Cal(uint handle, byte[] channelNamesAsBytes, CalibrationOutputChannelType outputType, double outputVal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4339Cal(uint handle, byte[] channelNamesAsBytes, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup433xCal(uint handle, byte[] channelNamesAsBytes, double excitationVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4463Cal(uint handle, byte[] channelNamesAsBytes, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup4480Cal(uint handle, byte[] channelNamesAsBytes, CalibrationMode2 calMode);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9218Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, AIMeasurementType measType);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9219Cal(uint handle, byte[] channelNamesAsBytes, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9242Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9244Cal(uint handle, byte[] channelNamesAsBytes, double @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9260Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9262Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9263Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9264Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9265Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9266Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9269Cal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9628AOCal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9629AOCal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetup9638AOCal(uint handle, byte[] channelNamesAsBytes, int @value);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSetupDSAAOTimebaseCal(uint handle, ref double expectedFrequency);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxStartNewFile(TaskHandle handle, byte[] filePath_native);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxStartTask(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxStopTask(TaskHandle handle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchCloseRelays(byte[] relayList, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchConnect(byte[] switchChannel1, byte[] switchChannel2, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchConnectMulti(byte[] connectionList, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchCreateScanList(byte[] scanList_native, ref TaskHandle taskHandle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchCreateScanListEx(byte[] taskName_native, byte[] scanList_native, ref TaskHandle taskHandle);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchDisconnect(byte[] switchChannel1, byte[] switchChannel2, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchDisconnectAll(byte[] deviceName, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchDisconnectMulti(byte[] connectionList, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchFindPath(byte[] switchChannel1, byte[] switchChannel2, byte[] buffer, uint arraySize, ref SwitchPathStatus pathStatus);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchGetMultiRelayCount(byte[] relayList, uint[] count, uint arraySize, ref uint numRelayCountsRead);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchGetMultiRelayPos(byte[] relayList, uint[] relayPos, uint arraySize, ref uint numRelayPossRead);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchGetSingleRelayCount(byte[] relayName, ref uint count);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchGetSingleRelayPos(byte[] relayName, ref uint relayPos);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchOpenRelays(byte[] relayList, int waitForSettling);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchSetTopologyAndReset(byte[] deviceName, byte[] newTopology);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxSwitchWaitForSettling(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxTaskControl(TaskHandle handle, TaskMode action);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxTristateOutputTerm(byte[] outputTerminal);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxUnreserveNetworkDevice(byte[] deviceName);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWaitForNextSampleClock(TaskHandle handle, double timeout, ref int isLate);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWaitForValidTimestamp(TaskHandle handle, timestampEvent timestampEvent, double timeout, out CVIAbsoluteTime timestampCAT);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWaitUntilTaskDone(TaskHandle handle, double timeToWait);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteAnalogF64(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteAnalogF64(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteAnalogScalarF64(TaskHandle handle, int autoStart, double timeout, double @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryI16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryI16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryI32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryI32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteBinaryU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrFreq(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] freqInternal, double[] dutyCycleInternal, ref int numSampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrFreqScalar(TaskHandle handle, int autoStart, double timeout, double freq, double dutyCycle, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrTicks(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] highTickInternal, uint[] lowTickInternal, ref int numSampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrTicksScalar(TaskHandle handle, int autoStart, double timeout, uint highTick, uint lowTick, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrTime(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] highTimeInternal, double[] lowTimeInternal, ref int numSampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteCtrTimeScalar(TaskHandle handle, int autoStart, double timeout, double highTime, double lowTime, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalLines(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalLines(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalLines(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1)] bool[,,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalLines(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalScalarU32(TaskHandle handle, int autoStart, double timeout, uint @value, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU16(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU32(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU8(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU8(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU8(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[,] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteDigitalU8(TaskHandle handle, int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteIDPinMemory(byte[] deviceName, byte[] idPinName, byte[] data, uint dataSize, uint formatCode);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteRaw(TaskHandle handle, int numSamps, int autoStart, double timeout, byte[] writeArray, ref int sampsPerChanWritten, IntPtr reserved);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteToTEDSFromArray(byte[] physicalChannel, byte[] bitStream, uint bitStreamSize, WriteBasicTEDSOptions basicTEDSOptions);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxWriteToTEDSFromFile(byte[] physicalChannel, byte[] filePath, WriteBasicTEDSOptions basicTEDSOptions);

        [DllImport(Library, CallingConvention = CallingConvention.StdCall)]
        public static extern int DAQmxXSeriesCalAdjust(uint handle, double referenceVoltage);
    }
}
