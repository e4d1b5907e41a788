/*
 * Exposes per-channel analog-output, digital-input and digital-output settings of a DAQmx task as
 * Get, Set and Reset methods that wrap native calls. Each method converts the channel name to
 * bytes with Utf8.ConvertString, calls the matching Native function with this task's handle, and
 * passes the returned status with the logger to DaqException.ThrowOnError. Getters of numeric or
 * enum values pre-assign the out value and pass it by ref, setters pass the value directly, and
 * resets pass only the channel. The three string getters and the scaling-coefficient getter
 * instead loop: a call with a zero-length buffer whose positive result becomes the buffer size,
 * then a second call that fills a buffer of that size.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Runtime.CompilerServices;
    
    internal sealed partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Resets the resolution-units setting of the given channel through a single native call
        /// that takes only the handle and the channel bytes.
        /// </summary>
        public void ResetAOResolutionUnits(string channel)
        {
            // The channel name goes to the native layer as a byte array, never as a .NET string;
            // every method here converts it first.
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // The native call's integer status goes straight into the check, together with this
            // task's logger, so no status is dropped.
            DaqException.ThrowOnError(Native.DAQmxResetAOResolutionUnits(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the analog-output resolution of the channel as a double through a by-ref native
        /// call.
        /// </summary>
        public void GetAOResolution(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // C# requires a ref argument to be definitely assigned and an out parameter to be set,
            // so data starts at zero before the native side writes it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOResolution(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Reads the upper DAC range of the channel; data holds whatever the native call left in it
        /// when the status is checked.
        /// </summary>
        public void GetAODACRngHigh(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngHigh(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the upper DAC range as a double; the value goes to the native layer unchanged.
        /// </summary>
        public void SetAODACRngHigh(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngHigh(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the upper DAC range of the channel through the native reset call.
        /// </summary>
        public void ResetAODACRngHigh(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngHigh(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the lower DAC range of the channel into data, starting from zero so the ref
        /// argument is assigned.
        /// </summary>
        public void GetAODACRngLow(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngLow(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the lower DAC range as a double, passing it through to the native setter without
        /// range checks in this layer.
        /// </summary>
        public void SetAODACRngLow(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngLow(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the lower DAC range of the channel through the native reset call.
        /// </summary>
        public void ResetAODACRngLow(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngLow(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the reference-to-ground setting as a raw int; no conversion to bool happens in
        /// this layer.
        /// </summary>
        public void GetAODACRefConnToGnd(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefConnToGnd(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the reference-to-ground setting as an int, passed to the native setter unchanged.
        /// </summary>
        public void SetAODACRefConnToGnd(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefConnToGnd(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the reference-to-ground setting through the native reset call.
        /// </summary>
        public void ResetAODACRefConnToGnd(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefConnToGnd(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads whether the DAC reference may connect to ground, returned as a raw int from the
        /// native layer.
        /// </summary>
        public void GetAODACRefAllowConnToGnd(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefAllowConnToGnd(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the allow-connect-to-ground setting as an int, unchanged.
        /// </summary>
        public void SetAODACRefAllowConnToGnd(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefAllowConnToGnd(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the allow-connect-to-ground setting through the native reset call.
        /// </summary>
        public void ResetAODACRefAllowConnToGnd(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefAllowConnToGnd(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the DAC reference source as a SourceSelection enum passed by ref to the native
        /// call.
        /// </summary>
        public void GetAODACRefSrc(string channel, out SourceSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // default(SourceSelection) is the enum's zero value, giving the ref argument a defined
            // start.
            data = default(SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefSrc(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the DAC reference source; the enum value is handed to the native setter as is.
        /// </summary>
        public void SetAODACRefSrc(string channel, SourceSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefSrc(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the DAC reference source through the native reset call.
        /// </summary>
        public void ResetAODACRefSrc(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefSrc(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Fetches a string setting of unknown length in two passes: a call with a zero-length
        /// buffer whose positive result becomes the buffer size, then a second call that fills a
        /// buffer of that size.
        /// </summary>
        public void GetAODACRefExtSrc(string channel, out string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // Zero marks the sizing pass; a positive value means a buffer of that many bytes is
            // allocated for the fill pass.
            int bufferSize = 0;
            int scratch;
            // Declared outside the loop so the builder from the last pass is still in scope for
            // the conversion after it.
            Utf8.Builder dataBuilder;
            while(true)
            {
                // A fresh builder on each pass; on the sizing pass its length is zero, on the fill
                // pass it matches the size the native call returned.
                dataBuilder = new Utf8.Builder(bufferSize);
                // The buffer length is cast to UInt32 for the native signature; bufferSize only
                // ever holds zero or a positive earlier result, so the cast keeps its value.
                scratch = Native.DAQmxGetAODACRefExtSrc(this.handle,channelBytes, dataBuilder.Bytes, (UInt32)bufferSize);
                // For either of these two status codes the size is discarded and the loop starts
                // over from the sizing pass with a zero-length buffer.
                if(scratch == -200234 ||
                   scratch == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                // Ends the loop when the call returned zero or a negative status, or when this was
                // already the fill pass; e.g. sizing returns 12, bufferSize becomes 12, the fill
                // call returns 0 and the loop exits.
                if(scratch <= 0 || bufferSize > 0)
                {
                    break;
                }
                // Only reached on the sizing pass with a positive result, which becomes the length
                // of the next builder.
                bufferSize = scratch;
            }
            // The string is taken from the last builder before the status check, so the out
            // parameter is assigned on every path out of the loop.
            data = dataBuilder.ToString();
            // The status checked is the one from the final call, not an earlier sizing result.
            DaqException.ThrowOnError(scratch, logger);
        }
        
        /// <summary>
        /// Writes the external reference source as a string; both the channel and the value are
        /// converted to byte arrays before the native call.
        /// </summary>
        public void SetAODACRefExtSrc(string channel, string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // The value string is converted the same way as the channel name, since the native
            // setter takes bytes for both.
            Byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefExtSrc(this.handle,channelBytes, dataBytes), logger);
        }
        
        /// <summary>
        /// Resets the external reference source through the native reset call.
        /// </summary>
        public void ResetAODACRefExtSrc(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefExtSrc(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the DAC reference value as a double into a zero-initialised ref argument.
        /// </summary>
        public void GetAODACRefVal(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefVal(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the DAC reference value as a double, passed through unchanged.
        /// </summary>
        public void SetAODACRefVal(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefVal(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the DAC reference value through the native reset call.
        /// </summary>
        public void ResetAODACRefVal(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefVal(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the DAC offset source as a SourceSelection, starting from the enum's zero value.
        /// </summary>
        public void GetAODACOffsetSrc(string channel, out SourceSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetSrc(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the DAC offset source enum to the native setter unchanged.
        /// </summary>
        public void SetAODACOffsetSrc(string channel, SourceSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetSrc(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the DAC offset source through the native reset call.
        /// </summary>
        public void ResetAODACOffsetSrc(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetSrc(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the external offset source string with the same two-pass sizing loop as
        /// GetAODACRefExtSrc.
        /// </summary>
        public void GetAODACOffsetExtSrc(string channel, out string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // Starts at zero so the first native call only reports the size it needs.
            int bufferSize = 0;
            int scratch;
            Utf8.Builder dataBuilder;
            while(true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                // Same call shape as the sizing and fill passes above, with the builder's bytes as
                // the output buffer and its length as the capacity.
                scratch = Native.DAQmxGetAODACOffsetExtSrc(this.handle,channelBytes, dataBuilder.Bytes, (UInt32)bufferSize);
                // Either of these two codes restarts the loop from a zero-length buffer.
                if(scratch == -200234 ||
                   scratch == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                // Exits on a zero or negative status, or after the fill pass has run, whatever
                // that pass returned.
                if(scratch <= 0 || bufferSize > 0)
                {
                    break;
                }
                // A positive result on the sizing pass sets the size of the next builder.
                bufferSize = scratch;
            }
            // Assigned before the status check so the out parameter always carries the last
            // buffer's contents.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(scratch, logger);
        }
        
        /// <summary>
        /// Writes the external offset source; the value string is converted to bytes alongside the
        /// channel.
        /// </summary>
        public void SetAODACOffsetExtSrc(string channel, string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            Byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetExtSrc(this.handle,channelBytes, dataBytes), logger);
        }
        
        /// <summary>
        /// Resets the external offset source through the native reset call.
        /// </summary>
        public void ResetAODACOffsetExtSrc(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetExtSrc(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the DAC offset value as a double into a zero-initialised ref argument.
        /// </summary>
        public void GetAODACOffsetVal(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetVal(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the DAC offset value as a double, passed through unchanged.
        /// </summary>
        public void SetAODACOffsetVal(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetVal(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the DAC offset value through the native reset call.
        /// </summary>
        public void ResetAODACOffsetVal(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetVal(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the reglitch setting as a raw int.
        /// </summary>
        public void GetAOReglitchEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOReglitchEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the reglitch setting as an int, unchanged.
        /// </summary>
        public void SetAOReglitchEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOReglitchEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the reglitch setting through the native reset call.
        /// </summary>
        public void ResetAOReglitchEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOReglitchEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the analog-output filter delay as a double.
        /// </summary>
        public void GetAOFilterDelay(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelay(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the filter delay; its units are a separate setting handled by the methods below.
        /// </summary>
        public void SetAOFilterDelay(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelay(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the filter delay through the native reset call.
        /// </summary>
        public void ResetAOFilterDelay(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelay(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the filter delay units as a DigitalWidthUnits4 enum passed by ref.
        /// </summary>
        public void GetAOFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // Starts from the enum's zero value so the ref argument is assigned.
            data = default(DigitalWidthUnits4);
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayUnits(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the filter delay units enum to the native setter unchanged.
        /// </summary>
        public void SetAOFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayUnits(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the filter delay units through the native reset call.
        /// </summary>
        public void ResetAOFilterDelayUnits(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayUnits(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the filter delay adjustment as a double.
        /// </summary>
        public void GetAOFilterDelayAdjustment(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayAdjustment(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the filter delay adjustment as a double, passed through unchanged.
        /// </summary>
        public void SetAOFilterDelayAdjustment(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayAdjustment(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the filter delay adjustment through the native reset call.
        /// </summary>
        public void ResetAOFilterDelayAdjustment(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayAdjustment(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the analog-output gain as a double.
        /// </summary>
        public void GetAOGain(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOGain(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the gain as a double, with no range check in this layer.
        /// </summary>
        public void SetAOGain(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOGain(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the gain through the native reset call.
        /// </summary>
        public void ResetAOGain(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOGain(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the on-board-memory-only setting as a raw int.
        /// </summary>
        public void GetAOUseOnlyOnBrdMem(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOUseOnlyOnBrdMem(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the on-board-memory-only setting as an int, unchanged.
        /// </summary>
        public void SetAOUseOnlyOnBrdMem(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOUseOnlyOnBrdMem(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the on-board-memory-only setting through the native reset call.
        /// </summary>
        public void ResetAOUseOnlyOnBrdMem(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUseOnlyOnBrdMem(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the analog-output data transfer mechanism as a DataTransferMechanism enum.
        /// </summary>
        public void GetAODataXferMech(string channel, out DataTransferMechanism data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferMech(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the transfer mechanism enum to the native setter unchanged.
        /// </summary>
        public void SetAODataXferMech(string channel, DataTransferMechanism data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferMech(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the transfer mechanism through the native reset call.
        /// </summary>
        public void ResetAODataXferMech(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferMech(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the output transfer request condition as an OutputDataTransferCondition enum,
        /// starting from its zero value.
        /// </summary>
        public void GetAODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(OutputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferReqCond(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the output transfer request condition enum unchanged.
        /// </summary>
        public void SetAODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferReqCond(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the output transfer request condition through the native reset call.
        /// </summary>
        public void ResetAODataXferReqCond(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferReqCond(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the USB transfer request size as an unsigned 32-bit value.
        /// </summary>
        public void GetAOUsbXferReqSize(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // Zero is a valid UInt32 start value for the ref argument.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqSize(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the USB transfer request size; being UInt32, it cannot be negative here.
        /// </summary>
        public void SetAOUsbXferReqSize(string channel, UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqSize(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the USB transfer request size through the native reset call.
        /// </summary>
        public void ResetAOUsbXferReqSize(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqSize(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the USB transfer request count as a UInt32.
        /// </summary>
        public void GetAOUsbXferReqCount(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqCount(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the USB transfer request count as a UInt32, passed through unchanged.
        /// </summary>
        public void SetAOUsbXferReqCount(string channel, UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqCount(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the USB transfer request count through the native reset call.
        /// </summary>
        public void ResetAOUsbXferReqCount(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqCount(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the memory-mapping setting as a raw int.
        /// </summary>
        public void GetAOMemMapEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOMemMapEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the memory-mapping setting as an int, unchanged.
        /// </summary>
        public void SetAOMemMapEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOMemMapEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the memory-mapping setting through the native reset call.
        /// </summary>
        public void ResetAOMemMapEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOMemMapEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the scaling coefficients with the same two-pass loop as the string getters, but
        /// with a double array as the buffer and a single restart code.
        /// </summary>
        public void GetAODevScalingCoeff(string channel, out double[] data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            // Zero makes the first call a sizing pass with an empty array.
            int bufferSize = 0;
            int scratch;
            while(true)
            {
                // data is reallocated on every pass, so after a restart the earlier array is
                // dropped and the out parameter is assigned before the call.
                data = new double[bufferSize];
                // The count argument is the array length in elements, not bytes; e.g. a sizing
                // result of 4 leads to a four-element array that the fill call writes into.
                scratch = Native.DAQmxGetAODevScalingCoeff(this.handle,channelBytes, data, (UInt32)bufferSize);
                // Only this status code restarts the loop here; the string getters above also
                // restart on 200026.
                if(scratch == -200234)
                {
                    bufferSize = 0;
                    continue;
                }
                // Stops on a zero or negative status, or once the fill pass has run.
                if(scratch <= 0 || bufferSize > 0)
                {
                    break;
                }
                // A positive sizing result becomes the element count of the next array.
                bufferSize = scratch;
            }
            // data already holds the last array, so only the final status remains to be checked.
            DaqException.ThrowOnError(scratch, logger);
        }
        
        /// <summary>
        /// Reads the enhanced image rejection setting as a raw int.
        /// </summary>
        public void GetAOEnhancedImageRejectionEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAOEnhancedImageRejectionEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the enhanced image rejection setting as an int, unchanged.
        /// </summary>
        public void SetAOEnhancedImageRejectionEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOEnhancedImageRejectionEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the enhanced image rejection setting through the native reset call.
        /// </summary>
        public void ResetAOEnhancedImageRejectionEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOEnhancedImageRejectionEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input invert-lines setting as a raw int.
        /// </summary>
        public void GetDIInvertLines(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIInvertLines(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the invert-lines setting for digital input as an int.
        /// </summary>
        public void SetDIInvertLines(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIInvertLines(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input invert-lines setting through the native reset call.
        /// </summary>
        public void ResetDIInvertLines(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIInvertLines(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the number of digital-input lines in the channel as a UInt32; this file offers no
        /// setter or reset for it.
        /// </summary>
        public void GetDINumLines(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDINumLines(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Reads the digital filter enable setting as a raw int.
        /// </summary>
        public void GetDIDigFltrEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital filter enable setting as an int, unchanged.
        /// </summary>
        public void SetDIDigFltrEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital filter enable setting through the native reset call.
        /// </summary>
        public void ResetDIDigFltrEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital filter minimum pulse width as a double.
        /// </summary>
        public void GetDIDigFltrMinPulseWidth(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrMinPulseWidth(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the minimum pulse width as a double, passed through unchanged.
        /// </summary>
        public void SetDIDigFltrMinPulseWidth(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrMinPulseWidth(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the minimum pulse width through the native reset call.
        /// </summary>
        public void ResetDIDigFltrMinPulseWidth(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrMinPulseWidth(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital filter bus-mode setting as a raw int.
        /// </summary>
        public void GetDIDigFltrEnableBusMode(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnableBusMode(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the bus-mode setting as an int, unchanged.
        /// </summary>
        public void SetDIDigFltrEnableBusMode(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnableBusMode(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the bus-mode setting through the native reset call.
        /// </summary>
        public void ResetDIDigFltrEnableBusMode(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnableBusMode(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital filter timebase source string with the same two-pass sizing loop as
        /// GetAODACRefExtSrc.
        /// </summary>
        public void GetDIDigFltrTimebaseSrc(string channel, out string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            int bufferSize = 0;
            int scratch;
            Utf8.Builder dataBuilder;
            while(true)
            {
                // On a restart or the fill pass this replaces the previous builder, so only the
                // last one's bytes reach the result.
                dataBuilder = new Utf8.Builder(bufferSize);
                scratch = Native.DAQmxGetDIDigFltrTimebaseSrc(this.handle,channelBytes, dataBuilder.Bytes, (UInt32)bufferSize);
                // These two codes send the loop back to a zero-length sizing call.
                if(scratch == -200234 ||
                   scratch == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                // A zero or negative status, or any result from the fill pass, ends the loop.
                if(scratch <= 0 || bufferSize > 0)
                {
                    break;
                }
                bufferSize = scratch;
            }
            // The out string is set from the final builder before the status check runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(scratch, logger);
        }
        
        /// <summary>
        /// Writes the timebase source; the value string is converted to bytes alongside the
        /// channel.
        /// </summary>
        public void SetDIDigFltrTimebaseSrc(string channel, string data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            Byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseSrc(this.handle,channelBytes, dataBytes), logger);
        }
        
        /// <summary>
        /// Resets the timebase source through the native reset call.
        /// </summary>
        public void ResetDIDigFltrTimebaseSrc(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseSrc(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital filter timebase rate as a double.
        /// </summary>
        public void GetDIDigFltrTimebaseRate(string channel, out double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrTimebaseRate(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the timebase rate as a double, passed through unchanged.
        /// </summary>
        public void SetDIDigFltrTimebaseRate(string channel, double data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseRate(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the timebase rate through the native reset call.
        /// </summary>
        public void ResetDIDigFltrTimebaseRate(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseRate(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital synchronisation enable setting as a raw int.
        /// </summary>
        public void GetDIDigSyncEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIDigSyncEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the synchronisation enable setting as an int, unchanged.
        /// </summary>
        public void SetDIDigSyncEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigSyncEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the synchronisation enable setting through the native reset call.
        /// </summary>
        public void ResetDIDigSyncEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigSyncEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input tristate setting as a raw int.
        /// </summary>
        public void GetDITristate(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDITristate(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-input tristate setting as an int.
        /// </summary>
        public void SetDITristate(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDITristate(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input tristate setting through the native reset call.
        /// </summary>
        public void ResetDITristate(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDITristate(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the logic family as a LogicFamily enum, starting from its zero value.
        /// </summary>
        public void GetDILogicFamily(string channel, out LogicFamily data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(LogicFamily);
            DaqException.ThrowOnError(Native.DAQmxGetDILogicFamily(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the logic family enum to the native setter unchanged.
        /// </summary>
        public void SetDILogicFamily(string channel, LogicFamily data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDILogicFamily(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the logic family through the native reset call.
        /// </summary>
        public void ResetDILogicFamily(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDILogicFamily(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input transfer mechanism; it shares the DataTransferMechanism enum
        /// with the analog-output getter above.
        /// </summary>
        public void GetDIDataXferMech(string channel, out DataTransferMechanism data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferMech(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-input transfer mechanism enum unchanged.
        /// </summary>
        public void SetDIDataXferMech(string channel, DataTransferMechanism data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferMech(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input transfer mechanism through the native reset call.
        /// </summary>
        public void ResetDIDataXferMech(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferMech(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the input transfer request condition as an InputDataTransferCondition enum, the
        /// input counterpart of the output condition type.
        /// </summary>
        public void GetDIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(InputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferReqCond(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the input transfer request condition enum unchanged.
        /// </summary>
        public void SetDIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferReqCond(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the input transfer request condition through the native reset call.
        /// </summary>
        public void ResetDIDataXferReqCond(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferReqCond(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input USB transfer request size as a UInt32.
        /// </summary>
        public void GetDIUsbXferReqSize(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqSize(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-input USB transfer request size as a UInt32.
        /// </summary>
        public void SetDIUsbXferReqSize(string channel, UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqSize(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input USB transfer request size through the native reset call.
        /// </summary>
        public void ResetDIUsbXferReqSize(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqSize(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input USB transfer request count as a UInt32.
        /// </summary>
        public void GetDIUsbXferReqCount(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqCount(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-input USB transfer request count as a UInt32.
        /// </summary>
        public void SetDIUsbXferReqCount(string channel, UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqCount(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input USB transfer request count through the native reset call.
        /// </summary>
        public void ResetDIUsbXferReqCount(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqCount(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-input memory-mapping setting as a raw int.
        /// </summary>
        public void GetDIMemMapEnable(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDIMemMapEnable(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-input memory-mapping setting as an int.
        /// </summary>
        public void SetDIMemMapEnable(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIMemMapEnable(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-input memory-mapping setting through the native reset call.
        /// </summary>
        public void ResetDIMemMapEnable(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIMemMapEnable(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads which sample clock edge acquisition happens on, as a
        /// SampleClockActiveOrInactiveEdgeSelection enum.
        /// </summary>
        public void GetDIAcquireOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            DaqException.ThrowOnError(Native.DAQmxGetDIAcquireOn(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the acquire-on edge selection enum unchanged.
        /// </summary>
        public void SetDIAcquireOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIAcquireOn(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the acquire-on edge selection through the native reset call.
        /// </summary>
        public void ResetDIAcquireOn(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIAcquireOn(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-output drive type as a DigitalDriveType enum, starting from its zero
        /// value.
        /// </summary>
        public void GetDOOutputDriveType(string channel, out DigitalDriveType data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(DigitalDriveType);
            DaqException.ThrowOnError(Native.DAQmxGetDOOutputDriveType(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the drive type enum to the native setter unchanged.
        /// </summary>
        public void SetDOOutputDriveType(string channel, DigitalDriveType data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOutputDriveType(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the drive type through the native reset call.
        /// </summary>
        public void ResetDOOutputDriveType(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOutputDriveType(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the digital-output invert-lines setting as a raw int, separate from the
        /// digital-input one.
        /// </summary>
        public void GetDOInvertLines(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDOInvertLines(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-output invert-lines setting as an int.
        /// </summary>
        public void SetDOInvertLines(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOInvertLines(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-output invert-lines setting through the native reset call.
        /// </summary>
        public void ResetDOInvertLines(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOInvertLines(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the number of digital-output lines as a UInt32; this file offers no setter or
        /// reset for it.
        /// </summary>
        public void GetDONumLines(string channel, out UInt32 data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDONumLines(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Reads the digital-output tristate setting as a raw int.
        /// </summary>
        public void GetDOTristate(string channel, out int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDOTristate(this.handle,channelBytes, ref data), logger);
        }
        
        /// <summary>
        /// Writes the digital-output tristate setting as an int.
        /// </summary>
        public void SetDOTristate(string channel, int data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOTristate(this.handle,channelBytes, data), logger);
        }
        
        /// <summary>
        /// Resets the digital-output tristate setting through the native reset call.
        /// </summary>
        public void ResetDOTristate(string channel)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOTristate(this.handle,channelBytes), logger);
        }
        
        /// <summary>
        /// Reads the start state of the output lines as a DigitalLineState enum, initialised to its
        /// zero value before the by-ref native call.
        /// </summary>
        public void GetDOLineStatesStartState(string channel, out DigitalLineState data)
        {
            Byte[] channelBytes =  Utf8.ConvertString(channel);
            data = default(DigitalLineState);
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesStartState(this.handle,channelBytes, ref data), logger);
        }
    }
}
