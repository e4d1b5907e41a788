/*
 * Wraps per-channel analog-output, digital-input and digital-output properties of the native DAQmx
 * library as methods on the task. Each method converts the channel name to a UTF-8 byte array and
 * calls the matching Native function with the task's handle field. It then passes the returned
 * status code, together with the logger field, to DaqException.ThrowOnError instead of returning
 * it. Getters of fixed-size values seed the out parameter with its default and let the native call
 * write through a ref. String and array getters instead loop: they first call with an empty buffer
 * to learn the size they need, then call again with a buffer of that size. Setters pass the value
 * straight through, and Reset methods pass only the handle and the channel.
 */
using System;
using System.Diagnostics;

namespace NationalInstruments.DAQmx.Api.Internal
{
    // These are managed wrappers for entrypoints defined in the unmanaged library.

    #pragma warning disable 1591
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Sends the AOIdleOutputBehavior enum value for the named channel to the native setter.
        /// The status code goes to ThrowOnError rather than back to the caller, so the method
        /// itself has no result to check.
        /// </summary>
        public void SetAOIdleOutputBehavior(string channel, AOIdleOutputBehavior data)
        {
            // The native entry points take byte arrays rather than .NET strings, so the channel
            // name is encoded first. Every wrapper here repeats this step before its native call.
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            // The handle field ties the call to this task, and the logger field is handed to
            // ThrowOnError alongside the status so that it can report there.
            DaqException.ThrowOnError(Native.DAQmxSetAOIdleOutputBehavior(handle, channelArray, data), logger);
        }

        /// <summary>
        /// Reset wrappers pass no value, only the handle and the channel. The value the property
        /// returns to is chosen by the native library, not by this code.
        /// </summary>
        public void ResetAOIdleOutputBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOIdleOutputBehavior(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the output terminal configuration of the channel as an OutputTermCfg value written
        /// by the native getter through a ref argument.
        /// </summary>
        public void GetAOTermCfg(string channel, out OutputTermCfg data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            // A ref argument must be definitely assigned before the call, so data starts at the
            // enum default. After the call it holds whatever the native side wrote there.
            data = default(OutputTermCfg);
            // The status is checked only after the native call has returned, so data has already
            // been assigned by then; the out parameter is never left unassigned.
            DaqException.ThrowOnError(Native.DAQmxGetAOTermCfg(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Passes the OutputTermCfg value by value; this wrapper does no range or enum validation,
        /// so any value the caller casts in reaches the native setter.
        /// </summary>
        public void SetAOTermCfg(string channel, OutputTermCfg data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOTermCfg(handle, channelArray, data), logger);
        }

        public void ResetAOTermCfg(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOTermCfg(handle, channelArray), logger);
        }

        /// <summary>
        /// Same ref-seeded getter shape as GetAOTermCfg, but typed as ResolutionType1.
        /// </summary>
        public void GetAOResolutionUnits(string channel, out ResolutionType1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            // Seeding with default(ResolutionType1) satisfies definite assignment for the ref
            // call, as in every fixed-size getter here.
            data = default(ResolutionType1);
            DaqException.ThrowOnError(Native.DAQmxGetAOResolutionUnits(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Writes the ResolutionType1 value for the channel; the status goes through ThrowOnError
        /// like every setter in this class.
        /// </summary>
        public void SetAOResolutionUnits(string channel, ResolutionType1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOResolutionUnits(handle, channelArray, data), logger);
        }

        public void ResetAOResolutionUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOResolutionUnits(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads a double for the channel through a ref argument that starts at 0.0, the default
        /// for double.
        /// </summary>
        public void GetAOResolution(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAOResolution(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Reads the high DAC range value for the channel as a double. The get, set and reset trio
        /// that follows uses the same three call shapes as every property here.
        /// </summary>
        public void GetAODACRngHigh(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngHigh(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Passes the double value straight to the native setter with no conversion or clamping on
        /// the managed side.
        /// </summary>
        public void SetAODACRngHigh(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngHigh(handle, channelArray, data), logger);
        }

        public void ResetAODACRngHigh(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngHigh(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the low DAC range value for the channel as a double, seeded with 0.0 before the
        /// ref call.
        /// </summary>
        public void GetAODACRngLow(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRngLow(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// As with SetAODACRngHigh, the double value is forwarded untouched; any check on how it
        /// relates to the high value happens outside this wrapper.
        /// </summary>
        public void SetAODACRngLow(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRngLow(handle, channelArray, data), logger);
        }

        public void ResetAODACRngLow(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRngLow(handle, channelArray), logger);
        }

        /// <summary>
        /// This flag-like property crosses the boundary as an int rather than a bool, so the caller
        /// supplies and receives the raw integer.
        /// </summary>
        public void GetAODACRefConnToGnd(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefConnToGnd(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Forwards the integer as given; no mapping to or from bool is done here.
        /// </summary>
        public void SetAODACRefConnToGnd(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefConnToGnd(handle, channelArray, data), logger);
        }

        public void ResetAODACRefConnToGnd(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefConnToGnd(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads another int-typed property for the channel, with the same default-then-ref
        /// pattern.
        /// </summary>
        public void GetAODACRefAllowConnToGnd(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefAllowConnToGnd(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Writes the int value for the channel; as with the other int setters, any nonzero or zero
        /// meaning is left to the native side.
        /// </summary>
        public void SetAODACRefAllowConnToGnd(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefAllowConnToGnd(handle, channelArray, data), logger);
        }

        public void ResetAODACRefAllowConnToGnd(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefAllowConnToGnd(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the DAC reference source as a SourceSelection enum through a ref argument seeded
        /// with its default.
        /// </summary>
        public void GetAODACRefSrc(string channel, out SourceSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefSrc(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Passes the SourceSelection value to the native setter; the string-valued external source
        /// has its own get, set and reset methods below.
        /// </summary>
        public void SetAODACRefSrc(string channel, SourceSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefSrc(handle, channelArray, data), logger);
        }

        public void ResetAODACRefSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefSrc(handle, channelArray), logger);
        }

        /// <summary>
        /// String getter that sizes its buffer by asking the native call first. The loop below
        /// finishes only on a status that is neither a retry code nor a size report on a zero
        /// buffer.
        /// </summary>
        public void GetAODACRefExtSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
        	// Starts at 0 so that the first native call only reports the required size and writes
        	// no characters.
        	int newBufferSize = 0;
        	Utf8.Builder dataBuilder;
        	// Trace: pass one sends size 0 and gets back 12, so newBufferSize becomes 12. Pass two
        	// sends a 12-sized builder and gets back 0, which matches neither branch, so the loop
        	// breaks with a filled buffer.
        	int retVal;
        	do
        	{
        	    // A new builder is created on every pass, sized from newBufferSize, so a retry
        	    // never reuses a buffer of the wrong length.
        	    dataBuilder = new Utf8.Builder(newBufferSize);
            	// The length goes over as an unsigned count. newBufferSize only ever holds 0 or a
            	// positive return value, so the unchecked cast never wraps.
            	retVal = Native.DAQmxGetAODACRefExtSrc(handle, channelArray,
                    dataBuilder.Bytes, unchecked((uint)newBufferSize));
            	// These two status codes send the loop back to a zero-size probe, so the size is
            	// asked for again instead of the previous size being trusted.
            	if ((retVal == -200234) ||
                	(retVal == 200026))
                	newBufferSize = 0;
            	else if (retVal > 0 && newBufferSize == 0)
                	newBufferSize = retVal;
            	else    
                    break;
        	}while(true);
    	    // The string is read from the builder used on the final pass, and this happens before
    	    // the status check. If the very first pass ends the loop, the result comes from the
    	    // size-0 builder.
    	    data = dataBuilder.ToString();
            // The status checked here is the one from the final pass. A positive value returned
            // for a nonzero buffer also ends the loop and reaches this call unchanged.
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Both the channel and the new source name are encoded to UTF-8 byte arrays before the
        /// native call.
        /// </summary>
        public void SetAODACRefExtSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            // The data string is encoded with the same Utf8.ConvertString helper as the channel,
            // so both arguments reach the native side in one encoding.
            byte[] dataArray = Utf8.ConvertString(data); //To UTF-8
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefExtSrc(handle, channelArray, dataArray), logger);
        }

        public void ResetAODACRefExtSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefExtSrc(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the DAC reference value for the channel as a double through a ref argument.
        /// </summary>
        public void GetAODACRefVal(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAODACRefVal(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Forwards the double unchanged to the native setter.
        /// </summary>
        public void SetAODACRefVal(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACRefVal(handle, channelArray, data), logger);
        }

        public void ResetAODACRefVal(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACRefVal(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the DAC offset source as a SourceSelection, mirroring GetAODACRefSrc for the
        /// offset path.
        /// </summary>
        public void GetAODACOffsetSrc(string channel, out SourceSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetSrc(handle, channelArray, ref data), logger);
        }

        public void SetAODACOffsetSrc(string channel, SourceSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetSrc(handle, channelArray, data), logger);
        }

        public void ResetAODACOffsetSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetSrc(handle, channelArray), logger);
        }

        /// <summary>
        /// Offset counterpart of GetAODACRefExtSrc, using the same two-pass sizing loop and the
        /// same two retry codes.
        /// </summary>
        public void GetAODACOffsetExtSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
        	int newBufferSize = 0;
        	Utf8.Builder dataBuilder;
        	int retVal;
        	do
        	{
        	    // The builder is sized from newBufferSize on each pass; a retry code resets that
        	    // size to 0, so the next builder is empty again.
        	    dataBuilder = new Utf8.Builder(newBufferSize);
            	retVal = Native.DAQmxGetAODACOffsetExtSrc(handle, channelArray,
                    dataBuilder.Bytes, unchecked((uint)newBufferSize));
            	// Matches exactly the codes checked in GetAODACRefExtSrc. Any change to the retry
            	// rule should be made in every string getter here so that they stay alike.
            	if ((retVal == -200234) ||
                	(retVal == 200026))
                	newBufferSize = 0;
            	else if (retVal > 0 && newBufferSize == 0)
                	newBufferSize = retVal;
            	else    
                    break;
        	}while(true);
    	    // The out string is assigned from the last builder before ThrowOnError runs, as in the
    	    // other string getters.
    	    data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Encodes the channel and the new offset source name separately, then passes both byte
        /// arrays to the native setter.
        /// </summary>
        public void SetAODACOffsetExtSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            byte[] dataArray = Utf8.ConvertString(data); //To UTF-8
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetExtSrc(handle, channelArray, dataArray), logger);
        }

        public void ResetAODACOffsetExtSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetExtSrc(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the DAC offset value for the channel as a double.
        /// </summary>
        public void GetAODACOffsetVal(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAODACOffsetVal(handle, channelArray, ref data), logger);
        }

        public void SetAODACOffsetVal(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODACOffsetVal(handle, channelArray, data), logger);
        }

        public void ResetAODACOffsetVal(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODACOffsetVal(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read. The value is seeded at 0 before the ref call, like every int
        /// getter here.
        /// </summary>
        public void GetAOReglitchEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAOReglitchEnable(handle, channelArray, ref data), logger);
        }

        public void SetAOReglitchEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOReglitchEnable(handle, channelArray, data), logger);
        }

        public void ResetAOReglitchEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOReglitchEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads a double delay value for the channel. Its unit is a separate property read by
        /// GetAOFilterDelayUnits below, so the raw number alone does not fix the unit.
        /// </summary>
        public void GetAOFilterDelay(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelay(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Writes the delay as a raw double. Which unit it is read in depends on the
        /// DigitalWidthUnits4 property set separately.
        /// </summary>
        public void SetAOFilterDelay(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelay(handle, channelArray, data), logger);
        }

        public void ResetAOFilterDelay(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelay(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the unit selection as a DigitalWidthUnits4 enum value, seeded with its default.
        /// </summary>
        public void GetAOFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(DigitalWidthUnits4);
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayUnits(handle, channelArray, ref data), logger);
        }

        public void SetAOFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayUnits(handle, channelArray, data), logger);
        }

        public void ResetAOFilterDelayUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayUnits(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads a double adjustment for the channel's filter delay, separate from the delay value
        /// itself.
        /// </summary>
        public void GetAOFilterDelayAdjustment(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAOFilterDelayAdjustment(handle, channelArray, ref data), logger);
        }

        public void SetAOFilterDelayAdjustment(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOFilterDelayAdjustment(handle, channelArray, data), logger);
        }

        public void ResetAOFilterDelayAdjustment(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOFilterDelayAdjustment(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the channel gain as a double through a ref argument.
        /// </summary>
        public void GetAOGain(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAOGain(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Forwards the gain as given; this wrapper does no scaling or bounds check.
        /// </summary>
        public void SetAOGain(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOGain(handle, channelArray, data), logger);
        }

        public void ResetAOGain(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOGain(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read, following the same pattern as the other int getters.
        /// </summary>
        public void GetAOUseOnlyOnBrdMem(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAOUseOnlyOnBrdMem(handle, channelArray, ref data), logger);
        }

        public void SetAOUseOnlyOnBrdMem(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOUseOnlyOnBrdMem(handle, channelArray, data), logger);
        }

        public void ResetAOUseOnlyOnBrdMem(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOUseOnlyOnBrdMem(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the transfer mechanism as a DataTransferMechanism enum. The DI section uses the
        /// same enum type with its own native entry point.
        /// </summary>
        public void GetAODataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferMech(handle, channelArray, ref data), logger);
        }

        public void SetAODataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferMech(handle, channelArray, data), logger);
        }

        public void ResetAODataXferMech(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferMech(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the transfer request condition as an OutputDataTransferCondition. The DI
        /// counterpart uses InputDataTransferCondition instead.
        /// </summary>
        public void GetAODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(OutputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetAODataXferReqCond(handle, channelArray, ref data), logger);
        }

        public void SetAODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAODataXferReqCond(handle, channelArray, data), logger);
        }

        public void ResetAODataXferReqCond(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAODataXferReqCond(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an unsigned size for the channel; uint carries the value so it cannot arrive
        /// negative.
        /// </summary>
        public void GetAOUsbXferReqSize(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqSize(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Passes the uint unchanged. A value too large for the device is left for the native call
        /// to reject through its status.
        /// </summary>
        public void SetAOUsbXferReqSize(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqSize(handle, channelArray, data), logger);
        }

        public void ResetAOUsbXferReqSize(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqSize(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an unsigned count for the channel, seeded with 0 before the ref call.
        /// </summary>
        public void GetAOUsbXferReqCount(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAOUsbXferReqCount(handle, channelArray, ref data), logger);
        }

        public void SetAOUsbXferReqCount(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOUsbXferReqCount(handle, channelArray, data), logger);
        }

        public void ResetAOUsbXferReqCount(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOUsbXferReqCount(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read through a ref argument.
        /// </summary>
        public void GetAOMemMapEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAOMemMapEnable(handle, channelArray, ref data), logger);
        }

        public void SetAOMemMapEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOMemMapEnable(handle, channelArray, data), logger);
        }

        public void ResetAOMemMapEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOMemMapEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// Array getter that sizes a double array with the same probe-then-fill loop as the string
        /// getters, but it retries on only one status code.
        /// </summary>
        public void GetAODevScalingCoeff(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
        	// Starts at 0 so that the first pass passes a zero-length array and only learns the
        	// element count.
        	int newBufferSize = 0;
            int retVal;
            do
            {
        	    // The array is reallocated each pass and the out parameter is assigned inside the
        	    // loop body, which runs at least once, so data is always set before the loop
        	    // exits.
        	    data = new double[newBufferSize];
            	// The count passed is the array's element count, since data was just created with
            	// newBufferSize elements.
            	retVal = Native.DAQmxGetAODevScalingCoeff(handle, channelArray,
                    data, unchecked((uint)newBufferSize));
            	// Trace: a probe returns 3, so newBufferSize becomes 3 and a three-element array
            	// is passed next; a return of 0 then breaks the loop with the filled array.
            	if (retVal == -200234)
                {	
                    // Checks that the retry code arrived only after a zero-size probe. If it
                    // arrives after a sized call, the assertion fails through the trace listeners,
                    // and the loop still resets to 0 and probes again.
                    System.Diagnostics.Trace.Assert(newBufferSize == 0, "This entry point is not properly following the C APIs contract");	
                	newBufferSize = 0;
                }	
            	else if (retVal > 0 && newBufferSize == 0)
                	newBufferSize = retVal;
            	else    
                    break;
        	}while(true);
            // The status from the last pass is checked after data has been assigned, so the array
            // is already held by the caller's variable when any exception is raised.
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Int-typed property read through a ref argument seeded with 0.
        /// </summary>
        public void GetAOEnhancedImageRejectionEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAOEnhancedImageRejectionEnable(handle, channelArray, ref data), logger);
        }

        public void SetAOEnhancedImageRejectionEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetAOEnhancedImageRejectionEnable(handle, channelArray, data), logger);
        }

        public void ResetAOEnhancedImageRejectionEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetAOEnhancedImageRejectionEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// From here on the wrappers cover digital-input properties, using the same get, set and
        /// reset shapes as the analog-output ones above.
        /// </summary>
        public void GetDIInvertLines(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIInvertLines(handle, channelArray, ref data), logger);
        }

        public void SetDIInvertLines(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIInvertLines(handle, channelArray, data), logger);
        }

        public void ResetDIInvertLines(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIInvertLines(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an unsigned count for the channel. No Set or Reset wrapper for this property
        /// appears in this class.
        /// </summary>
        public void GetDINumLines(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDINumLines(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Int-typed property read. Its value is passed and returned as the raw integer.
        /// </summary>
        public void GetDIDigFltrEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnable(handle, channelArray, ref data), logger);
        }

        public void SetDIDigFltrEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnable(handle, channelArray, data), logger);
        }

        public void ResetDIDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads a minimum pulse width for the channel as a double.
        /// </summary>
        public void GetDIDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrMinPulseWidth(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Forwards the double as given; the wrapper does no validation of it.
        /// </summary>
        public void SetDIDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrMinPulseWidth(handle, channelArray, data), logger);
        }

        public void ResetDIDigFltrMinPulseWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrMinPulseWidth(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read for the channel's digital filter, with the same default-then-ref
        /// pattern.
        /// </summary>
        public void GetDIDigFltrEnableBusMode(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnableBusMode(handle, channelArray, ref data), logger);
        }

        public void SetDIDigFltrEnableBusMode(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnableBusMode(handle, channelArray, data), logger);
        }

        public void ResetDIDigFltrEnableBusMode(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnableBusMode(handle, channelArray), logger);
        }

        /// <summary>
        /// DI counterpart of the analog-output string getters, using the same two-pass sizing loop
        /// and the same two retry codes.
        /// </summary>
        public void GetDIDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
        	int newBufferSize = 0;
        	Utf8.Builder dataBuilder;
        	int retVal;
        	do
        	{
        	    // Each pass builds a fresh Utf8.Builder of the current size, so after a size
        	    // report the second call writes into a buffer that the returned count fits.
        	    dataBuilder = new Utf8.Builder(newBufferSize);
            	retVal = Native.DAQmxGetDIDigFltrTimebaseSrc(handle, channelArray,
                    dataBuilder.Bytes, unchecked((uint)newBufferSize));
            	// Either of these codes resets the size to 0 and repeats the probe, exactly as in
            	// GetAODACRefExtSrc and GetAODACOffsetExtSrc.
            	if ((retVal == -200234) ||
                	(retVal == 200026))
                	newBufferSize = 0;
            	else if (retVal > 0 && newBufferSize == 0)
                	newBufferSize = retVal;
            	else    
                    break;
        	}while(true);
    	    // The string comes from the final builder before the status is checked, so a failed
    	    // final pass still assigns data from that builder.
    	    data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Encodes both the channel and the timebase source name to UTF-8 byte arrays before
        /// calling the native setter.
        /// </summary>
        public void SetDIDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            byte[] dataArray = Utf8.ConvertString(data); //To UTF-8
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseSrc(handle, channelArray, dataArray), logger);
        }

        public void ResetDIDigFltrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseSrc(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the timebase rate for the channel as a double.
        /// </summary>
        public void GetDIDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrTimebaseRate(handle, channelArray, ref data), logger);
        }

        public void SetDIDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseRate(handle, channelArray, data), logger);
        }

        public void ResetDIDigFltrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseRate(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read through a ref argument.
        /// </summary>
        public void GetDIDigSyncEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigSyncEnable(handle, channelArray, ref data), logger);
        }

        public void SetDIDigSyncEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDigSyncEnable(handle, channelArray, data), logger);
        }

        public void ResetDIDigSyncEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDigSyncEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read; as with the other int properties, no conversion to bool is
        /// made.
        /// </summary>
        public void GetDITristate(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDITristate(handle, channelArray, ref data), logger);
        }

        public void SetDITristate(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDITristate(handle, channelArray, data), logger);
        }

        public void ResetDITristate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDITristate(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the channel's setting as a LogicFamily enum seeded with its default.
        /// </summary>
        public void GetDILogicFamily(string channel, out LogicFamily data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(LogicFamily);
            DaqException.ThrowOnError(Native.DAQmxGetDILogicFamily(handle, channelArray, ref data), logger);
        }

        public void SetDILogicFamily(string channel, LogicFamily data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDILogicFamily(handle, channelArray, data), logger);
        }

        public void ResetDILogicFamily(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDILogicFamily(handle, channelArray), logger);
        }

        /// <summary>
        /// Same DataTransferMechanism enum as GetAODataXferMech, but read through the DI entry
        /// point.
        /// </summary>
        public void GetDIDataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferMech(handle, channelArray, ref data), logger);
        }

        public void SetDIDataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferMech(handle, channelArray, data), logger);
        }

        public void ResetDIDataXferMech(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferMech(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an InputDataTransferCondition for the channel, the input-side counterpart of the
        /// AO condition getter.
        /// </summary>
        public void GetDIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(InputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferReqCond(handle, channelArray, ref data), logger);
        }

        public void SetDIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferReqCond(handle, channelArray, data), logger);
        }

        public void ResetDIDataXferReqCond(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferReqCond(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an unsigned size for the DI channel, the same as the AO counterpart.
        /// </summary>
        public void GetDIUsbXferReqSize(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqSize(handle, channelArray, ref data), logger);
        }

        public void SetDIUsbXferReqSize(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqSize(handle, channelArray, data), logger);
        }

        public void ResetDIUsbXferReqSize(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqSize(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads an unsigned count for the DI channel through a ref argument seeded with 0.
        /// </summary>
        public void GetDIUsbXferReqCount(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqCount(handle, channelArray, ref data), logger);
        }

        public void SetDIUsbXferReqCount(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqCount(handle, channelArray, data), logger);
        }

        public void ResetDIUsbXferReqCount(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqCount(handle, channelArray), logger);
        }

        /// <summary>
        /// Int-typed property read for the DI channel.
        /// </summary>
        public void GetDIMemMapEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIMemMapEnable(handle, channelArray, ref data), logger);
        }

        public void SetDIMemMapEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIMemMapEnable(handle, channelArray, data), logger);
        }

        public void ResetDIMemMapEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIMemMapEnable(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads a SampleClockActiveOrInactiveEdgeSelection value for the channel, seeded with the
        /// enum's default.
        /// </summary>
        public void GetDIAcquireOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            DaqException.ThrowOnError(Native.DAQmxGetDIAcquireOn(handle, channelArray, ref data), logger);
        }

        public void SetDIAcquireOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDIAcquireOn(handle, channelArray, data), logger);
        }

        public void ResetDIAcquireOn(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDIAcquireOn(handle, channelArray), logger);
        }

        /// <summary>
        /// Reads the digital-output drive type as a DigitalDriveType enum. This get, set and reset
        /// trio is the only DO property in this class.
        /// </summary>
        public void GetDOOutputDriveType(string channel, out DigitalDriveType data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            data = default(DigitalDriveType);
            DaqException.ThrowOnError(Native.DAQmxGetDOOutputDriveType(handle, channelArray, ref data), logger);
        }

        /// <summary>
        /// Forwards the DigitalDriveType value unchanged; the status is passed to ThrowOnError like
        /// every other wrapper here.
        /// </summary>
        public void SetDOOutputDriveType(string channel, DigitalDriveType data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxSetDOOutputDriveType(handle, channelArray, data), logger);
        }

        public void ResetDOOutputDriveType(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel); //To UTF-8
            
            DaqException.ThrowOnError(Native.DAQmxResetDOOutputDriveType(handle, channelArray), logger);
        }
    } //class DaqTask : IDisposable
}    //namespace NationalInstruments.DAQmx.Api.Internal
#pragma warning restore 1591
