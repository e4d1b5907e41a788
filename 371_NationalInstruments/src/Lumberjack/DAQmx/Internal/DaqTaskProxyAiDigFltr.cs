namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using Api = NationalInstruments.DAQmx.Api.Internal;

    internal abstract partial class DaqTaskProxy : Api.IDaqTask
    {
        /// <summary>
        /// Every member in this part follows one shape: it passes the channel string and value
        /// unchanged to the method of the same name on Attributes.Channel, adding no checks,
        /// conversion or error handling, so any range or validity rule comes from that call.
        /// </summary>
        public void SetAIDigFltrOrder(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrOrder(channel, data);
        }

        /// <summary>
        /// Reset forwards only the channel; the value the setting returns to is decided by
        /// Attributes.Channel, not by this class.
        /// </summary>
        public void ResetAIDigFltrOrder(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrOrder(channel);
        }

        /// <summary>
        /// Getters fill the out parameter straight from Attributes.Channel, so callers see exactly
        /// what that call writes, including on failure.
        /// </summary>
        public void GetAIDigFltrLowpassCutoffFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrLowpassCutoffFreq(channel, out data);
        }

        public void SetAIDigFltrLowpassCutoffFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrLowpassCutoffFreq(channel, data);
        }

        public void ResetAIDigFltrLowpassCutoffFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrLowpassCutoffFreq(channel);
        }

        public void GetAIDigFltrHighpassCutoffFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrHighpassCutoffFreq(channel, out data);
        }

        public void SetAIDigFltrHighpassCutoffFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrHighpassCutoffFreq(channel, data);
        }

        public void ResetAIDigFltrHighpassCutoffFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrHighpassCutoffFreq(channel);
        }

        public void GetAIDigFltrBandpassCenterFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrBandpassCenterFreq(channel, out data);
        }

        public void SetAIDigFltrBandpassCenterFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrBandpassCenterFreq(channel, data);
        }

        public void ResetAIDigFltrBandpassCenterFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrBandpassCenterFreq(channel);
        }

        public void GetAIDigFltrBandpassWidth(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrBandpassWidth(channel, out data);
        }

        public void SetAIDigFltrBandpassWidth(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrBandpassWidth(channel, data);
        }

        public void ResetAIDigFltrBandpassWidth(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrBandpassWidth(channel);
        }

        public void GetAIDigFltrNotchCenterFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrNotchCenterFreq(channel, out data);
        }

        public void SetAIDigFltrNotchCenterFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrNotchCenterFreq(channel, data);
        }

        public void ResetAIDigFltrNotchCenterFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrNotchCenterFreq(channel);
        }

        public void GetAIDigFltrNotchWidth(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrNotchWidth(channel, out data);
        }

        public void SetAIDigFltrNotchWidth(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrNotchWidth(channel, data);
        }

        public void ResetAIDigFltrNotchWidth(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrNotchWidth(channel);
        }

        /// <summary>
        /// The coefficient array is handed over as received, with no copy, length check or null
        /// check here, so an empty or null array reaches Attributes.Channel as it is.
        /// </summary>
        public void GetAIDigFltrCoeff(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDigFltrCoeff(channel, out data);
        }

        /// <summary>
        /// The same array reference the caller passes goes straight through; anything the caller
        /// does to it after this call is outside this method's control.
        /// </summary>
        public void SetAIDigFltrCoeff(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDigFltrCoeff(channel, data);
        }

        public void ResetAIDigFltrCoeff(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDigFltrCoeff(channel);
        }

        /// <summary>
        /// Enable flags use int rather than bool throughout this part and are passed on unchanged,
        /// so this layer does no mapping between int and bool.
        /// </summary>
        public void GetAIFilterEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterEnable(channel, out data);
        }

        public void SetAIFilterEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterEnable(channel, data);
        }

        public void ResetAIFilterEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterEnable(channel);
        }

        public void GetAIFilterFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterFreq(channel, out data);
        }

        public void SetAIFilterFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterFreq(channel, data);
        }

        public void ResetAIFilterFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterFreq(channel);
        }

        /// <summary>
        /// Enumerated settings use the Api enum types directly, so a value outside the enum's named
        /// members is not rejected here.
        /// </summary>
        public void GetAIFilterResponse(string channel, out Api.FilterResponse1 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterResponse(channel, out data);
        }

        public void SetAIFilterResponse(string channel, Api.FilterResponse1 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterResponse(channel, data);
        }

        public void ResetAIFilterResponse(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterResponse(channel);
        }

        public void GetAIFilterOrder(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterOrder(channel, out data);
        }

        public void SetAIFilterOrder(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterOrder(channel, data);
        }

        public void ResetAIFilterOrder(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterOrder(channel);
        }

        /// <summary>
        /// Filter delay has only a getter in this part; the related delay units, removal and
        /// adjustment settings below each have get, set and reset.
        /// </summary>
        public void GetAIFilterDelay(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterDelay(channel, out data);
        }

        /// <summary>
        /// The units setting is separate from the delay value it describes; GetAIFilterDelay above
        /// returns the number without the units.
        /// </summary>
        public void GetAIFilterDelayUnits(string channel, out Api.DigitalWidthUnits4 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterDelayUnits(channel, out data);
        }

        public void SetAIFilterDelayUnits(string channel, Api.DigitalWidthUnits4 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterDelayUnits(channel, data);
        }

        public void ResetAIFilterDelayUnits(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterDelayUnits(channel);
        }

        /// <summary>
        /// Removing filter delay is one int flag per channel, forwarded like the other enable
        /// settings.
        /// </summary>
        public void GetAIRemoveFilterDelay(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRemoveFilterDelay(channel, out data);
        }

        public void SetAIRemoveFilterDelay(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIRemoveFilterDelay(channel, data);
        }

        public void ResetAIRemoveFilterDelay(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIRemoveFilterDelay(channel);
        }

        public void GetAIFilterDelayAdjustment(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIFilterDelayAdjustment(channel, out data);
        }

        public void SetAIFilterDelayAdjustment(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIFilterDelayAdjustment(channel, data);
        }

        public void ResetAIFilterDelayAdjustment(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIFilterDelayAdjustment(channel);
        }

        /// <summary>
        /// The window size is a uint, so negative sizes cannot be expressed; zero is passed through
        /// without a check here.
        /// </summary>
        public void GetAIAveragingWinSize(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIAveragingWinSize(channel, out data);
        }

        public void SetAIAveragingWinSize(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIAveragingWinSize(channel, data);
        }

        public void ResetAIAveragingWinSize(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIAveragingWinSize(channel);
        }

        /// <summary>
        /// Resolution units, resolution, raw sample size and raw sample justification are read-only
        /// in this part, with no setters or resets.
        /// </summary>
        public void GetAIResolutionUnits(string channel, out Api.ResolutionType1 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIResolutionUnits(channel, out data);
        }

        /// <summary>
        /// The resolution value comes back as a double without its units; read GetAIResolutionUnits
        /// as well to interpret it.
        /// </summary>
        public void GetAIResolution(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIResolution(channel, out data);
        }

        /// <summary>
        /// Raw sample size is a uint read straight from Attributes.Channel, with no conversion done
        /// here.
        /// </summary>
        public void GetAIRawSampSize(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRawSampSize(channel, out data);
        }

        public void GetAIRawSampJustification(string channel, out Api.DataJustification1 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRawSampJustification(channel, out data);
        }

        /// <summary>
        /// Timing mode has an enum form and a separate uint custom form below; each has its own
        /// get, set and reset.
        /// </summary>
        public void GetAIADCTimingMode(string channel, out Api.ADCTimingMode data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIADCTimingMode(channel, out data);
        }

        public void SetAIADCTimingMode(string channel, Api.ADCTimingMode data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIADCTimingMode(channel, data);
        }

        public void ResetAIADCTimingMode(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIADCTimingMode(channel);
        }

        /// <summary>
        /// The custom timing mode is a plain uint passed through with no range check in this layer.
        /// </summary>
        public void GetAIADCCustomTimingMode(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIADCCustomTimingMode(channel, out data);
        }

        public void SetAIADCCustomTimingMode(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIADCCustomTimingMode(channel, data);
        }

        public void ResetAIADCCustomTimingMode(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIADCCustomTimingMode(channel);
        }

        public void GetAIDitherEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDitherEnable(channel, out data);
        }

        public void SetAIDitherEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDitherEnable(channel, data);
        }

        public void ResetAIDitherEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDitherEnable(channel);
        }

        /// <summary>
        /// Whether valid calibration information exists is only read here; no setter or reset is
        /// offered for it.
        /// </summary>
        public void GetAIChanCalHasValidCalInfo(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalHasValidCalInfo(channel, out data);
        }

        public void GetAIChanCalEnableCal(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalEnableCal(channel, out data);
        }

        public void SetAIChanCalEnableCal(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalEnableCal(channel, data);
        }

        public void ResetAIChanCalEnableCal(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalEnableCal(channel);
        }

        public void GetAIChanCalApplyCalIfExp(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalApplyCalIfExp(channel, out data);
        }

        public void SetAIChanCalApplyCalIfExp(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalApplyCalIfExp(channel, data);
        }

        public void ResetAIChanCalApplyCalIfExp(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalApplyCalIfExp(channel);
        }

        /// <summary>
        /// The scale type is forwarded as an Api.ScaleType3, and this layer does not check it
        /// against the table or polynomial arrays below.
        /// </summary>
        public void GetAIChanCalScaleType(string channel, out Api.ScaleType3 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalScaleType(channel, out data);
        }

        public void SetAIChanCalScaleType(string channel, Api.ScaleType3 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalScaleType(channel, data);
        }

        public void ResetAIChanCalScaleType(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalScaleType(channel);
        }

        /// <summary>
        /// Pre-scaled and scaled table values are set by separate calls, so this class does not
        /// enforce matching lengths between the two arrays.
        /// </summary>
        public void GetAIChanCalTablePreScaledVals(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalTablePreScaledVals(channel, out data);
        }

        public void SetAIChanCalTablePreScaledVals(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalTablePreScaledVals(channel, data);
        }

        public void ResetAIChanCalTablePreScaledVals(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalTablePreScaledVals(channel);
        }

        public void GetAIChanCalTableScaledVals(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalTableScaledVals(channel, out data);
        }

        public void SetAIChanCalTableScaledVals(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalTableScaledVals(channel, data);
        }

        public void ResetAIChanCalTableScaledVals(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalTableScaledVals(channel);
        }

        /// <summary>
        /// Forward and reverse polynomial coefficients are independent arrays here, and nothing in
        /// this layer checks that one inverts the other.
        /// </summary>
        public void GetAIChanCalPolyForwardCoeff(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalPolyForwardCoeff(channel, out data);
        }

        public void SetAIChanCalPolyForwardCoeff(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalPolyForwardCoeff(channel, data);
        }

        public void ResetAIChanCalPolyForwardCoeff(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalPolyForwardCoeff(channel);
        }

        public void GetAIChanCalPolyReverseCoeff(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalPolyReverseCoeff(channel, out data);
        }

        public void SetAIChanCalPolyReverseCoeff(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalPolyReverseCoeff(channel, data);
        }

        public void ResetAIChanCalPolyReverseCoeff(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalPolyReverseCoeff(channel);
        }

        /// <summary>
        /// Operator name and description are plain strings passed through; null or empty strings
        /// are not filtered here.
        /// </summary>
        public void GetAIChanCalOperatorName(string channel, out string data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalOperatorName(channel, out data);
        }

        public void SetAIChanCalOperatorName(string channel, string data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalOperatorName(channel, data);
        }

        public void ResetAIChanCalOperatorName(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalOperatorName(channel);
        }

        public void GetAIChanCalDesc(string channel, out string data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalDesc(channel, out data);
        }

        public void SetAIChanCalDesc(string channel, string data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalDesc(channel, data);
        }

        public void ResetAIChanCalDesc(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalDesc(channel);
        }

        /// <summary>
        /// Verification reference values and acquired values are separate arrays with separate
        /// setters, and their lengths are not compared here.
        /// </summary>
        public void GetAIChanCalVerifRefVals(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalVerifRefVals(channel, out data);
        }

        public void SetAIChanCalVerifRefVals(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalVerifRefVals(channel, data);
        }

        public void ResetAIChanCalVerifRefVals(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalVerifRefVals(channel);
        }

        public void GetAIChanCalVerifAcqVals(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChanCalVerifAcqVals(channel, out data);
        }

        public void SetAIChanCalVerifAcqVals(string channel, double[] data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChanCalVerifAcqVals(channel, data);
        }

        public void ResetAIChanCalVerifAcqVals(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChanCalVerifAcqVals(channel);
        }

        /// <summary>
        /// High and low range limits are set one at a time, so this layer does not enforce high
        /// above low; ordering rules come from Attributes.Channel.
        /// </summary>
        public void GetAIRngHigh(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRngHigh(channel, out data);
        }

        public void SetAIRngHigh(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIRngHigh(channel, data);
        }

        public void ResetAIRngHigh(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIRngHigh(channel);
        }

        public void GetAIRngLow(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRngLow(channel, out data);
        }

        public void SetAIRngLow(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIRngLow(channel, data);
        }

        public void ResetAIRngLow(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIRngLow(channel);
        }

        /// <summary>
        /// The DC offset is forwarded as a raw double with no scaling in this class.
        /// </summary>
        public void GetAIDCOffset(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDCOffset(channel, out data);
        }

        public void SetAIDCOffset(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDCOffset(channel, data);
        }

        public void ResetAIDCOffset(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDCOffset(channel);
        }

        /// <summary>
        /// Gain is forwarded unchanged; zero or negative values are not rejected here.
        /// </summary>
        public void GetAIGain(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIGain(channel, out data);
        }

        public void SetAIGain(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIGain(channel, data);
        }

        public void ResetAIGain(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIGain(channel);
        }

        public void GetAISampAndHoldEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAISampAndHoldEnable(channel, out data);
        }

        public void SetAISampAndHoldEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAISampAndHoldEnable(channel, data);
        }

        public void ResetAISampAndHoldEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAISampAndHoldEnable(channel);
        }

        public void GetAIAutoZeroMode(string channel, out Api.AutoZeroType1 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIAutoZeroMode(channel, out data);
        }

        public void SetAIAutoZeroMode(string channel, Api.AutoZeroType1 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIAutoZeroMode(channel, data);
        }

        public void ResetAIAutoZeroMode(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIAutoZeroMode(channel);
        }

        public void GetAIChopEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIChopEnable(channel, out data);
        }

        public void SetAIChopEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIChopEnable(channel, data);
        }

        public void ResetAIChopEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIChopEnable(channel);
        }

        /// <summary>
        /// The maximum transfer rate is a double passed straight through; its units are not
        /// converted in this layer.
        /// </summary>
        public void GetAIDataXferMaxRate(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDataXferMaxRate(channel, out data);
        }

        public void SetAIDataXferMaxRate(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDataXferMaxRate(channel, data);
        }

        public void ResetAIDataXferMaxRate(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDataXferMaxRate(channel);
        }

        /// <summary>
        /// Mechanism and request condition are separate enum settings, so a combination is judged
        /// by Attributes.Channel, not here.
        /// </summary>
        public void GetAIDataXferMech(string channel, out Api.DataTransferMechanism data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDataXferMech(channel, out data);
        }

        public void SetAIDataXferMech(string channel, Api.DataTransferMechanism data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDataXferMech(channel, data);
        }

        public void ResetAIDataXferMech(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDataXferMech(channel);
        }

        public void GetAIDataXferReqCond(string channel, out Api.InputDataTransferCondition data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDataXferReqCond(channel, out data);
        }

        public void SetAIDataXferReqCond(string channel, Api.InputDataTransferCondition data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDataXferReqCond(channel, data);
        }

        public void ResetAIDataXferReqCond(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDataXferReqCond(channel);
        }

        /// <summary>
        /// The custom threshold is a uint with no range check in this class.
        /// </summary>
        public void GetAIDataXferCustomThreshold(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDataXferCustomThreshold(channel, out data);
        }

        public void SetAIDataXferCustomThreshold(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIDataXferCustomThreshold(channel, data);
        }

        public void ResetAIDataXferCustomThreshold(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIDataXferCustomThreshold(channel);
        }

        /// <summary>
        /// USB transfer request size and count are separate uint settings, each with its own get,
        /// set and reset.
        /// </summary>
        public void GetAIUsbXferReqSize(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIUsbXferReqSize(channel, out data);
        }

        public void SetAIUsbXferReqSize(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIUsbXferReqSize(channel, data);
        }

        public void ResetAIUsbXferReqSize(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIUsbXferReqSize(channel);
        }

        public void GetAIUsbXferReqCount(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIUsbXferReqCount(channel, out data);
        }

        public void SetAIUsbXferReqCount(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIUsbXferReqCount(channel, data);
        }

        public void ResetAIUsbXferReqCount(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIUsbXferReqCount(channel);
        }

        public void GetAIMemMapEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIMemMapEnable(channel, out data);
        }

        public void SetAIMemMapEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIMemMapEnable(channel, data);
        }

        public void ResetAIMemMapEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIMemMapEnable(channel);
        }

        /// <summary>
        /// Compression type and the compressed sample size below are independent calls; this layer
        /// does not tie them together.
        /// </summary>
        public void GetAIRawDataCompressionType(string channel, out Api.RawDataCompressionType data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIRawDataCompressionType(channel, out data);
        }

        public void SetAIRawDataCompressionType(string channel, Api.RawDataCompressionType data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIRawDataCompressionType(channel, data);
        }

        public void ResetAIRawDataCompressionType(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIRawDataCompressionType(channel);
        }

        /// <summary>
        /// The compressed sample size is a uint; values larger than the raw sample size are not
        /// caught here.
        /// </summary>
        public void GetAILossyLSBRemovalCompressedSampSize(string channel, out uint data)
        {
            // Call the attribute method
            Attributes.Channel.GetAILossyLSBRemovalCompressedSampSize(channel, out data);
        }

        public void SetAILossyLSBRemovalCompressedSampSize(string channel, uint data)
        {
            // Call the attribute method
            Attributes.Channel.SetAILossyLSBRemovalCompressedSampSize(channel, data);
        }

        public void ResetAILossyLSBRemovalCompressedSampSize(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAILossyLSBRemovalCompressedSampSize(channel);
        }

        /// <summary>
        /// Device scaling coefficients are read-only in this part; the array comes back exactly as
        /// Attributes.Channel provides it.
        /// </summary>
        public void GetAIDevScalingCoeff(string channel, out double[] data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIDevScalingCoeff(channel, out data);
        }

        public void GetAIEnhancedAliasRejectionEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIEnhancedAliasRejectionEnable(channel, out data);
        }

        public void SetAIEnhancedAliasRejectionEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIEnhancedAliasRejectionEnable(channel, data);
        }

        public void ResetAIEnhancedAliasRejectionEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIEnhancedAliasRejectionEnable(channel);
        }

        public void GetAIOpenChanDetectEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIOpenChanDetectEnable(channel, out data);
        }

        public void SetAIOpenChanDetectEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIOpenChanDetectEnable(channel, data);
        }

        public void ResetAIOpenChanDetectEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIOpenChanDetectEnable(channel);
        }

        /// <summary>
        /// Upper and lower fault limits are set separately, so this class does not require upper to
        /// be above lower.
        /// </summary>
        public void GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIInputLimitsFaultDetectUpperLimit(channel, out data);
        }

        public void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIInputLimitsFaultDetectUpperLimit(channel, data);
        }

        public void ResetAIInputLimitsFaultDetectUpperLimit(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIInputLimitsFaultDetectUpperLimit(channel);
        }

        public void GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIInputLimitsFaultDetectLowerLimit(channel, out data);
        }

        public void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIInputLimitsFaultDetectLowerLimit(channel, data);
        }

        public void ResetAIInputLimitsFaultDetectLowerLimit(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIInputLimitsFaultDetectLowerLimit(channel);
        }

        /// <summary>
        /// The enable flag is separate from the two limits above, so limits can be changed whether
        /// detection is on or off.
        /// </summary>
        public void GetAIInputLimitsFaultDetectEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIInputLimitsFaultDetectEnable(channel, out data);
        }

        public void SetAIInputLimitsFaultDetectEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIInputLimitsFaultDetectEnable(channel, data);
        }

        public void ResetAIInputLimitsFaultDetectEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIInputLimitsFaultDetectEnable(channel);
        }

        public void GetAIPowerSupplyFaultDetectEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIPowerSupplyFaultDetectEnable(channel, out data);
        }

        public void SetAIPowerSupplyFaultDetectEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIPowerSupplyFaultDetectEnable(channel, data);
        }

        public void ResetAIPowerSupplyFaultDetectEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIPowerSupplyFaultDetectEnable(channel);
        }

        public void GetAIOvercurrentDetectEnable(string channel, out int data)
        {
            // Call the attribute method
            Attributes.Channel.GetAIOvercurrentDetectEnable(channel, out data);
        }

        public void SetAIOvercurrentDetectEnable(string channel, int data)
        {
            // Call the attribute method
            Attributes.Channel.SetAIOvercurrentDetectEnable(channel, data);
        }

        public void ResetAIOvercurrentDetectEnable(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAIOvercurrentDetectEnable(channel);
        }

        /// <summary>
        /// AO maximum and minimum are set independently, and this layer does not check their order.
        /// </summary>
        public void GetAOMax(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOMax(channel, out data);
        }

        public void SetAOMax(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOMax(channel, data);
        }

        public void ResetAOMax(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOMax(channel);
        }

        public void GetAOMin(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOMin(channel, out data);
        }

        public void SetAOMin(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOMin(channel, data);
        }

        public void ResetAOMin(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOMin(channel);
        }

        /// <summary>
        /// The custom scale name is a string forwarded as is; no lookup or check that the scale
        /// exists happens here.
        /// </summary>
        public void GetAOCustomScaleName(string channel, out string data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOCustomScaleName(channel, out data);
        }

        public void SetAOCustomScaleName(string channel, string data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOCustomScaleName(channel, data);
        }

        public void ResetAOCustomScaleName(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOCustomScaleName(channel);
        }

        /// <summary>
        /// Output type is read-only in this part; the voltage and current unit settings that follow
        /// each have get, set and reset.
        /// </summary>
        public void GetAOOutputType(string channel, out Api.AOOutputChannelType data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOOutputType(channel, out data);
        }

        public void GetAOVoltageUnits(string channel, out Api.VoltageUnits2 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOVoltageUnits(channel, out data);
        }

        public void SetAOVoltageUnits(string channel, Api.VoltageUnits2 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOVoltageUnits(channel, data);
        }

        public void ResetAOVoltageUnits(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOVoltageUnits(channel);
        }

        /// <summary>
        /// The current limit is a double passed straight through, with no sign or range check here.
        /// </summary>
        public void GetAOVoltageCurrentLimit(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOVoltageCurrentLimit(channel, out data);
        }

        public void SetAOVoltageCurrentLimit(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOVoltageCurrentLimit(channel, data);
        }

        public void ResetAOVoltageCurrentLimit(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOVoltageCurrentLimit(channel);
        }

        public void GetAOCurrentUnits(string channel, out Api.CurrentUnits1 data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOCurrentUnits(channel, out data);
        }

        public void SetAOCurrentUnits(string channel, Api.CurrentUnits1 data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOCurrentUnits(channel, data);
        }

        public void ResetAOCurrentUnits(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOCurrentUnits(channel);
        }

        /// <summary>
        /// Function generator type, frequency, amplitude, offset and duty cycle are each set with
        /// their own call, so this layer applies no rule across them.
        /// </summary>
        public void GetAOFuncGenType(string channel, out Api.FuncGenType data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenType(channel, out data);
        }

        public void SetAOFuncGenType(string channel, Api.FuncGenType data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenType(channel, data);
        }

        public void ResetAOFuncGenType(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenType(channel);
        }

        public void GetAOFuncGenFreq(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenFreq(channel, out data);
        }

        public void SetAOFuncGenFreq(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenFreq(channel, data);
        }

        public void ResetAOFuncGenFreq(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenFreq(channel);
        }

        public void GetAOFuncGenAmplitude(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenAmplitude(channel, out data);
        }

        public void SetAOFuncGenAmplitude(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenAmplitude(channel, data);
        }

        public void ResetAOFuncGenAmplitude(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenAmplitude(channel);
        }

        public void GetAOFuncGenOffset(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenOffset(channel, out data);
        }

        public void SetAOFuncGenOffset(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenOffset(channel, data);
        }

        public void ResetAOFuncGenOffset(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenOffset(channel);
        }

        /// <summary>
        /// Duty cycle is a double with no range check in this class.
        /// </summary>
        public void GetAOFuncGenSquareDutyCycle(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenSquareDutyCycle(channel, out data);
        }

        public void SetAOFuncGenSquareDutyCycle(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenSquareDutyCycle(channel, data);
        }

        public void ResetAOFuncGenSquareDutyCycle(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenSquareDutyCycle(channel);
        }

        /// <summary>
        /// Modulation type and FM deviation are separate settings; the deviation is forwarded
        /// whatever modulation type is active.
        /// </summary>
        public void GetAOFuncGenModulationType(string channel, out Api.ModulationType data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenModulationType(channel, out data);
        }

        public void SetAOFuncGenModulationType(string channel, Api.ModulationType data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenModulationType(channel, data);
        }

        public void ResetAOFuncGenModulationType(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenModulationType(channel);
        }

        public void GetAOFuncGenFMDeviation(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOFuncGenFMDeviation(channel, out data);
        }

        public void SetAOFuncGenFMDeviation(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOFuncGenFMDeviation(channel, data);
        }

        public void ResetAOFuncGenFMDeviation(string channel)
        {
            // Call the attribute method
            Attributes.Channel.ResetAOFuncGenFMDeviation(channel);
        }

        /// <summary>
        /// Output impedance has only get and set in this part, with no reset method.
        /// </summary>
        public void GetAOOutputImpedance(string channel, out double data)
        {
            // Call the attribute method
            Attributes.Channel.GetAOOutputImpedance(channel, out data);
        }

        public void SetAOOutputImpedance(string channel, double data)
        {
            // Call the attribute method
            Attributes.Channel.SetAOOutputImpedance(channel, data);
        }
    }
}
