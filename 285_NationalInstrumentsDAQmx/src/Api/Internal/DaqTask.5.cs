/*
 * Wraps native DAQmx property calls for the digital output and counter input channels of one task,
 * each exposed as a get, set or reset method keyed by a channel string. Every method turns the
 * channel name into bytes with Utf8.ConvertString, calls the matching Native function with the
 * task's shared handle field, and hands the returned status plus the shared logger to
 * DaqException.ThrowOnError. Scalar getters seed their out value with zero and let the native call
 * fill it by reference. String getters instead run a sizing loop: they query the needed length,
 * allocate a Utf8.Builder of that size and read again.
 */
using System;
using NationalInstruments.DAQmx.SDP.Plugin.Logging;

namespace NationalInstruments.DAQmx.Api.Internal
{
#pragma warning disable 1591    // disable warning about missing xml comments for public members
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// The DigitalLineState is passed by value straight to the native setter, and this method
        /// does not check it; the status from the native call is the only result it inspects.
        /// </summary>
        public void SetDOLineStatesStartState(string channel, global::NationalInstruments.DAQmx.DigitalLineState data)
        {
            // The Native entry points take the channel name as a byte array rather than a .NET
            // string, so each call first converts it here.
            byte[] channelString = Utf8.ConvertString(channel);
            // The method returns nothing, so ThrowOnError, given the native status and the logger,
            // is the only way a caller learns of a failure.
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesStartState(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// A reset passes no value, only the handle and channel bytes, so the value the attribute
        /// returns to is decided on the native side.
        /// </summary>
        public void ResetDOLineStatesStartState(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesStartState(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Scalar getter: seed the out value, pass it by reference to the native call, then check
        /// the status.
        /// </summary>
        public void GetDOLineStatesPausedState(string channel, out global::NationalInstruments.DAQmx.DigitalLineState data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // C# requires this assignment before an out parameter can be passed as ref; casting 0
            // gives the enum's zero value even when no named member holds 0.
            data = (global::NationalInstruments.DAQmx.DigitalLineState)0;
			
            // The native function writes through the ref argument, and ThrowOnError runs only
            // after that call has returned.
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesPausedState(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Same shape as the start-state setter, but it calls the paused-state native setter.
        /// </summary>
        public void SetDOLineStatesPausedState(string channel, global::NationalInstruments.DAQmx.DigitalLineState data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // The enum value crosses to native code unchanged; range checking, if any, happens
            // there and shows up only in the returned status.
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesPausedState(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the paused-state attribute for the given channel through its own native reset
        /// entry point.
        /// </summary>
        public void ResetDOLineStatesPausedState(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesPausedState(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the done-state DigitalLineState for the channel.
        /// </summary>
        public void GetDOLineStatesDoneState(string channel, out global::NationalInstruments.DAQmx.DigitalLineState data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // Zero seed, as in the other enum getters; it stays in data unless the native call
            // writes over it.
            data = (global::NationalInstruments.DAQmx.DigitalLineState)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesDoneState(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Writes the done-state line value; there is no local validation before the native call.
        /// </summary>
        public void SetDOLineStatesDoneState(string channel, global::NationalInstruments.DAQmx.DigitalLineState data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesDoneState(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the done-state attribute for the channel.
        /// </summary>
        public void ResetDOLineStatesDoneState(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesDoneState(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the LogicFamily enum for the channel through the same seed-then-ref pattern.
        /// </summary>
        public void GetDOLogicFamily(string channel, out global::NationalInstruments.DAQmx.LogicFamily data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // The enum is seeded with its zero value so it can legally be passed by ref.
            data = (global::NationalInstruments.DAQmx.LogicFamily)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOLogicFamily(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the LogicFamily for the channel; the status from the native call decides whether an
        /// error is raised.
        /// </summary>
        public void SetDOLogicFamily(string channel, global::NationalInstruments.DAQmx.LogicFamily data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLogicFamily(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the logic family attribute for the channel.
        /// </summary>
        public void ResetDOLogicFamily(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLogicFamily(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads a double attribute; double values are passed to native code without conversion or
        /// scaling here.
        /// </summary>
        public void GetDOOvercurrentLimit(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // Starting at 0.0 keeps the out parameter definitely assigned before it is passed by
            // ref.
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentLimit(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the overcurrent limit as a raw double; units and range are not checked in this
        /// method.
        /// </summary>
        public void SetDOOvercurrentLimit(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentLimit(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the overcurrent limit for the channel.
        /// </summary>
        public void ResetDOOvercurrentLimit(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentLimit(handle, 
				channelString), logger);
        }

        /// <summary>
        /// This flag is carried as a plain int rather than bool, exactly as the native signature
        /// takes it.
        /// </summary>
        public void GetDOOvercurrentAutoReenable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // Integer seed of 0 before the by-ref native read.
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentAutoReenable(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// The int is forwarded untouched, so any int value, not only 0 or 1, reaches the native
        /// setter.
        /// </summary>
        public void SetDOOvercurrentAutoReenable(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentAutoReenable(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the auto re-enable flag for the channel.
        /// </summary>
        public void ResetDOOvercurrentAutoReenable(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentAutoReenable(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the re-enable period as a double through the shared getter pattern.
        /// </summary>
        public void GetDOOvercurrentReenablePeriod(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentReenablePeriod(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the re-enable period; the double is passed through as given.
        /// </summary>
        public void SetDOOvercurrentReenablePeriod(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentReenablePeriod(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the re-enable period attribute.
        /// </summary>
        public void ResetDOOvercurrentReenablePeriod(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentReenablePeriod(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed flag getter, seeded with 0 before the ref call.
        /// </summary>
        public void GetDOUseOnlyOnBrdMem(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOUseOnlyOnBrdMem(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Forwards the int flag unchanged to the native setter.
        /// </summary>
        public void SetDOUseOnlyOnBrdMem(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUseOnlyOnBrdMem(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the on-board-memory flag for the channel.
        /// </summary>
        public void ResetDOUseOnlyOnBrdMem(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUseOnlyOnBrdMem(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the DataTransferMechanism enum for the channel.
        /// </summary>
        public void GetDODataXferMech(string channel, out global::NationalInstruments.DAQmx.DataTransferMechanism data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // The enum zero value serves only as the initial value required for the ref argument.
            data = (global::NationalInstruments.DAQmx.DataTransferMechanism)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDODataXferMech(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the DataTransferMechanism; the enum is handed over by value.
        /// </summary>
        public void SetDODataXferMech(string channel, global::NationalInstruments.DAQmx.DataTransferMechanism data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDODataXferMech(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the transfer mechanism attribute.
        /// </summary>
        public void ResetDODataXferMech(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDODataXferMech(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the OutputDataTransferCondition enum for the channel.
        /// </summary>
        public void GetDODataXferReqCond(string channel, out global::NationalInstruments.DAQmx.OutputDataTransferCondition data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.OutputDataTransferCondition)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDODataXferReqCond(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the transfer request condition enum; the native status is checked right away.
        /// </summary>
        public void SetDODataXferReqCond(string channel, global::NationalInstruments.DAQmx.OutputDataTransferCondition data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDODataXferReqCond(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the transfer request condition attribute.
        /// </summary>
        public void ResetDODataXferReqCond(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDODataXferReqCond(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Unsigned attribute: uint keeps the value unsigned across the interop boundary, so no
        /// sign conversion happens here.
        /// </summary>
        public void GetDOUsbXferReqSize(string channel, out uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // A uint zero seed; the cast only gives the literal the matching type.
            data = (uint)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqSize(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Passes the uint request size unchanged.
        /// </summary>
        public void SetDOUsbXferReqSize(string channel, uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqSize(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the USB transfer request size.
        /// </summary>
        public void ResetDOUsbXferReqSize(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqSize(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the uint request count through the same seed-then-ref pattern.
        /// </summary>
        public void GetDOUsbXferReqCount(string channel, out uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (uint)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqCount(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Passes the uint request count unchanged to the native setter.
        /// </summary>
        public void SetDOUsbXferReqCount(string channel, uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqCount(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the USB transfer request count.
        /// </summary>
        public void ResetDOUsbXferReqCount(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqCount(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed enable flag getter for memory mapping.
        /// </summary>
        public void GetDOMemMapEnable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOMemMapEnable(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the memory-map flag; the int value goes to the native setter as given.
        /// </summary>
        public void SetDOMemMapEnable(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOMemMapEnable(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the memory-map flag.
        /// </summary>
        public void ResetDOMemMapEnable(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOMemMapEnable(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the SampleClockActiveOrInactiveEdgeSelection enum for the channel.
        /// </summary>
        public void GetDOGenerateOn(string channel, out global::NationalInstruments.DAQmx.SampleClockActiveOrInactiveEdgeSelection data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.SampleClockActiveOrInactiveEdgeSelection)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetDOGenerateOn(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets which sample clock edge applies; it is forwarded as an enum value.
        /// </summary>
        public void SetDOGenerateOn(string channel, global::NationalInstruments.DAQmx.SampleClockActiveOrInactiveEdgeSelection data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOGenerateOn(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the generate-on edge attribute.
        /// </summary>
        public void ResetDOGenerateOn(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOGenerateOn(handle, 
				channelString), logger);
        }

        /// <summary>
        /// First of the counter input attributes; it uses the same handle, logger and channel
        /// conversion as the digital output ones.
        /// </summary>
        public void GetCIMax(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // Double seed of 0 for the by-ref read of the maximum.
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIMax(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the maximum as a raw double; ordering against the minimum is not enforced in this
        /// method.
        /// </summary>
        public void SetCIMax(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMax(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the maximum attribute for the channel.
        /// </summary>
        public void ResetCIMax(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMax(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the minimum value as a double.
        /// </summary>
        public void GetCIMin(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIMin(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the minimum as a raw double; no comparison with the maximum is made here.
        /// </summary>
        public void SetCIMin(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMin(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the minimum attribute for the channel.
        /// </summary>
        public void ResetCIMin(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMin(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads a string attribute with a size-then-fetch loop, because the native call fills a
        /// caller-supplied byte buffer whose length is passed along with it.
        /// </summary>
        public void GetCICustomScaleName(string channel, out string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // dataLength only ever holds 0 or a positive count returned by the native call, so the
            // (uint) cast below never wraps a negative number.
            int dataLength = 0;
            // Declared outside the loop so that the builder from the last pass is the one read
            // after the loop ends.
            Utf8.Builder dataBuilder;
            // errVal also outlives the loop; its value from the last pass is the status checked at
            // the end.
            int errVal;
            while (true)
            {
                // A fresh builder is made on each pass, sized to the current dataLength; on the
                // first pass that size is 0, so the call acts as a length query.
                dataBuilder = new Utf8.Builder(dataLength);
		        // The buffer and its declared length travel together, so the native side is told
		        // how many bytes the buffer holds.
		        errVal = Native.DAQmxGetCICustomScaleName(handle, 
				channelString, 
				dataBuilder.Bytes, 
				(uint)dataLength);
		        // These two status codes send the loop back to a zero-length query and drop any
		        // size learned so far. A positive status on a query pass is taken as the size to
		        // allocate. Any other result ends the loop: a sized pass returning any status, or
		        // a query pass returning zero or a negative status.
		        if (errVal == -200234 || errVal == 200026) 
					dataLength = 0;
		        else if (errVal > 0 && dataLength == 0) 
					dataLength = errVal; 
		        else 
					break;
            }
            // Worked trace: pass one uses length 0 and gets 17; pass two builds a 17-byte builder,
            // gets 0 and exits; the string then comes from that builder. Converting here, before
            // ThrowOnError, assigns the out parameter on the path where ThrowOnError returns.
            data = dataBuilder.ToString(); 
            // Only the status from the final pass reaches ThrowOnError; a status that triggered a
            // retry is never reported.
            DaqException.ThrowOnError(errVal, logger); 
        }

        /// <summary>
        /// String setter: the value gets the same byte conversion as the channel name before the
        /// native call.
        /// </summary>
        public void SetCICustomScaleName(string channel, string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            // The value is converted independently of the channel, so both byte arrays are passed
            // side by side.
            byte[] dataString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICustomScaleName(handle, 
				channelString, 
				dataString), logger);
        }

        /// <summary>
        /// Resets the custom scale name for the channel.
        /// </summary>
        public void ResetCICustomScaleName(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICustomScaleName(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the CIMeasurementType enum through the seed-then-ref getter pattern.
        /// </summary>
        public void GetCIMeasType(string channel, out global::NationalInstruments.DAQmx.CIMeasurementType data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.CIMeasurementType)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIMeasType(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Reads the FrequencyUnits3 enum for the channel.
        /// </summary>
        public void GetCIFreqUnits(string channel, out global::NationalInstruments.DAQmx.FrequencyUnits3 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.FrequencyUnits3)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqUnits(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the frequency units; the enum is passed by value without a local check.
        /// </summary>
        public void SetCIFreqUnits(string channel, global::NationalInstruments.DAQmx.FrequencyUnits3 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqUnits(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency units attribute.
        /// </summary>
        public void ResetCIFreqUnits(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqUnits(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Same sizing loop as GetCICustomScaleName, calling the frequency-terminal native getter.
        /// </summary>
        public void GetCIFreqTerm(string channel, out string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            int dataLength = 0;
            Utf8.Builder dataBuilder;
            int errVal;
            while (true)
            {
                // The builder size comes from the previous pass, or 0 when querying.
                dataBuilder = new Utf8.Builder(dataLength);
		        errVal = Native.DAQmxGetCIFreqTerm(handle, 
				channelString, 
				dataBuilder.Bytes, 
				(uint)dataLength);
		        // The same two codes force a requery from size 0; a positive status at size 0
		        // becomes the buffer size, and any other outcome exits.
		        if (errVal == -200234 || errVal == 200026) 
					dataLength = 0;
		        else if (errVal > 0 && dataLength == 0) 
					dataLength = errVal; 
		        else 
					break;
            }
            // The string is taken from the last builder used, before the status is checked.
            data = dataBuilder.ToString(); 
            DaqException.ThrowOnError(errVal, logger); 
        }

        /// <summary>
        /// Converts both the channel and the terminal string to bytes before setting.
        /// </summary>
        public void SetCIFreqTerm(string channel, string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            byte[] dataString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTerm(handle, 
				channelString, 
				dataString), logger);
        }

        /// <summary>
        /// Resets the frequency terminal for the channel.
        /// </summary>
        public void ResetCIFreqTerm(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTerm(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the InputTermCfg2 enum for the frequency terminal.
        /// </summary>
        public void GetCIFreqTermCfg(string channel, out global::NationalInstruments.DAQmx.InputTermCfg2 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.InputTermCfg2)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqTermCfg(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the frequency terminal configuration enum.
        /// </summary>
        public void SetCIFreqTermCfg(string channel, global::NationalInstruments.DAQmx.InputTermCfg2 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTermCfg(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency terminal configuration.
        /// </summary>
        public void ResetCIFreqTermCfg(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTermCfg(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the LogicLvlBehavior enum for the frequency input.
        /// </summary>
        public void GetCIFreqLogicLvlBehavior(string channel, out global::NationalInstruments.DAQmx.LogicLvlBehavior data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.LogicLvlBehavior)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqLogicLvlBehavior(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the logic level behavior; the enum goes over unchanged.
        /// </summary>
        public void SetCIFreqLogicLvlBehavior(string channel, global::NationalInstruments.DAQmx.LogicLvlBehavior data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqLogicLvlBehavior(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency logic level behavior.
        /// </summary>
        public void ResetCIFreqLogicLvlBehavior(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqLogicLvlBehavior(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed digital filter enable flag, seeded with 0.
        /// </summary>
        public void GetCIFreqDigFltrEnable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrEnable(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Forwards the filter enable int unchanged.
        /// </summary>
        public void SetCIFreqDigFltrEnable(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrEnable(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency digital filter enable flag.
        /// </summary>
        public void ResetCIFreqDigFltrEnable(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrEnable(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the filter minimum pulse width as a double.
        /// </summary>
        public void GetCIFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrMinPulseWidth(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the minimum pulse width as a raw double.
        /// </summary>
        public void SetCIFreqDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrMinPulseWidth(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency filter minimum pulse width.
        /// </summary>
        public void ResetCIFreqDigFltrMinPulseWidth(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrMinPulseWidth(handle, 
				channelString), logger);
        }

        /// <summary>
        /// String getter using the same length-query loop as the other string reads.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            int dataLength = 0;
            Utf8.Builder dataBuilder;
            int errVal;
            while (true)
            {
                // The first pass allocates a builder of length 0, so the native call can report
                // the size it needs.
                dataBuilder = new Utf8.Builder(dataLength);
		        errVal = Native.DAQmxGetCIFreqDigFltrTimebaseSrc(handle, 
				channelString, 
				dataBuilder.Bytes, 
				(uint)dataLength);
		        // A positive status on the zero-length pass, for example 25, makes the next pass
		        // allocate 25 bytes; the two listed codes reset the size to 0 instead.
		        if (errVal == -200234 || errVal == 200026) 
					dataLength = 0;
		        else if (errVal > 0 && dataLength == 0) 
					dataLength = errVal; 
		        else 
					break;
            }
            // Read from the builder of the final pass, which is sized to the last dataLength.
            data = dataBuilder.ToString(); 
            DaqException.ThrowOnError(errVal, logger); 
        }

        /// <summary>
        /// Both the channel and the timebase source string are converted before the native call.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            byte[] dataString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseSrc(handle, 
				channelString, 
				dataString), logger);
        }

        /// <summary>
        /// Resets the frequency filter timebase source.
        /// </summary>
        public void ResetCIFreqDigFltrTimebaseSrc(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseSrc(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the filter timebase rate as a double.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrTimebaseRate(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the timebase rate as a raw double.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseRate(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency filter timebase rate.
        /// </summary>
        public void ResetCIFreqDigFltrTimebaseRate(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseRate(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed digital sync enable flag getter.
        /// </summary>
        public void GetCIFreqDigSyncEnable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigSyncEnable(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Forwards the sync enable int unchanged.
        /// </summary>
        public void SetCIFreqDigSyncEnable(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigSyncEnable(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency digital sync enable flag.
        /// </summary>
        public void ResetCIFreqDigSyncEnable(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigSyncEnable(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the Edge1 enum for the starting edge.
        /// </summary>
        public void GetCIFreqStartingEdge(string channel, out global::NationalInstruments.DAQmx.Edge1 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.Edge1)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqStartingEdge(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the starting edge enum by value.
        /// </summary>
        public void SetCIFreqStartingEdge(string channel, global::NationalInstruments.DAQmx.Edge1 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqStartingEdge(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency starting edge.
        /// </summary>
        public void ResetCIFreqStartingEdge(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqStartingEdge(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the CounterFrequencyMethod enum for the channel.
        /// </summary>
        public void GetCIFreqMeasMeth(string channel, out global::NationalInstruments.DAQmx.CounterFrequencyMethod data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.CounterFrequencyMethod)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasMeth(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the measurement method enum; it is not checked locally.
        /// </summary>
        public void SetCIFreqMeasMeth(string channel, global::NationalInstruments.DAQmx.CounterFrequencyMethod data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasMeth(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency measurement method.
        /// </summary>
        public void ResetCIFreqMeasMeth(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasMeth(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed averaging flag, seeded with 0 before the ref read.
        /// </summary>
        public void GetCIFreqEnableAveraging(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqEnableAveraging(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Forwards the averaging int unchanged.
        /// </summary>
        public void SetCIFreqEnableAveraging(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqEnableAveraging(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the averaging flag.
        /// </summary>
        public void ResetCIFreqEnableAveraging(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqEnableAveraging(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the measurement time as a double.
        /// </summary>
        public void GetCIFreqMeasTime(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasTime(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the measurement time as a raw double.
        /// </summary>
        public void SetCIFreqMeasTime(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasTime(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency measurement time.
        /// </summary>
        public void ResetCIFreqMeasTime(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasTime(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the uint divisor; the zero seed only satisfies definite assignment.
        /// </summary>
        public void GetCIFreqDiv(string channel, out uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (uint)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDiv(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Passes the uint divisor unchanged; a value of 0 is not rejected here.
        /// </summary>
        public void SetCIFreqDiv(string channel, uint data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDiv(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the frequency divisor.
        /// </summary>
        public void ResetCIFreqDiv(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDiv(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Period attributes start here; they mirror the frequency set above with their own native
        /// entry points.
        /// </summary>
        public void GetCIPeriodUnits(string channel, out global::NationalInstruments.DAQmx.TimeUnits3 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.TimeUnits3)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodUnits(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the TimeUnits3 enum for period measurement.
        /// </summary>
        public void SetCIPeriodUnits(string channel, global::NationalInstruments.DAQmx.TimeUnits3 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodUnits(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period units.
        /// </summary>
        public void ResetCIPeriodUnits(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodUnits(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Same sizing loop again, this time for the period terminal string.
        /// </summary>
        public void GetCIPeriodTerm(string channel, out string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            int dataLength = 0;
            Utf8.Builder dataBuilder;
            int errVal;
            while (true)
            {
                // The builder is resized each pass; only the last one is read after the loop.
                dataBuilder = new Utf8.Builder(dataLength);
		        errVal = Native.DAQmxGetCIPeriodTerm(handle, 
				channelString, 
				dataBuilder.Bytes, 
				(uint)dataLength);
		        // The requery codes and the size-from-status rule are the same as in the other
		        // string getters.
		        if (errVal == -200234 || errVal == 200026) 
					dataLength = 0;
		        else if (errVal > 0 && dataLength == 0) 
					dataLength = errVal; 
		        else 
					break;
            }
            data = dataBuilder.ToString(); 
            // The status from the final pass decides whether an error is raised.
            DaqException.ThrowOnError(errVal, logger); 
        }

        /// <summary>
        /// Converts both the channel and the period terminal name before setting.
        /// </summary>
        public void SetCIPeriodTerm(string channel, string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            byte[] dataString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTerm(handle, 
				channelString, 
				dataString), logger);
        }

        /// <summary>
        /// Resets the period terminal.
        /// </summary>
        public void ResetCIPeriodTerm(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTerm(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the InputTermCfg2 enum for the period terminal.
        /// </summary>
        public void GetCIPeriodTermCfg(string channel, out global::NationalInstruments.DAQmx.InputTermCfg2 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.InputTermCfg2)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodTermCfg(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the period terminal configuration enum.
        /// </summary>
        public void SetCIPeriodTermCfg(string channel, global::NationalInstruments.DAQmx.InputTermCfg2 data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTermCfg(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period terminal configuration.
        /// </summary>
        public void ResetCIPeriodTermCfg(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTermCfg(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the LogicLvlBehavior enum for the period input.
        /// </summary>
        public void GetCIPeriodLogicLvlBehavior(string channel, out global::NationalInstruments.DAQmx.LogicLvlBehavior data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (global::NationalInstruments.DAQmx.LogicLvlBehavior)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodLogicLvlBehavior(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the period logic level behavior by value.
        /// </summary>
        public void SetCIPeriodLogicLvlBehavior(string channel, global::NationalInstruments.DAQmx.LogicLvlBehavior data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodLogicLvlBehavior(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period logic level behavior.
        /// </summary>
        public void ResetCIPeriodLogicLvlBehavior(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodLogicLvlBehavior(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed period digital filter enable getter.
        /// </summary>
        public void GetCIPeriodDigFltrEnable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrEnable(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Forwards the period filter enable int unchanged.
        /// </summary>
        public void SetCIPeriodDigFltrEnable(string channel, int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrEnable(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period digital filter enable flag.
        /// </summary>
        public void ResetCIPeriodDigFltrEnable(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrEnable(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the period filter minimum pulse width as a double.
        /// </summary>
        public void GetCIPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrMinPulseWidth(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the period minimum pulse width as a raw double.
        /// </summary>
        public void SetCIPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrMinPulseWidth(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period filter minimum pulse width.
        /// </summary>
        public void ResetCIPeriodDigFltrMinPulseWidth(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrMinPulseWidth(handle, 
				channelString), logger);
        }

        /// <summary>
        /// String getter for the period filter timebase source, with the same size-then-fetch loop.
        /// </summary>
        public void GetCIPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            int dataLength = 0;
            Utf8.Builder dataBuilder;
            int errVal;
            while (true)
            {
                // Starts at length 0, then uses the size reported by the native call.
                dataBuilder = new Utf8.Builder(dataLength);
		        errVal = Native.DAQmxGetCIPeriodDigFltrTimebaseSrc(handle, 
				channelString, 
				dataBuilder.Bytes, 
				(uint)dataLength);
		        // The two listed codes restart at size 0; a positive status at size 0 becomes the
		        // size for the next pass.
		        if (errVal == -200234 || errVal == 200026) 
					dataLength = 0;
		        else if (errVal > 0 && dataLength == 0) 
					dataLength = errVal; 
		        else 
					break;
            }
            // The out string is built from the final builder before the status check.
            data = dataBuilder.ToString(); 
            DaqException.ThrowOnError(errVal, logger); 
        }

        /// <summary>
        /// Both the channel and the source string are converted to bytes before the native setter.
        /// </summary>
        public void SetCIPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            byte[] dataString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseSrc(handle, 
				channelString, 
				dataString), logger);
        }

        /// <summary>
        /// Resets the period filter timebase source.
        /// </summary>
        public void ResetCIPeriodDigFltrTimebaseSrc(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseSrc(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Reads the period filter timebase rate as a double.
        /// </summary>
        public void GetCIPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (double)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrTimebaseRate(handle, 
				channelString, 
				ref data), logger);
        }

        /// <summary>
        /// Sets the period timebase rate as a raw double.
        /// </summary>
        public void SetCIPeriodDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseRate(handle, 
				channelString, 
				data), logger);
        }

        /// <summary>
        /// Resets the period filter timebase rate.
        /// </summary>
        public void ResetCIPeriodDigFltrTimebaseRate(string channel)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseRate(handle, 
				channelString), logger);
        }

        /// <summary>
        /// Int-typed period digital sync flag getter; like the others, it seeds 0 and then reads by
        /// ref.
        /// </summary>
        public void GetCIPeriodDigSyncEnable(string channel, out int data)
        {
            byte[] channelString = Utf8.ConvertString(channel);
            data = (int)0;
			
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigSyncEnable(handle, 
				channelString, 
				ref data), logger);
        }
    }
#pragma warning restore 1591 // restore warning about missing xml comments for public members
} //namespace
