using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Provides an interface to interact with tasks. This class is responsible for the handles associated with a DAQ session.
    /// </summary>
    internal sealed partial class DaqTask : System.IDisposable, IDaqTask
    {
        #region Property Members

        /// <summary>
        /// DAQmxSetAICoupling
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the coupling for the channel.</param>
        public void SetAICoupling(string channel, Coupling1 data)
        {
            // The channel name is turned into an encoded byte array because the native entry
            // points take bytes, not managed strings. This pattern holds for every accessor in
            // this file.
            byte[] channelData = Utf8.ConvertString(channel);

            // A non-success status from the driver becomes an exception, and it is logged through
            // this task's logger. On success the call returns nothing.
            DaqException.ThrowOnError(Native.DAQmxSetAICoupling(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAICoupling
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAICoupling(string channel)
        {
            // A reset call sends only the channel, with no value. The driver itself decides what
            // the default value is.
            byte[] channelData = Utf8.ConvertString(channel);

            // A reset goes through the same error path as a set, so a channel or property the
            // driver does not support throws here as well.
            DaqException.ThrowOnError(Native.DAQmxResetAICoupling(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIImpedance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the input impedance of the device in ohms.</param>
        public void GetAIImpedance(string channel, out double data)
        {
            // As with every getter here, the channel is encoded before the out value is touched.
            byte[] channelData = Utf8.ConvertString(channel);

            // An out parameter has to be definitely assigned before it can be passed by ref to the
            // native call. The 0 here is a placeholder, not a default the driver reports.
            data = 0;

            // On a failing status this throws, so the caller never sees the placeholder 0 as a
            // real impedance.
            DaqException.ThrowOnError(Native.DAQmxGetAIImpedance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIImpedance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the input impedance of the device in ohms.</param>
        public void SetAIImpedance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The value in ohms is passed through unchanged. Range checks, if any, are made by the
            // driver and come back here as an error status.
            DaqException.ThrowOnError(Native.DAQmxSetAIImpedance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIImpedance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIImpedance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIImpedance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAITermCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the input terminal configuration.</param>
        public void GetAITermCfg(string channel, out InputTermCfg data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The literal 0 converts implicitly to any enum type, which is why the same line works
            // for InputTermCfg. It may not match any named member.
            data = 0;

            // The enum is marshalled by ref, so the driver writes its underlying integer value
            // straight into data.
            DaqException.ThrowOnError(Native.DAQmxGetAITermCfg(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAITermCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the input terminal configuration.</param>
        public void SetAITermCfg(string channel, InputTermCfg data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The enum value is sent as its underlying integer, with no check here against the
            // defined members.
            DaqException.ThrowOnError(Native.DAQmxSetAITermCfg(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAITermCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAITermCfg(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAITermCfg(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIInputSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIInputSrc(string channel, out string data)
        {
            byte[] channelData = Utf8.ConvertString(channel);
            // Starting at 0 makes the first native call a size query, not a read.
            System.Int32 bufferSize = 0;
            // This is declared outside the loop so the builder from the final pass is still in
            // scope for the conversion below.
            Utf8.Builder builder;		
            // This keeps the status from the final pass, whether it is a size or a code, so it can
            // be checked once the loop exits.
            System.Int32 result;			

			// The loop asks the driver for the size first and then reads. A query with a
			// zero-length buffer returns the byte count needed, and a second query with a buffer
			// of that size fills it. If a read returns 12, for example, a 12-byte builder is
			// allocated and the call is repeated once.
			while (true)
			{
				// A new builder is made on every pass, so a size learned on the previous pass is
				// honored exactly. With bufferSize at 0, this pass only measures and does not copy
				// any text.
				builder = new Utf8.Builder(bufferSize);
				// The buffer length is passed as an unsigned count. bufferSize is only ever 0 or a
				// positive value taken from a driver result, so the cast cannot wrap.
				result = Native.DAQmxGetAIInputSrc(this.handle, channelData, builder.Bytes, (System.UInt32)bufferSize);
			
				// Either of these two status codes resets the size to zero and starts again from
				// the measuring step, instead of reporting the status. The size that was learned
				// is dropped, because the stored value may have changed between the measuring call
				// and the reading call.
				if (result == -200234 || result == 200026)
				{
					// The size is reset rather than kept, so the next pass measures again before
					// it reads into a buffer.
					bufferSize = 0;
					continue;
				}
				
				// A positive result only counts as a size when this pass was the measuring one. A
				// positive result from a reading pass (bufferSize above zero) falls through to the
				// break and is handed to ThrowOnError as a status.
				if (result > 0 && bufferSize == 0)
				{
					// The driver's answer is used as-is as the byte count for the next builder. No
					// extra room is added here, so any room the string needs must already be
					// counted in the returned value.
					bufferSize = result;
					continue;
				}

				// This is reached on zero, on a negative status other than the one handled above,
				// or on any result from a reading pass. The last builder and the last result are
				// the ones used below.
				break;
			}

			// data is assigned before the status is checked, so it holds whatever the last builder
			// contains. After a measuring pass that ended in an error, that is the text of a
			// zero-length buffer.
			data = builder.ToString();

            // This runs after data has been set, so a failing status still throws and is logged.
            // The caller should not use data when an exception comes out of this call.
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// DAQmxSetAIInputSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIInputSrc(string channel, string data)
        {
            byte[] channelData = Utf8.ConvertString(channel);
            // The new input source is encoded the same way as the channel name, because the native
            // call takes both as byte arrays.
            byte[] dataData = Utf8.ConvertString(data);

            // The channel text and the value text are both passed to the driver as encoded bytes.
            // Empty or null handling is whatever Utf8.ConvertString and the driver do with it.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputSrc(this.handle, channelData, dataData), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIInputSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIInputSrc(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIInputSrc(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIResistanceCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the presence and configuration of additional resistance inputs or outputs on a device.</param>
        public void GetAIResistanceCfg(string channel, out ResistanceConfiguration data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is the same placeholder step for an enum out parameter. The driver's value
            // replaces it on success.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIResistanceCfg(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIResistanceCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the presence and configuration of additional resistance inputs or outputs on a device.</param>
        public void SetAIResistanceCfg(string channel, ResistanceConfiguration data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIResistanceCfg(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIResistanceCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIResistanceCfg(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIResistanceCfg(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAILeadWireResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance, in ohms, of the wires that lead from the device to the strain gage or Wheatstone bridge.</param>
        public void GetAILeadWireResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder that allows the by-ref call. The real resistance in ohms comes
            // only from the driver.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAILeadWireResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAILeadWireResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance, in ohms, of the wires that lead from the device to the strain gage or Wheatstone bridge.</param>
        public void SetAILeadWireResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // Lead wire resistance is passed in ohms without any conversion.
            DaqException.ThrowOnError(Native.DAQmxSetAILeadWireResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAILeadWireResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAILeadWireResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAILeadWireResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The 0 is a placeholder for BridgeConfiguration1 and does not claim to be a valid
            // configuration.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeCfg(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeCfg(string channel, BridgeConfiguration1 data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeCfg(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeCfg(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeCfg(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeNomResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance, in ohms, of the bridge in its unstrained state.</param>
        public void GetAIBridgeNomResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeNomResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeNomResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance, in ohms, of the bridge in its unstrained state.</param>
        public void SetAIBridgeNomResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeNomResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeNomResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeNomResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeNomResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeInitialVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the measured value, in volts, of a Wheatstone bridge when a device is powered on and no load is applied. Use this value to calculate a new voltage basis for nulling future measurements. Using this property does not zero the load cell.</param>
        public void GetAIBridgeInitialVoltage(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder only. A successful driver call overwrites it with the measured
            // voltage.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeInitialVoltage(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeInitialVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the measured value, in volts, of a Wheatstone bridge when a device is powered on and no load is applied. Use this value to calculate a new voltage basis for nulling future measurements. Using this property does not zero the load cell.</param>
        public void SetAIBridgeInitialVoltage(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The volts value is stored as given. Per the parameter text, setting it does not zero
            // the load cell.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeInitialVoltage(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeInitialVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeInitialVoltage(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeInitialVoltage(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeInitialRatio
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeInitialRatio(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeInitialRatio(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeInitialRatio
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeInitialRatio(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeInitialRatio(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeInitialRatio
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeInitialRatio(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeInitialRatio(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether a shunt resistor is connected in parallel with a current or voltage generator.</param>
        public void GetAIBridgeShuntCalEnable(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The enable flag is carried as an int, not a bool, to match the native signature.
            // Nonzero and zero are the only meaningful values, and anything else is passed as-is.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalEnable(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether a shunt resistor is connected in parallel with a current or voltage generator.</param>
        public void SetAIBridgeShuntCalEnable(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The int flag goes straight to the driver without normalizing, so a value such as 2
            // is not turned into 1 here.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalEnable(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalEnable(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalEnable(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalSelect
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies which shunt resistor is connected in parallel with a current or voltage generator when you enable shunt calibration. This property is valid only when you enable shunt calibration.</param>
        public void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the ShuntCalSelect out value. Per the parameter text, the
            // value only matters once shunt calibration is enabled.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalSelect(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalSelect
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies which shunt resistor is connected in parallel with a current or voltage generator when you enable shunt calibration. This property is valid only when you enable shunt calibration.</param>
        public void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The selection is sent whether or not shunt calibration is enabled. Rejecting it is
            // left to the driver's status.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalSelect(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalSelect
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalSelect(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalSelect(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalShuntCalASrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder so the enum can be passed by ref.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalShuntCalASrc(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalShuntCalASrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalShuntCalASrc(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalShuntCalASrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalShuntCalASrc(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalShuntCalASrc(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalGainAdjust
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeShuntCalGainAdjust(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the gain adjustment read back from the driver.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalGainAdjust(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalGainAdjust
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeShuntCalGainAdjust(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalGainAdjust(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalGainAdjust
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalGainAdjust(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalGainAdjust(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalShuntCalAResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the A-path resistance in ohms.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalShuntCalAResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalShuntCalAResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalShuntCalAResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalShuntCalAResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalShuntCalAResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalShuntCalAResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalShuntCalAActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance value, in ohms, that corresponds to the actual Rshunt resistance when you select the A-path Rshunt resistor as Internal Resistor. Refer to the device documentation to identify the precision resistor which determines the Rshunt value.</param>
        public void GetAIBridgeShuntCalShuntCalAActualResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the A-path actual resistance. The driver's value replaces
            // it on success.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalShuntCalAActualResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalShuntCalAActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance value, in ohms, that corresponds to the actual Rshunt resistance when you select the A-path Rshunt resistor as Internal Resistor. Refer to the device documentation to identify the precision resistor which determines the Rshunt value.</param>
        public void SetAIBridgeShuntCalShuntCalAActualResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalShuntCalAActualResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalShuntCalAActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalShuntCalAActualResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalShuntCalAActualResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalShuntCalBResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the B-path resistance in ohms.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalShuntCalBResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalShuntCalBResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalShuntCalBResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalShuntCalBResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalShuntCalBResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalShuntCalBResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeShuntCalShuntCalBActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance value, in ohms, that corresponds to the actual Autocal resistance when you select the B-path resistor as Internal Resistor. Refer to the device documentation to identify the precision resistor which determines the Rshunt value.</param>
        public void GetAIBridgeShuntCalShuntCalBActualResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the B-path actual resistance.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeShuntCalShuntCalBActualResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeShuntCalShuntCalBActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the resistance value, in ohms, that corresponds to the actual Autocal resistance when you select the B-path resistor as Internal Resistor. Refer to the device documentation to identify the precision resistor which determines the Rshunt value.</param>
        public void SetAIBridgeShuntCalShuntCalBActualResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeShuntCalShuntCalBActualResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeShuntCalShuntCalBActualResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeShuntCalShuntCalBActualResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeShuntCalShuntCalBActualResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeBalanceCoarsePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeBalanceCoarsePot(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The potentiometer position is an int. 0 is only the placeholder before the native
            // call.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeBalanceCoarsePot(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeBalanceCoarsePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeBalanceCoarsePot(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The coarse position is passed as an int, without range checking here.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeBalanceCoarsePot(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeBalanceCoarsePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeBalanceCoarsePot(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeBalanceCoarsePot(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIBridgeBalanceFinePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIBridgeBalanceFinePot(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the fine potentiometer position.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIBridgeBalanceFinePot(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIBridgeBalanceFinePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIBridgeBalanceFinePot(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The fine position is passed through unchanged. An out-of-range value comes back as a
            // driver error.
            DaqException.ThrowOnError(Native.DAQmxSetAIBridgeBalanceFinePot(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIBridgeBalanceFinePot
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIBridgeBalanceFinePot(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIBridgeBalanceFinePot(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAICurrentShuntLoc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the shunt resistor location for current measurements. Select Internal to use the resistor connected internally or externally at the current input terminal. The maximum current this resistor can measure is limited by the power rating of the resistor. Select External to use the resistor connected externally at the CURIN or SENSE terminal. To configure and use the maximum current range for a channel, connect an external shunt resistor of the appropriate power rating at the SENSE terminal for each channel. Select any other value to use an external shunt resistor located in an accessory.</param>
        public void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the shunt location enum. Zero may not be a named location.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAICurrentShuntLoc(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAICurrentShuntLoc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the shunt resistor location for current measurements. Select Internal to use the resistor connected internally or externally at the current input terminal. The maximum current this resistor can measure is limited by the power rating of the resistor. Select External to use the resistor connected externally at the CURIN or SENSE terminal. To configure and use the maximum current range for a channel, connect an external shunt resistor of the appropriate power rating at the SENSE terminal for each channel. Select any other value to use an external shunt resistor located in an accessory.</param>
        public void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The location enum is sent as its integer value.
            DaqException.ThrowOnError(Native.DAQmxSetAICurrentShuntLoc(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAICurrentShuntLoc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAICurrentShuntLoc(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAICurrentShuntLoc(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAICurrentShuntResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the value in ohms of the current shunt resistor. Set this value only if you can provide the shunt resistor.  Connect the current you want to measure through the shunt resistor and then to the positive input terminal of the channel. Then, connect the signal directly from the shunt resistor to the positive input SENSE terminal of the channel.</param>
        public void GetAICurrentShuntResistance(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the shunt resistance in ohms.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAICurrentShuntResistance(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAICurrentShuntResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the value in ohms of the current shunt resistor. Set this value only if you can provide the shunt resistor.  Connect the current you want to measure through the shunt resistor and then to the positive input terminal of the channel. Then, connect the signal directly from the shunt resistor to the positive input SENSE terminal of the channel.</param>
        public void SetAICurrentShuntResistance(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The resistance in ohms is sent as given. Per the parameter text, it only makes sense
            // when an external shunt is provided.
            DaqException.ThrowOnError(Native.DAQmxSetAICurrentShuntResistance(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAICurrentShuntResistance
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAICurrentShuntResistance(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAICurrentShuntResistance(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitSense
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the excitation sense configuration is remote or local.</param>
        public void GetAIExcitSense(string channel, out Sense data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the Sense enum, which is local or remote.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitSense(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitSense
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the excitation sense configuration is remote or local.</param>
        public void SetAIExcitSense(string channel, Sense data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitSense(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitSense
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitSense(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitSense(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the source of excitation for sensors that require excitation.</param>
        public void GetAIExcitSrc(string channel, out ExcitationSource data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the excitation source enum.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitSrc(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the source of excitation for sensors that require excitation.</param>
        public void SetAIExcitSrc(string channel, ExcitationSource data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitSrc(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitSrc
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitSrc(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitSrc(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the amount of excitation that the sensor requires. If you use voltage excitation, specify this value in volts. If you use current excitation, specify this value in amperes. If you use the internal source, specify this value in both cases in volts or amperes.</param>
        public void GetAIExcitVal(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder. Whether the value read back is in volts or amperes depends on
            // the excitation type configured for the channel.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitVal(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the amount of excitation that the sensor requires. If you use voltage excitation, specify this value in volts. If you use current excitation, specify this value in amperes. If you use the internal source, specify this value in both cases in volts or amperes.</param>
        public void SetAIExcitVal(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The unit is not converted here. The caller must pass volts or amperes to match the
            // excitation type.
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitVal(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitVal(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitVal(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitUseForScaling
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to use excitation voltage or current for scaling.</param>
        public void GetAIExcitUseForScaling(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The scaling flag is an int, and 0 is only the placeholder.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitUseForScaling(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitUseForScaling
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to use excitation voltage or current for scaling.</param>
        public void SetAIExcitUseForScaling(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitUseForScaling(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitUseForScaling
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitUseForScaling(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitUseForScaling(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitUseMultiplexed
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies if you configure sensor excitation to be multiplexed on a device. If you use an internal source, you cannot use the sensor excitation in a multiplexed fashion. If you configure the source using an external source, the excitation source can be multiplexed. You also need to configure the external source to power on and off in time with the DAQ device’s scanning for the samples to be correctly excited. For performance reasons, you must configure multiplexed and non-multiplexed channels differently.</param>
        public void GetAIExcitUseMultiplexed(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the multiplexed flag.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitUseMultiplexed(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitUseMultiplexed
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies if you configure sensor excitation to be multiplexed on a device. If you use an internal source, you cannot use the sensor excitation in a multiplexed fashion. If you configure the source using an external source, the excitation source can be multiplexed. You also need to configure the external source to power on and off in time with the DAQ device’s scanning for the samples to be correctly excited. For performance reasons, you must configure multiplexed and non-multiplexed channels differently.</param>
        public void SetAIExcitUseMultiplexed(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // Per the parameter text, an internal source cannot be multiplexed. That rule is
            // enforced by the driver, not by this method.
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitUseMultiplexed(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitUseMultiplexed
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitUseMultiplexed(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitUseMultiplexed(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitActualVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the excitation value, in volts or amperes, that the device actually uses.</param>
        public void GetAIExcitActualVal(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the excitation value the device actually uses.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitActualVal(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitActualVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the excitation value, in volts or amperes, that the device actually uses.</param>
        public void SetAIExcitActualVal(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The value is forwarded to the driver like any other setter. Whether the driver
            // accepts a write is reported only through the status.
            DaqException.ThrowOnError(Native.DAQmxSetAIExcitActualVal(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitActualVal
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitActualVal(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitActualVal(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitDCorAC
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void GetAIExcitDCorAC(string channel, out ExcitationDCorAC data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the DC-or-AC enum.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitDCorAC(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitDCorAC
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void SetAIExcitDCorAC(string channel, ExcitationDCorAC data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitDCorAC(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitDCorAC
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitDCorAC(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitDCorAC(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitVoltageOrCurrent
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to source voltage of current.</param>
        public void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the voltage-or-current enum.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitVoltageOrCurrent(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitVoltageOrCurrent
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to source voltage of current.</param>
        public void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitVoltageOrCurrent(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitVoltageOrCurrent
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitVoltageOrCurrent(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitVoltageOrCurrent(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIExcitIdleOutputBehavior
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the behavior of the excitation output while the task is not running.</param>
        public void GetAIExcitIdleOutputBehavior(string channel, out ExcitationIdleOutputBehavior data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the idle behavior enum, which applies while the task is
            // not running.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIExcitIdleOutputBehavior(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIExcitIdleOutputBehavior
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the behavior of the excitation output while the task is not running.</param>
        public void SetAIExcitIdleOutputBehavior(string channel, ExcitationIdleOutputBehavior data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIExcitIdleOutputBehavior(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIExcitIdleOutputBehavior
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIExcitIdleOutputBehavior(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIExcitIdleOutputBehavior(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIACExcitFreq
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the frequency of the generated AC signal.</param>
        public void GetAIACExcitFreq(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the AC excitation frequency.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitFreq(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIACExcitFreq
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the frequency of the generated AC signal.</param>
        public void SetAIACExcitFreq(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitFreq(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIACExcitFreq
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIACExcitFreq(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitFreq(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIACExcitSyncEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the devices generate the excitation they supply to the channels in an AI task.</param>
        public void GetAIACExcitSyncEnable(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the sync enable flag.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitSyncEnable(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIACExcitSyncEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the devices generate the excitation they supply to the channels in an AI task.</param>
        public void SetAIACExcitSyncEnable(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitSyncEnable(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIACExcitSyncEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIACExcitSyncEnable(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitSyncEnable(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIACExcitWireMode
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the number of wires in the cable you connect to the device.</param>
        public void GetAIACExcitWireMode(string channel, out ACExcitWireMode data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the wire mode enum.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIACExcitWireMode(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIACExcitWireMode
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the number of wires in the cable you connect to the device.</param>
        public void SetAIACExcitWireMode(string channel, ACExcitWireMode data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIACExcitWireMode(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIACExcitWireMode
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIACExcitWireMode(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIACExcitWireMode(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAISensorPowerVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the actual supply voltage of the external power supply used to power the sensor.</param>
        public void GetAISensorPowerVoltage(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the sensor supply voltage.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerVoltage(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAISensorPowerVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the actual supply voltage of the external power supply used to power the sensor.</param>
        public void SetAISensorPowerVoltage(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerVoltage(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAISensorPowerVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAISensorPowerVoltage(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerVoltage(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAISensorPowerCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns whether the sensor is configured as a two or four wire sensor.</param>
        public void GetAISensorPowerCfg(string channel, out SensorPowerCfg data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the two- or four-wire configuration enum.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerCfg(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAISensorPowerCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns whether the sensor is configured as a two or four wire sensor.</param>
        public void SetAISensorPowerCfg(string channel, SensorPowerCfg data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerCfg(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAISensorPowerCfg
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAISensorPowerCfg(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerCfg(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAISensorPowerType
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns whether the sensor is configured as a voltage or current sensor.</param>
        public void GetAISensorPowerType(string channel, out SensorPowerType data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the voltage-or-current sensor type.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAISensorPowerType(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAISensorPowerType
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns whether the sensor is configured as a voltage or current sensor.</param>
        public void SetAISensorPowerType(string channel, SensorPowerType data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAISensorPowerType(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAISensorPowerType
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAISensorPowerType(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAISensorPowerType(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIOpenThrmcplDetectEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the device enables open thermocouple detection.</param>
        public void GetAIOpenThrmcplDetectEnable(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the open thermocouple detection flag.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIOpenThrmcplDetectEnable(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIOpenThrmcplDetectEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether the device enables open thermocouple detection.</param>
        public void SetAIOpenThrmcplDetectEnable(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIOpenThrmcplDetectEnable(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIOpenThrmcplDetectEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIOpenThrmcplDetectEnable(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIOpenThrmcplDetectEnable(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIThrmcplLeadOffsetVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the thermocouple lead offset voltage. after you take a measurement.</param>
        public void GetAIThrmcplLeadOffsetVoltage(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder. Per the parameter text, the real offset is only meaningful
            // after a measurement has been taken.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplLeadOffsetVoltage(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIThrmcplLeadOffsetVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Returns the thermocouple lead offset voltage. after you take a measurement.</param>
        public void SetAIThrmcplLeadOffsetVoltage(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplLeadOffsetVoltage(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIThrmcplLeadOffsetVoltage
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIThrmcplLeadOffsetVoltage(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplLeadOffsetVoltage(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the attenuation value of the channel.</param>
        public void GetAIAtten(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the attenuation value.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIAtten(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the attenuation value of the channel.</param>
        public void SetAIAtten(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIAtten(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIAtten(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIAtten(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAIProbeAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the gain of the input signal according to the probe.</param>
        public void GetAIProbeAtten(string channel, out double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the probe attenuation.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIProbeAtten(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAIProbeAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies the gain of the input signal according to the probe.</param>
        public void SetAIProbeAtten(string channel, double data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetAIProbeAtten(this.handle, channelData, data), this.logger);
        }

        /// <summary>
        /// DAQmxResetAIProbeAtten
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        public void ResetAIProbeAtten(string channel)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIProbeAtten(this.handle, channelData), this.logger);
        }
        /// <summary>
        /// DAQmxGetAILowpassEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to enable the internal digital lowpass filter.</param>
        public void GetAILowpassEnable(string channel, out int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // This is a placeholder for the lowpass enable flag.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAILowpassEnable(this.handle, channelData, ref data), this.logger);
        }

        /// <summary>
        /// DAQmxSetAILowpassEnable
        /// </summary>
        /// <param name="channel">Identifies the specified channels associated with the task.</param>
        /// <param name="data">Specifies whether to enable the internal digital lowpass filter.</param>
        public void SetAILowpassEnable(string channel, int data)
        {
            byte[] channelData = Utf8.ConvertString(channel);

            // The lowpass flag is sent as an int, with no reset counterpart in this file. The last
            // setter also follows the pattern of throwing and logging on a failing status.
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassEnable(this.handle, channelData, data), this.logger);
        }
        #endregion
    }
}
