/*
 * Exposes the per-channel analog input attributes of a task (attenuation, excitation, sensor
 * power, thermocouple, lowpass and digital filtering, filter delay, averaging, resolution, raw
 * sample format and ADC timing) as Get, Set and Reset methods on DaqTask. Each method encodes the
 * channel name with Utf8.ConvertString, calls the matching Native function with the task's handle,
 * and passes the returned status to DaqException.ThrowOnError together with the logger. Getters
 * assign their out parameter before handing it to the native call by ref, and setters pass the
 * value straight through. Most attributes have all three methods. AIFilterDelay,
 * AIResolutionUnits, AIResolution, AIRawSampSize and AIRawSampJustification have only a getter.
 * The coefficient getter differs from the rest: it asks for the array length first, then calls
 * again with a buffer of that size.
 */
using System.Security;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        #region Internal Methods

        #region AIAtten

        #region GetAIAtten

        /// <summary>
        /// Reads the attenuation of the named channel into data as a double. Like every getter
        /// here, it is virtual, so a derived type can override it.
        /// </summary>
        public virtual void GetAIAtten(string channel, out double data)
        {
            // The channel string is encoded on each call rather than cached, so each method is
            // independent of any earlier call and can be called in any order.
            byte[] channelBuffer = Utf8.ConvertString(channel);
            // C# requires an out parameter to be definitely assigned before it is passed as ref,
            // so the zero start value is needed for the code to compile. It is also what data
            // holds if the native call leaves the value unwritten.
            data = 0.0;
            // The native call writes through the ref and returns a status code. That status, not
            // data, is what DaqException.ThrowOnError inspects, and the logger is handed along
            // with it.
            DaqException.ThrowOnError(Native.DAQmxGetAIAtten(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIAtten

        /// <summary>
        /// Writes a new attenuation for the channel. The double goes to DAQmxSetAIAtten unchanged,
        /// with no range check on this side, so any range rule is left to the native layer's status
        /// code.
        /// </summary>
        public virtual void SetAIAtten(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAtten(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIAtten

        /// <summary>
        /// Asks the native layer to reset the channel's attenuation. No value is passed, and only
        /// the status comes back.
        /// </summary>
        public virtual void ResetAIAtten(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAtten(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIAtten

        #region AIProbeAtten
                
        #region GetAIProbeAtten
        
        /// <summary>
        /// Reads the probe attenuation of the channel as a double, using the same start-at-zero and
        /// status-check steps as GetAIAtten, through DAQmxGetAIProbeAtten.
        /// </summary>
        public virtual void GetAIProbeAtten(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIProbeAtten(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIProbeAtten
        
        /// <summary>
        /// Passes the new probe attenuation to the native layer unchanged, and reports failure only
        /// through the returned status.
        /// </summary>
        public virtual void SetAIProbeAtten(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIProbeAtten(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIProbeAtten
        
        /// <summary>
        /// Resets the channel's probe attenuation via DAQmxResetAIProbeAtten. The task handle
        /// identifies the task, and the encoded channel picks the channel within it.
        /// </summary>
        public virtual void ResetAIProbeAtten(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIProbeAtten(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIProbeAtten

        #region AIExcitDCorAC

        #region GetAIExcitDCorAC
        
        /// <summary>
        /// Reads whether excitation is DC or AC into an ExcitationDCorAC value.
        /// </summary>
        public virtual void GetAIExcitDCorAC(string channel, out ExcitationDCorAC data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            // This getter starts from the named member ExcitationDCorAC.DC, while the other enum
            // getters start from default(...). That difference matters only if the native call
            // leaves the value unwritten.
            data = ExcitationDCorAC.DC;
            DaqException.ThrowOnError(Native.DAQmxGetAIExcitDCorAC(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIExcitDCorAC
        
        /// <summary>
        /// Sends an ExcitationDCorAC value to the native layer as it stands. An enum value outside
        /// the defined members is not rejected here.
        /// </summary>
        public virtual void SetAIExcitDCorAC(string channel, ExcitationDCorAC data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitDCorAC(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIExcitDCorAC
        
        /// <summary>
        /// Resets the DC-or-AC excitation setting of the channel through DAQmxResetAIExcitDCorAC.
        /// </summary>
        public virtual void ResetAIExcitDCorAC(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIExcitDCorAC(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIExcitDCorAC

        #region AIExcitVoltageOrCurrent
                
        #region GetAIExcitVoltageOrCurrent
        
        /// <summary>
        /// Reads whether excitation is voltage or current as an ExcitationVoltageOrCurrent value.
        /// </summary>
        public virtual void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            // default(ExcitationVoltageOrCurrent) is the enum's zero value, which need not be one
            // of its named members. It only satisfies the ref assignment rule before the native
            // call.
            data = default(ExcitationVoltageOrCurrent);
            DaqException.ThrowOnError(Native.DAQmxGetAIExcitVoltageOrCurrent(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIExcitVoltageOrCurrent
        
        /// <summary>
        /// Writes the voltage-or-current excitation choice for the channel, passing the enum
        /// through to DAQmxSetAIExcitVoltageOrCurrent.
        /// </summary>
        public virtual void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitVoltageOrCurrent(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIExcitVoltageOrCurrent
        
        /// <summary>
        /// Resets the voltage-or-current excitation choice for the channel. Only the status comes
        /// back.
        /// </summary>
        public virtual void ResetAIExcitVoltageOrCurrent(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIExcitVoltageOrCurrent(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIExcitVoltageOrCurrent

        #region AIExcitIdleOutputBehavior
                
        #region GetAIExcitIdleOutputBehavior
        
        /// <summary>
        /// Reads the excitation idle output behavior of the channel as an
        /// ExcitationIdleOutputBehavior, starting from the enum's zero value.
        /// </summary>
        public virtual void GetAIExcitIdleOutputBehavior(string channel, out ExcitationIdleOutputBehavior data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(ExcitationIdleOutputBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetAIExcitIdleOutputBehavior(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIExcitIdleOutputBehavior
        
        /// <summary>
        /// Writes the idle output behavior for excitation. The enum goes to the native layer
        /// unchanged.
        /// </summary>
        public virtual void SetAIExcitIdleOutputBehavior(string channel, ExcitationIdleOutputBehavior data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitIdleOutputBehavior(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIExcitIdleOutputBehavior
        
        /// <summary>
        /// Resets the idle output behavior setting through DAQmxResetAIExcitIdleOutputBehavior.
        /// </summary>
        public virtual void ResetAIExcitIdleOutputBehavior(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIExcitIdleOutputBehavior(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIExcitIdleOutputBehavior

        #region AIACExcitFreq
                
        #region GetAIACExcitFreq
        
        /// <summary>
        /// Reads the AC excitation frequency of the channel as a double. A zero result is
        /// ambiguous: it can be the native value or the untouched start value.
        /// </summary>
        public virtual void GetAIACExcitFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIACExcitFreq
        
        /// <summary>
        /// Writes the AC excitation frequency. Zero, negative or non-finite doubles are not
        /// filtered here and go to the native layer as given.
        /// </summary>
        public virtual void SetAIACExcitFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIACExcitFreq
        
        /// <summary>
        /// Resets the AC excitation frequency attribute of the channel.
        /// </summary>
        public virtual void ResetAIACExcitFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIACExcitFreq

        #region AIACExcitSyncEnable
                
        #region GetAIACExcitSyncEnable
        
        /// <summary>
        /// Reads the AC excitation sync enable flag as an int, because the native getter takes ref
        /// int. Callers compare it against zero themselves.
        /// </summary>
        public virtual void GetAIACExcitSyncEnable(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            // Zero is written first so that the out parameter is assigned before it is passed by
            // ref.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitSyncEnable(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIACExcitSyncEnable
        
        /// <summary>
        /// Writes the sync enable flag as an int. Any int, not just 0 or 1, is passed through
        /// unchanged.
        /// </summary>
        public virtual void SetAIACExcitSyncEnable(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitSyncEnable(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIACExcitSyncEnable
        
        /// <summary>
        /// Resets the AC excitation sync enable flag for the channel.
        /// </summary>
        public virtual void ResetAIACExcitSyncEnable(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitSyncEnable(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIACExcitSyncEnable

        #region AIACExcitWireMode
                
        #region GetAIACExcitWireMode
        
        /// <summary>
        /// Reads the AC excitation wire mode into an ACExcitWireMode value, starting from
        /// default(ACExcitWireMode).
        /// </summary>
        public virtual void GetAIACExcitWireMode(string channel, out ACExcitWireMode data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(ACExcitWireMode);
            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitWireMode(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIACExcitWireMode
        
        /// <summary>
        /// Writes the AC excitation wire mode, passing the enum to DAQmxSetAIACExcitWireMode.
        /// </summary>
        public virtual void SetAIACExcitWireMode(string channel, ACExcitWireMode data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitWireMode(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIACExcitWireMode
        
        /// <summary>
        /// Resets the AC excitation wire mode of the channel through the native layer.
        /// </summary>
        public virtual void ResetAIACExcitWireMode(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitWireMode(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIACExcitWireMode

        #region AISensorPowerVoltage
                
        #region GetAISensorPowerVoltage
        
        /// <summary>
        /// Reads the sensor power voltage of the channel as a double through
        /// DAQmxGetAISensorPowerVoltage.
        /// </summary>
        public virtual void GetAISensorPowerVoltage(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerVoltage(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAISensorPowerVoltage
        
        /// <summary>
        /// Writes the sensor power voltage. The double reaches the native layer unchanged, and any
        /// rejection shows up only in the returned status.
        /// </summary>
        public virtual void SetAISensorPowerVoltage(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerVoltage(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAISensorPowerVoltage
        
        /// <summary>
        /// Resets the sensor power voltage attribute of the channel.
        /// </summary>
        public virtual void ResetAISensorPowerVoltage(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerVoltage(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AISensorPowerVoltage

        #region AISensorPowerCfg
                
        #region GetAISensorPowerCfg
        
        /// <summary>
        /// Reads the sensor power configuration as a SensorPowerCfg, starting from the enum's zero
        /// value before the by-ref native call.
        /// </summary>
        public virtual void GetAISensorPowerCfg(string channel, out SensorPowerCfg data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(SensorPowerCfg);
            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerCfg(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAISensorPowerCfg
        
        /// <summary>
        /// Writes the sensor power configuration enum for the channel.
        /// </summary>
        public virtual void SetAISensorPowerCfg(string channel, SensorPowerCfg data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerCfg(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAISensorPowerCfg
        
        /// <summary>
        /// Resets the sensor power configuration of the channel through DAQmxResetAISensorPowerCfg.
        /// </summary>
        public virtual void ResetAISensorPowerCfg(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerCfg(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AISensorPowerCfg

        #region AISensorPowerType
                
        #region GetAISensorPowerType
        
        /// <summary>
        /// Reads the sensor power type into a SensorPowerType value. It follows the same
        /// default-then-ref pattern as the other enum getters.
        /// </summary>
        public virtual void GetAISensorPowerType(string channel, out SensorPowerType data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(SensorPowerType);
            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerType(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAISensorPowerType
        
        /// <summary>
        /// Writes the sensor power type for the channel as the given enum value.
        /// </summary>
        public virtual void SetAISensorPowerType(string channel, SensorPowerType data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerType(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAISensorPowerType
        
        /// <summary>
        /// Resets the sensor power type attribute for the channel.
        /// </summary>
        public virtual void ResetAISensorPowerType(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerType(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AISensorPowerType

        #region AIOpenThrmcplDetectEnable
                
        #region GetAIOpenThrmcplDetectEnable
        
        /// <summary>
        /// Reads the open thermocouple detection enable flag as an int, through
        /// DAQmxGetAIOpenThrmcplDetectEnable.
        /// </summary>
        public virtual void GetAIOpenThrmcplDetectEnable(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIOpenThrmcplDetectEnable(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIOpenThrmcplDetectEnable
        
        /// <summary>
        /// Writes the open thermocouple detection flag. The int is forwarded exactly as given.
        /// </summary>
        public virtual void SetAIOpenThrmcplDetectEnable(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIOpenThrmcplDetectEnable(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIOpenThrmcplDetectEnable
        
        /// <summary>
        /// Resets the open thermocouple detection flag of the channel.
        /// </summary>
        public virtual void ResetAIOpenThrmcplDetectEnable(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIOpenThrmcplDetectEnable(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIOpenThrmcplDetectEnable

        #region AIThrmcplLeadOffsetVoltage
                
        #region GetAIThrmcplLeadOffsetVoltage
        
        /// <summary>
        /// Reads the thermocouple lead offset voltage of the channel as a double.
        /// </summary>
        public virtual void GetAIThrmcplLeadOffsetVoltage(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplLeadOffsetVoltage(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIThrmcplLeadOffsetVoltage
        
        /// <summary>
        /// Writes the thermocouple lead offset voltage. Negative values are passed through, since
        /// no sign check happens on this side.
        /// </summary>
        public virtual void SetAIThrmcplLeadOffsetVoltage(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplLeadOffsetVoltage(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIThrmcplLeadOffsetVoltage
        
        /// <summary>
        /// Resets the thermocouple lead offset voltage through the native reset function.
        /// </summary>
        public virtual void ResetAIThrmcplLeadOffsetVoltage(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplLeadOffsetVoltage(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIThrmcplLeadOffsetVoltage

        #region AILowpassEnable
                
        #region GetAILowpassEnable
        
        /// <summary>
        /// Reads the lowpass enable flag of the channel as an int that starts at zero.
        /// </summary>
        public virtual void GetAILowpassEnable(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassEnable(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassEnable
        
        /// <summary>
        /// Writes the lowpass enable flag as an int via DAQmxSetAILowpassEnable.
        /// </summary>
        public virtual void SetAILowpassEnable(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassEnable(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassEnable
        
        /// <summary>
        /// Resets the lowpass enable flag of the channel.
        /// </summary>
        public virtual void ResetAILowpassEnable(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassEnable(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassEnable

        #region AILowpassCutoffFreq
                
        #region GetAILowpassCutoffFreq
        
        /// <summary>
        /// Reads the lowpass cutoff frequency as a double through DAQmxGetAILowpassCutoffFreq.
        /// </summary>
        public virtual void GetAILowpassCutoffFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassCutoffFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassCutoffFreq
        
        /// <summary>
        /// Writes the lowpass cutoff frequency. The value is not rounded or checked before it
        /// reaches the native layer.
        /// </summary>
        public virtual void SetAILowpassCutoffFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassCutoffFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassCutoffFreq
        
        /// <summary>
        /// Resets the lowpass cutoff frequency of the channel.
        /// </summary>
        public virtual void ResetAILowpassCutoffFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassCutoffFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassCutoffFreq

        #region AILowpassSwitchCapClkSrc
                
        #region GetAILowpassSwitchCapClkSrc
        
        /// <summary>
        /// Reads the lowpass switched-capacitor clock source as a SourceSelection, starting from
        /// default(SourceSelection).
        /// </summary>
        public virtual void GetAILowpassSwitchCapClkSrc(string channel, out SourceSelection data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapClkSrc(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassSwitchCapClkSrc
        
        /// <summary>
        /// Writes the switched-capacitor clock source enum for the channel's lowpass filter.
        /// </summary>
        public virtual void SetAILowpassSwitchCapClkSrc(string channel, SourceSelection data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapClkSrc(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassSwitchCapClkSrc
        
        /// <summary>
        /// Resets the lowpass switched-capacitor clock source selection.
        /// </summary>
        public virtual void ResetAILowpassSwitchCapClkSrc(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapClkSrc(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassSwitchCapClkSrc

        #region AILowpassSwitchCapExtClkFreq
                
        #region GetAILowpassSwitchCapExtClkFreq
        
        /// <summary>
        /// Reads the external clock frequency for the lowpass switched-capacitor clock as a double.
        /// </summary>
        public virtual void GetAILowpassSwitchCapExtClkFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapExtClkFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassSwitchCapExtClkFreq
        
        /// <summary>
        /// Writes the external clock frequency of the switched-capacitor lowpass clock as the given
        /// double.
        /// </summary>
        public virtual void SetAILowpassSwitchCapExtClkFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapExtClkFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassSwitchCapExtClkFreq
        
        /// <summary>
        /// Resets the external switched-capacitor clock frequency of the channel.
        /// </summary>
        public virtual void ResetAILowpassSwitchCapExtClkFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapExtClkFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassSwitchCapExtClkFreq

        #region AILowpassSwitchCapExtClkDiv
                
        #region GetAILowpassSwitchCapExtClkDiv
        
        /// <summary>
        /// Reads the external clock divisor as a uint, so the result is never negative. The zero
        /// start value also fits uint.
        /// </summary>
        public virtual void GetAILowpassSwitchCapExtClkDiv(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapExtClkDiv(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassSwitchCapExtClkDiv
        
        /// <summary>
        /// Writes the external clock divisor. The uint type rules out negatives at compile time,
        /// but zero is still passed if the caller gives it.
        /// </summary>
        public virtual void SetAILowpassSwitchCapExtClkDiv(string channel, uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapExtClkDiv(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassSwitchCapExtClkDiv
        
        /// <summary>
        /// Resets the external switched-capacitor clock divisor.
        /// </summary>
        public virtual void ResetAILowpassSwitchCapExtClkDiv(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapExtClkDiv(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassSwitchCapExtClkDiv

        #region AILowpassSwitchCapOutClkDiv
                
        #region GetAILowpassSwitchCapOutClkDiv
        
        /// <summary>
        /// Reads the switched-capacitor output clock divisor as a uint through
        /// DAQmxGetAILowpassSwitchCapOutClkDiv.
        /// </summary>
        public virtual void GetAILowpassSwitchCapOutClkDiv(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapOutClkDiv(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAILowpassSwitchCapOutClkDiv
        
        /// <summary>
        /// Writes the output clock divisor unchanged to the native layer.
        /// </summary>
        public virtual void SetAILowpassSwitchCapOutClkDiv(string channel, uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapOutClkDiv(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAILowpassSwitchCapOutClkDiv
        
        /// <summary>
        /// Resets the output clock divisor of the channel.
        /// </summary>
        public virtual void ResetAILowpassSwitchCapOutClkDiv(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapOutClkDiv(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AILowpassSwitchCapOutClkDiv

        #region AIDigFltrEnable
                
        #region GetAIDigFltrEnable
        
        /// <summary>
        /// Reads the digital filter enable flag as an int that starts at zero.
        /// </summary>
        public virtual void GetAIDigFltrEnable(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrEnable(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrEnable
        
        /// <summary>
        /// Writes the digital filter enable flag for the channel as an int.
        /// </summary>
        public virtual void SetAIDigFltrEnable(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrEnable(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrEnable
        
        /// <summary>
        /// Resets the digital filter enable flag.
        /// </summary>
        public virtual void ResetAIDigFltrEnable(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrEnable(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrEnable

        #region AIDigFltrType
                
        #region GetAIDigFltrType
        
        /// <summary>
        /// Reads the digital filter type into a FilterType2 value, starting from that enum's zero
        /// value.
        /// </summary>
        public virtual void GetAIDigFltrType(string channel, out FilterType2 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(FilterType2);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrType(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrType
        
        /// <summary>
        /// Writes the digital filter type, passing the FilterType2 value through.
        /// </summary>
        public virtual void SetAIDigFltrType(string channel, FilterType2 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrType(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrType
        
        /// <summary>
        /// Resets the digital filter type of the channel.
        /// </summary>
        public virtual void ResetAIDigFltrType(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrType(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrType

        #region AIDigFltrResponse
                
        #region GetAIDigFltrResponse
        
        /// <summary>
        /// Reads the digital filter response as a FilterResponse. This is a different enum from the
        /// FilterResponse1 used by GetAIFilterResponse.
        /// </summary>
        public virtual void GetAIDigFltrResponse(string channel, out FilterResponse data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(FilterResponse);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrResponse(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrResponse
        
        /// <summary>
        /// Writes the digital filter response, a FilterResponse value, to the native layer.
        /// </summary>
        public virtual void SetAIDigFltrResponse(string channel, FilterResponse data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrResponse(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrResponse
        
        /// <summary>
        /// Resets the digital filter response setting of the channel.
        /// </summary>
        public virtual void ResetAIDigFltrResponse(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrResponse(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrResponse

        #region AIDigFltrOrder
                
        #region GetAIDigFltrOrder
        
        /// <summary>
        /// Reads the digital filter order as a uint through DAQmxGetAIDigFltrOrder.
        /// </summary>
        public virtual void GetAIDigFltrOrder(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrOrder(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrOrder
        
        /// <summary>
        /// Writes the digital filter order as a uint. No upper bound is checked on this side.
        /// </summary>
        public virtual void SetAIDigFltrOrder(string channel, uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrOrder(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrOrder
        
        /// <summary>
        /// Resets the digital filter order of the channel.
        /// </summary>
        public virtual void ResetAIDigFltrOrder(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrOrder(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrOrder

        #region AIDigFltrLowpassCutoffFreq
                
        #region GetAIDigFltrLowpassCutoffFreq
        
        /// <summary>
        /// Reads the digital lowpass cutoff frequency as a double.
        /// </summary>
        public virtual void GetAIDigFltrLowpassCutoffFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrLowpassCutoffFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrLowpassCutoffFreq
        
        /// <summary>
        /// Writes the digital lowpass cutoff frequency for the channel.
        /// </summary>
        public virtual void SetAIDigFltrLowpassCutoffFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrLowpassCutoffFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrLowpassCutoffFreq
        
        /// <summary>
        /// Resets the digital lowpass cutoff frequency.
        /// </summary>
        public virtual void ResetAIDigFltrLowpassCutoffFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrLowpassCutoffFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrLowpassCutoffFreq

        #region AIDigFltrHighpassCutoffFreq
                
        #region GetAIDigFltrHighpassCutoffFreq
        
        /// <summary>
        /// Reads the digital highpass cutoff frequency as a double, through
        /// DAQmxGetAIDigFltrHighpassCutoffFreq.
        /// </summary>
        public virtual void GetAIDigFltrHighpassCutoffFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrHighpassCutoffFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrHighpassCutoffFreq
        
        /// <summary>
        /// Writes the digital highpass cutoff frequency unchanged.
        /// </summary>
        public virtual void SetAIDigFltrHighpassCutoffFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrHighpassCutoffFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrHighpassCutoffFreq
        
        /// <summary>
        /// Resets the digital highpass cutoff frequency of the channel.
        /// </summary>
        public virtual void ResetAIDigFltrHighpassCutoffFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrHighpassCutoffFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrHighpassCutoffFreq

        #region AIDigFltrBandpassCenterFreq
                
        #region GetAIDigFltrBandpassCenterFreq
        
        /// <summary>
        /// Reads the digital bandpass center frequency as a double.
        /// </summary>
        public virtual void GetAIDigFltrBandpassCenterFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrBandpassCenterFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrBandpassCenterFreq
        
        /// <summary>
        /// Writes the digital bandpass center frequency. It is set independently of the bandpass
        /// width, and nothing here checks the two against each other.
        /// </summary>
        public virtual void SetAIDigFltrBandpassCenterFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrBandpassCenterFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrBandpassCenterFreq
        
        /// <summary>
        /// Resets the digital bandpass center frequency.
        /// </summary>
        public virtual void ResetAIDigFltrBandpassCenterFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrBandpassCenterFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrBandpassCenterFreq

        #region AIDigFltrBandpassWidth
                
        #region GetAIDigFltrBandpassWidth
        
        /// <summary>
        /// Reads the digital bandpass width as a double through DAQmxGetAIDigFltrBandpassWidth.
        /// </summary>
        public virtual void GetAIDigFltrBandpassWidth(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrBandpassWidth(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrBandpassWidth
        
        /// <summary>
        /// Writes the digital bandpass width for the channel as the given double.
        /// </summary>
        public virtual void SetAIDigFltrBandpassWidth(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrBandpassWidth(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrBandpassWidth
        
        /// <summary>
        /// Resets the digital bandpass width.
        /// </summary>
        public virtual void ResetAIDigFltrBandpassWidth(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrBandpassWidth(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrBandpassWidth

        #region AIDigFltrNotchCenterFreq
                
        #region GetAIDigFltrNotchCenterFreq
        
        /// <summary>
        /// Reads the digital notch center frequency as a double.
        /// </summary>
        public virtual void GetAIDigFltrNotchCenterFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrNotchCenterFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrNotchCenterFreq
        
        /// <summary>
        /// Writes the digital notch center frequency. As with the bandpass pair, center and width
        /// are set by separate calls.
        /// </summary>
        public virtual void SetAIDigFltrNotchCenterFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrNotchCenterFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrNotchCenterFreq
        
        /// <summary>
        /// Resets the digital notch center frequency of the channel.
        /// </summary>
        public virtual void ResetAIDigFltrNotchCenterFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrNotchCenterFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrNotchCenterFreq

        #region AIDigFltrNotchWidth
                
        #region GetAIDigFltrNotchWidth
        
        /// <summary>
        /// Reads the digital notch width as a double through DAQmxGetAIDigFltrNotchWidth.
        /// </summary>
        public virtual void GetAIDigFltrNotchWidth(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrNotchWidth(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIDigFltrNotchWidth
        
        /// <summary>
        /// Writes the digital notch width unchanged to the native layer.
        /// </summary>
        public virtual void SetAIDigFltrNotchWidth(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrNotchWidth(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIDigFltrNotchWidth
        
        /// <summary>
        /// Resets the digital notch width.
        /// </summary>
        public virtual void ResetAIDigFltrNotchWidth(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrNotchWidth(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrNotchWidth
        
        #region AIDigFltrCoeff

        #region GetAIDigFltrCoeff

        /// <summary>
        /// Reads the digital filter coefficients into a newly allocated double array. The length is
        /// not known in advance, so the method calls the native function first with an empty buffer
        /// and then again with one sized from the first result.
        /// </summary>
        public virtual void GetAIDigFltrCoeff(string channel, out double[] data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            // numCoeffs keeps the last native return value after the loop. It is the only value
            // given to ThrowOnError, so whatever the final call returned decides how the method
            // ends.
            int numCoeffs;
            // On the first try we don't know how large to create our output array
            {

                // size starts at 0, so the first native call gets an empty array and a size of 0.
                // A positive return then counts as the number of coefficients to allocate for.
                int size=0;
                // Example: the first pass calls with size 0 and gets 5, so size becomes 5. The
                // second pass allocates 5 doubles and calls again. A positive return with size
                // already nonzero, or a zero or other negative value, leaves the loop.
                while(true)
                {
                    // A new array is allocated on every pass, so data on exit is always the array
                    // from the last call, and its length equals the size used for that call.
                    data = new double[size];
                    // The size is cast to uint for the native call. It comes from a positive int
                    // or from 0, so the cast never sees a negative value here.
                    numCoeffs = Native.DAQmxGetAIDigFltrCoeff(handle, channelBuffer, data, (uint)size);
                    // The return value -200234 is handled specially: size is reset to 0, so the
                    // next pass queries the length again from an empty buffer instead of giving
                    // up.
                    if (numCoeffs == -200234)
                        size = 0;
                    else if (numCoeffs > 0 && size == 0)
                        size = numCoeffs;
                    else
                        break;
                }
            }
            // Each path out of the loop lands here. The last return value, whether a count from a
            // successful second call or a status from the first call, goes to ThrowOnError with
            // the logger.
            DaqException.ThrowOnError(numCoeffs,logger);
        }

        #endregion

        #region SetAIDigFltrCoeff

        /// <summary>
        /// Writes the digital filter coefficients from data, passing the array and its length
        /// together so the native side knows how many doubles to read.
        /// </summary>
        public virtual void SetAIDigFltrCoeff(string channel, double[] data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            int dataLength;
            // A null array is allowed and sent as length 0 rather than dereferenced. For example,
            // a 3-element array sends 3, and null sends null with 0.
            if(data != null)
                dataLength = data.Length;
            else
                dataLength = 0;
            // dataLength is never negative, so the cast to uint keeps its value. The array itself
            // is passed as given, with no copy made here.
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrCoeff(handle, channelBuffer, data, (uint)dataLength), logger);
        }

        #endregion

        #region ResetAIDigFltrCoeff

        /// <summary>
        /// Resets the channel's digital filter coefficients. No array is involved.
        /// </summary>
        public virtual void ResetAIDigFltrCoeff(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrCoeff(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIDigFltrCoeff

        #region AIFilterEnable
                
        #region GetAIFilterEnable
        
        /// <summary>
        /// Reads the filter enable flag for the channel as an int. This attribute is separate from
        /// the lowpass and digital filter enable flags above.
        /// </summary>
        public virtual void GetAIFilterEnable(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterEnable(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterEnable
        
        /// <summary>
        /// Writes the filter enable flag as an int via DAQmxSetAIFilterEnable.
        /// </summary>
        public virtual void SetAIFilterEnable(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterEnable(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterEnable
        
        /// <summary>
        /// Resets the filter enable flag of the channel.
        /// </summary>
        public virtual void ResetAIFilterEnable(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterEnable(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterEnable

        #region AIFilterFreq
                
        #region GetAIFilterFreq
        
        /// <summary>
        /// Reads the filter frequency as a double, starting from zero before the by-ref call.
        /// </summary>
        public virtual void GetAIFilterFreq(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterFreq(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterFreq
        
        /// <summary>
        /// Writes the filter frequency for the channel unchanged.
        /// </summary>
        public virtual void SetAIFilterFreq(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterFreq(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterFreq
        
        /// <summary>
        /// Resets the filter frequency attribute.
        /// </summary>
        public virtual void ResetAIFilterFreq(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterFreq(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterFreq

        #region AIFilterResponse
                
        #region GetAIFilterResponse
        
        /// <summary>
        /// Reads the filter response into a FilterResponse1. It starts from that enum's zero value,
        /// which need not be a named member.
        /// </summary>
        public virtual void GetAIFilterResponse(string channel, out FilterResponse1 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(FilterResponse1);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterResponse(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterResponse
        
        /// <summary>
        /// Writes the filter response as a FilterResponse1 value.
        /// </summary>
        public virtual void SetAIFilterResponse(string channel, FilterResponse1 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterResponse(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterResponse
        
        /// <summary>
        /// Resets the filter response of the channel.
        /// </summary>
        public virtual void ResetAIFilterResponse(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterResponse(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterResponse

        #region AIFilterOrder
                
        #region GetAIFilterOrder
        
        /// <summary>
        /// Reads the filter order as a uint through DAQmxGetAIFilterOrder.
        /// </summary>
        public virtual void GetAIFilterOrder(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterOrder(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterOrder
        
        /// <summary>
        /// Writes the filter order as the given uint.
        /// </summary>
        public virtual void SetAIFilterOrder(string channel, uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterOrder(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterOrder
        
        /// <summary>
        /// Resets the filter order of the channel.
        /// </summary>
        public virtual void ResetAIFilterOrder(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterOrder(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterOrder

        #region AIFilterDelay
                
        #region GetAIFilterDelay
        
        /// <summary>
        /// Reads the filter delay as a double. This attribute has no setter or reset method here,
        /// so it can only be queried.
        /// </summary>
        public virtual void GetAIFilterDelay(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelay(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #endregion AIFilterDelay

        #region AIFilterDelayUnits
                
        #region GetAIFilterDelayUnits
        
        /// <summary>
        /// Reads the units used for the filter delay, as a DigitalWidthUnits4 that starts at its
        /// zero value.
        /// </summary>
        public virtual void GetAIFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(DigitalWidthUnits4);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelayUnits(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterDelayUnits
        
        /// <summary>
        /// Writes the filter delay units. This changes only the units attribute, since the delay
        /// itself has no setter here.
        /// </summary>
        public virtual void SetAIFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterDelayUnits(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterDelayUnits
        
        /// <summary>
        /// Resets the filter delay units of the channel.
        /// </summary>
        public virtual void ResetAIFilterDelayUnits(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterDelayUnits(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterDelayUnits

        #region AIRemoveFilterDelay
                
        #region GetAIRemoveFilterDelay
        
        /// <summary>
        /// Reads the remove-filter-delay flag as an int through DAQmxGetAIRemoveFilterDelay.
        /// </summary>
        public virtual void GetAIRemoveFilterDelay(string channel, out int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRemoveFilterDelay(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIRemoveFilterDelay
        
        /// <summary>
        /// Writes the remove-filter-delay flag, forwarding the int unchanged.
        /// </summary>
        public virtual void SetAIRemoveFilterDelay(string channel, int data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRemoveFilterDelay(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIRemoveFilterDelay
        
        /// <summary>
        /// Resets the remove-filter-delay flag.
        /// </summary>
        public virtual void ResetAIRemoveFilterDelay(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRemoveFilterDelay(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIRemoveFilterDelay

        #region AIFilterDelayAdjustment
                
        #region GetAIFilterDelayAdjustment
        
        /// <summary>
        /// Reads the filter delay adjustment as a double. Unlike the filter delay itself, this
        /// attribute can also be set and reset.
        /// </summary>
        public virtual void GetAIFilterDelayAdjustment(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelayAdjustment(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIFilterDelayAdjustment
        
        /// <summary>
        /// Writes the filter delay adjustment for the channel. Negative values are passed through
        /// unchecked.
        /// </summary>
        public virtual void SetAIFilterDelayAdjustment(string channel, double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterDelayAdjustment(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIFilterDelayAdjustment
        
        /// <summary>
        /// Resets the filter delay adjustment.
        /// </summary>
        public virtual void ResetAIFilterDelayAdjustment(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterDelayAdjustment(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIFilterDelayAdjustment

        #region AIAveragingWinSize
                
        #region GetAIAveragingWinSize
        
        /// <summary>
        /// Reads the averaging window size as a uint, starting from zero.
        /// </summary>
        public virtual void GetAIAveragingWinSize(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIAveragingWinSize(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIAveragingWinSize
        
        /// <summary>
        /// Writes the averaging window size. A zero window is not rejected on this side.
        /// </summary>
        public virtual void SetAIAveragingWinSize(string channel, uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAveragingWinSize(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIAveragingWinSize
        
        /// <summary>
        /// Resets the averaging window size of the channel.
        /// </summary>
        public virtual void ResetAIAveragingWinSize(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAveragingWinSize(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIAveragingWinSize

        #region AIResolutionUnits
                
        #region GetAIResolutionUnits
        
        /// <summary>
        /// Reads the units of the resolution value as a ResolutionType1. This attribute is
        /// read-only here.
        /// </summary>
        public virtual void GetAIResolutionUnits(string channel, out ResolutionType1 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(ResolutionType1);
            DaqException.ThrowOnError(Native.DAQmxGetAIResolutionUnits(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #endregion AIResolutionUnits

        #region AIResolution
                
        #region GetAIResolution
        
        /// <summary>
        /// Reads the resolution as a double. Its units are given by GetAIResolutionUnits, so the
        /// two are read together to interpret the number.
        /// </summary>
        public virtual void GetAIResolution(string channel, out double data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAIResolution(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #endregion AIResolution

        #region AIRawSampSize
                
        #region GetAIRawSampSize
        
        /// <summary>
        /// Reads the raw sample size as a uint. It is read-only here, with no setter or reset.
        /// </summary>
        public virtual void GetAIRawSampSize(string channel, out uint data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIRawSampSize(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #endregion AIRawSampSize

        #region AIRawSampJustification
                
        #region GetAIRawSampJustification
        
        /// <summary>
        /// Reads the justification of raw samples as a DataJustification1. It is read-only here,
        /// with a zero-valued enum as the start value.
        /// </summary>
        public virtual void GetAIRawSampJustification(string channel, out DataJustification1 data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(DataJustification1);
            DaqException.ThrowOnError(Native.DAQmxGetAIRawSampJustification(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #endregion AIRawSampJustification

        #region AIADCTimingMode
                
        #region GetAIADCTimingMode
        
        /// <summary>
        /// Reads the ADC timing mode of the channel as an ADCTimingMode, starting from
        /// default(ADCTimingMode).
        /// </summary>
        public virtual void GetAIADCTimingMode(string channel, out ADCTimingMode data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            data = default(ADCTimingMode);
            DaqException.ThrowOnError(Native.DAQmxGetAIADCTimingMode(handle, channelBuffer, ref data), logger);
        }

        #endregion

        #region SetAIADCTimingMode
        
        /// <summary>
        /// Writes the ADC timing mode, passing the enum to DAQmxSetAIADCTimingMode.
        /// </summary>
        public virtual void SetAIADCTimingMode(string channel, ADCTimingMode data)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIADCTimingMode(handle, channelBuffer, data), logger);
        }

        #endregion

        #region ResetAIADCTimingMode
        
        /// <summary>
        /// Resets the ADC timing mode of the channel. This is the last attribute in this part of
        /// DaqTask.
        /// </summary>
        public virtual void ResetAIADCTimingMode(string channel)
        {
            byte[] channelBuffer = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIADCTimingMode(handle, channelBuffer), logger);
        }

        #endregion

        #endregion AIADCTimingMode

        #endregion
    }
}
