using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Wrapper around the DAQmx unmanaged task handle. Releases DAQmx
    /// resources on dispose.
    /// </summary>
    sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region DAQmx function wrapper methods

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the desired pulse width of the exported Handshake Event. 
        /// </param>
        public void GetExportedHshkEventPulseWidth(out double data)
        {
            // An out parameter must be assigned before it can be passed by ref to the native call.
            // The 0 is only a placeholder that the native call overwrites.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventPulseWidth(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the desired pulse width of the exported Handshake Event. 
        /// </param>
        public void SetExportedHshkEventPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventPulseWidth(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedHshkEventPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventPulseWidth(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route TerminalOutputBehavior the exported autonegotiateoutput 
        /// event.
        /// 
        /// DAQmx_Val_RiseEdge. You can select Pulse or Level behavior for the event using the 
        /// TerminalOutputBehavior property. You also can use the EventActiveEdge property to 
        /// specify rising or falling edge.
        /// </param>
        public void GetExportedRdyForXferEventOutputTerm(out string data)
        {
            // The size starts at 0 so that the first native call only asks for the required buffer
            // length. A positive return value at this point is that length, not a warning.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            // This is a two-pass query. Pass one sends a zero-length buffer and receives the
            // needed size. Pass two sends a buffer of that size and receives the text. For
            // example, if the first call returns 12, a 12-byte builder is made and the second call
            // is expected to return 0.
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetExportedRdyForXferEventOutputTerm(handle, builder.Bytes, unchecked((uint) size));
                // Either of these two codes sends the loop back to the zero-length size query
                // instead of ending it. A value that changed between the two passes is therefore
                // re-measured rather than read into a buffer of the wrong size.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            // The builder is converted before the error check so that whatever text the call wrote
            // is decoded first. Callers only see data if ThrowOnError returns normally.
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route TerminalOutputBehavior the exported autonegotiateoutput 
        /// event.
        /// 
        /// DAQmx_Val_RiseEdge. You can select Pulse or Level behavior for the event using the 
        /// TerminalOutputBehavior property. You also can use the EventActiveEdge property to 
        /// specify rising or falling edge.
        /// </param>
        public void SetExportedRdyForXferEventOutputTerm(string data)
        {
            // The managed string is converted to a UTF-8 byte array because the native setter
            // takes bytes, not a .NET string.
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventOutputTerm(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForXferEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventOutputTerm(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates on which edge of autonegotiateoutput to generate output. When you program this 
        /// autonegotiate output to generate Pulse events, this property also 
        /// determines the pulse polarity.
        /// 
        /// DAQmx_Val_RisingEdge
        /// </param>
        public void GetExportedRdyForXferEventLvlActiveLvl(out Polarity2 data)
        {
            // default(Polarity2) only satisfies definite assignment for the ref argument. Its
            // value carries no meaning.
            data = default(Polarity2);
            DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventLvlActiveLvl(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates on which edge of autonegotiateoutput to generate output. When you program this 
        /// autonegotiate output to generate Pulse events, this property also 
        /// determines the pulse polarity.
        /// 
        /// DAQmx_Val_RisingEdge
        /// </param>
        public void SetExportedRdyForXferEventLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventLvlActiveLvl(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForXferEventLvlActiveLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventLvlActiveLvl(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Specifies when the assertion of the ready-for-transfer signal (autonegotiate) will be deresserted: 
        /// when the ready- for-transfer criteria is met (Ready-For-Transfer Criteria property) or after the first 
        /// edge of the read clock.
        /// This can be useful if you're in Ready-For-Transfer=Custom configuration and the custom ready-for-transfer
        /// criteria is met before the arrival of the read clock. The default value is Ready-For-Transfer Met.
        /// </param>
        public void GetExportedRdyForXferEventDeassertCond(out DeassertCondition data)
        {
            data = default(DeassertCondition);
            DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCond(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Specifies when the assertion of the ready-for-transfer signal (autonegotiate) will be deresserted: 
        /// when the ready- for-transfer criteria is met (Ready-For-Transfer Criteria property) or after the first 
        /// edge of the read clock.
        /// This can be useful if you're in Ready-For-Transfer=Custom configuration and the custom ready-for-transfer
        /// criteria is met before the arrival of the read clock. The default value is Ready-For-Transfer Met.
        /// </param>
        public void SetExportedRdyForXferEventDeassertCond(DeassertCondition data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCond(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForXferEventDeassertCond()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCond(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Defines the occupancy threshold when Ready Event Deassert Condition (DAQmx_Exported_RdyForXferEvent_DeassertCond) is set to Custom.
        /// The default value of this propert is -1. Use worst case value for data type (0 for unsigned, lowerst
        /// negative number for signed). DAQmx will convert the default to the correct value before sending a write to the hardware.
        /// </param>
        public void GetExportedRdyForXferEventDeassertCondCustomThreshold(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCondCustomThreshold(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Defines the occupancy threshold when Ready Event Deassert Condition (DAQmx_Exported_RdyForXferEvent_DeassertCond) is set to Custom.
        /// The default value of this propert is -1. Use worst case value for data type (0 for unsigned, lowerst
        /// negative number for signed). DAQmx will convert the default to the correct value before sending a write to the hardware.
        /// </param>
        public void SetExportedRdyForXferEventDeassertCondCustomThreshold(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCondCustomThreshold(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForXferEventDeassertCondCustomThreshold()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCondCustomThreshold(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported autodataactiveoutput event.
        /// </param>
        public void GetExportedDataActiveEventOutputTerm(out string data)
        {
            // This uses the same two-pass size-then-fill query as the ready-for-transfer terminal
            // getter: first with size 0, then with the size returned.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetExportedDataActiveEventOutputTerm(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query. Any other code, or a filled buffer, ends
                // the loop.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            // A native failure is turned into a logged exception only after the buffer has been
            // decoded.
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported autodataactiveoutput event.
        /// </param>
        public void SetExportedDataActiveEventOutputTerm(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventOutputTerm(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedDataActiveEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventOutputTerm(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the Polarity of autodataactiveoutput. 
        /// </param>
        public void GetExportedDataActiveEventLvlActiveLvl(out Polarity2 data)
        {
            data = default(Polarity2);
            DaqException.ThrowOnError(Native.DAQmxGetExportedDataActiveEventLvlActiveLvl(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the Polarity of autodataactiveoutput. 
        /// </param>
        public void SetExportedDataActiveEventLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventLvlActiveLvl(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedDataActiveEventLvlActiveLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventLvlActiveLvl(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported start trigger.
        /// </param>
        public void GetExportedRdyForStartEventOutputTerm(out string data)
        {
            // This uses the same two-pass size-then-fill string query used by every string getter
            // in this class.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetExportedRdyForStartEventOutputTerm(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the measurement pass with size 0.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported start trigger.
        /// </param>
        public void SetExportedRdyForStartEventOutputTerm(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventOutputTerm(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForStartEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventOutputTerm(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates on which edge of exportedstarttrigger to generate output.
        /// </param>
        public void GetExportedRdyForStartEventLvlActiveLvl(out Polarity2 data)
        {
            data = default(Polarity2);
            DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForStartEventLvlActiveLvl(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates on which edge of exportedstarttrigger to generate output.
        /// </param>
        public void SetExportedRdyForStartEventLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventLvlActiveLvl(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedRdyForStartEventLvlActiveLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventLvlActiveLvl(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported synchronization pulse.
        /// </param>
        public void GetExportedSyncPulseEventOutputTerm(out string data)
        {
            // This uses the same two-pass string query: measure with a zero-length buffer, then
            // fill a buffer of the returned length.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetExportedSyncPulseEventOutputTerm(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// Indicates the terminal to which to route the exported synchronization pulse.
        /// </param>
        public void SetExportedSyncPulseEventOutputTerm(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedSyncPulseEventOutputTerm(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedSyncPulseEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSyncPulseEventOutputTerm(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// The terminal to which to export the Watchdog Expired Event. This can be a valid terminal 
        /// name from the indicated device, or the value of WatchdogExpiredEventTerm; otherwise an 
        /// error occurs.
        /// </param>
        public void GetExportedWatchdogExpiredEventOutputTerm(out string data)
        {
            // This uses the same two-pass string query as the other terminal getters.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetExportedWatchdogExpiredEventOutputTerm(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Triggers class.
        /// </summary>
        /// <param name="data">
        /// The terminal to which to export the Watchdog Expired Event. This can be a valid terminal 
        /// name from the indicated device, or the value of WatchdogExpiredEventTerm; otherwise an 
        /// error occurs.
        /// </param>
        public void SetExportedWatchdogExpiredEventOutputTerm(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedWatchdogExpiredEventOutputTerm(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Triggers class.
        /// </summary>
        public void ResetExportedWatchdogExpiredEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedWatchdogExpiredEventOutputTerm(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the TIMING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the starting position of data to read. This property only 
        /// applies to counter input tasks.
        /// </param>
        public void GetReadRelativeTo(out ReadRelativeTo data)
        {
            // This initializes the out value so it can be passed by ref. Only the native call sets
            // the real value.
            data = default(ReadRelativeTo);
            DaqException.ThrowOnError(Native.DAQmxGetReadRelativeTo(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the TIMING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the starting position of data to read. This property only 
        /// applies to counter input tasks.
        /// </param>
        public void SetReadRelativeTo(ReadRelativeTo data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadRelativeTo(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the TIMING class.
        /// </summary>
        public void ResetReadRelativeTo()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadRelativeTo(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies an offset in samples per channel at which to read samples.
        /// 
        /// You can use this property with the RelativeTo Property to configure where in the buffer to read 
        /// samples relative to a certain point, such as the first sample acquired or the current read 
        /// position.
        /// 
        /// Use a positive value to specify an offset beginning after the first sample in the buffer or 
        /// a negative value to specify an offset ending before the first sample in the buffer. Use 0 
        /// to specify an offset beginning at the first sample in the buffer.
        /// 
        /// If this property is set to a value that will result in the task attempting to read backwards 
        /// past the oldest DAQmx-retriable sample, DaqError: DAQmx Error : 200279 is 
        /// returned.
        /// </param>
        public void GetReadOffset(out int data)
        {
            // The read offset is signed, so the native call may return a negative value. The 0
            // here is only the initial placeholder.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOffset(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies an offset in samples per channel at which to read samples.
        /// 
        /// You can use this property with the RelativeTo Property to configure where in the buffer to read 
        /// samples relative to a certain point, such as the first sample acquired or the current read 
        /// position.
        /// 
        /// Use a positive value to specify an offset beginning after the first sample in the buffer or 
        /// a negative value to specify an offset ending before the first sample in the buffer. Use 0 
        /// to specify an offset beginning at the first sample in the buffer.
        /// 
        /// If this property is set to a value that will result in the task attempting to read backwards 
        /// past the oldest DAQmx-retriable sample, DaqError: DAQmx Error : 200279 is 
        /// returned.
        /// </param>
        public void SetReadOffset(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadOffset(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Read class.
        /// </summary>
        public void ResetReadOffset()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadOffset(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Indicates the virtual channels from which DAQmx Read (Analog or Digital 1D WFM NChanNSamp) reads samples in 
        /// an NI-DAQmx task. You can read multiple channels in a task on 
        /// multidevice task classes. This property is particularly useful when more NI-DAQmx virtual 
        /// channels are added to a task than there are physical channels on a device.
        /// </param>
        public void GetReadChannelsToRead(out string data)
        {
            // This uses the same two-pass string query. The returned channel list can be longer
            // than any fixed buffer, so it is always measured first.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadChannelsToRead(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Indicates the virtual channels from which DAQmx Read (Analog or Digital 1D WFM NChanNSamp) reads samples in 
        /// an NI-DAQmx task. You can read multiple channels in a task on 
        /// multidevice task classes. This property is particularly useful when more NI-DAQmx virtual 
        /// channels are added to a task than there are physical channels on a device.
        /// </param>
        public void SetReadChannelsToRead(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetReadChannelsToRead(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the Read class.
        /// </summary>
        public void ResetReadChannelsToRead()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadChannelsToRead(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read reads all available samples. If you set this property to TRUE, DAQmx Read reads as many samples 
        /// as are currently available and does not wait for more samples to become available. Use DAQmx Read Sampples per Channel (SampsPerChanRead) 
        /// for N and DAQmx Read Sampples per Channel (SampsPerChanRead) for NChan. Use 
        /// DaqReadProperty.AvailSampPerChan to determine the number of immediately available 
        /// samples.
        /// 
        /// If you want to read samples as they become available, increase the Read Relative To (ReadRelativeTo) 
        /// property to a value greater than 1 when setting the DAQmx Read Sampples per Channel(SampsPerChanRead) input of the DAQmx Read method, until 
        /// the buffer becomes full. You can also use a DaqEvents.EveryNSamplesRead event.
        /// 
        /// This property is not useful on counter input tasks using edgesequence measurement requiring 
        /// gatebuffersize samples to perform a measurement.
        /// </param>
        public void GetReadReadAllAvailSamp(out int data)
        {
            // The flag is an int rather than a bool to match the native signature. The 0 is a
            // placeholder before the call.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadReadAllAvailSamp(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read reads all available samples. If you set this property to TRUE, DAQmx Read reads as many samples 
        /// as are currently available and does not wait for more samples to become available. Use DAQmx Read Sampples per Channel (SampsPerChanRead) 
        /// for N and DAQmx Read Sampples per Channel (SampsPerChanRead) for NChan. Use DaqReadProperty.AvailSampPerChan to determine the number of 
        /// immediately available samples.
        /// 
        /// If you want to read samples as they become available, increase the Read Relative To (ReadRelativeTo) 
        /// property to a value greater than 1 when setting the DAQmx Read Sampples per Channel(SampsPerChanRead) input of the DAQmx Read method, until 
        /// the buffer becomes full. You can also use a DaqEvents.EveryNSamplesRead event.
        /// 
        /// This property is not useful on counter input tasks using edgesequence measurement requiring 
        /// gatebuffersize samples to perform a measurement.
        /// </param>
        public void SetReadReadAllAvailSamp(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadReadAllAvailSamp(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Read class.
        /// </summary>
        public void ResetReadReadAllAvailSamp()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadReadAllAvailSamp(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether or not the DAQmx Task (Analog Input Voltage Ch) automatically starts the task if you use the DAQmx Read (Analog or Digital 1D WFM NChanNSamp) 
        /// to read samples before you start the task.
        /// 
        /// Specify whether or not to automatically start the task when you call DAQmx Read (Analog 1D Wfm NChan 1Samp) or 
        /// DAQmx Read (Analog or Digital 1D WFM NChanNSamp) before you initiate the measurement. If you do not autostart 
        /// the task before you call DAQmx Read (Analog 1D Wfm NChan 1Samp) or DAQmx Read (Analog or Digital 1D WFM NChanNSamp), 
        /// DAQmx Read (Analog 1D Wfm NChan 1Samp) and DAQmx Read (Analog or Digital 1D WFM NChanNSamp) wait the duration specified in 
        /// the DAQmx Read Wait Mode (WaitMode) property for data to become available after you call 
        /// DAQmx Read (Analog 1D Wfm NChan 1Samp) or DAQmx Read (Analog or Digital 1D WFM NChanNSamp) to read the data, unless you first 
        /// programmatically start the task by calling DAQmx_Task_Start function.
        /// </param>
        public void GetReadAutoStart(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAutoStart(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether or not the DAQmx Task (Analog Input Voltage Ch) automatically starts the task if you use the DAQmx Read (Analog or Digital 1D WFM NChanNSamp) 
        /// to read samples before you start the task.
        /// 
        /// Specify whether or not to automatically start the task when you call DAQmx Read (Analog 1D Wfm NChan 1Samp) or 
        /// DAQmx Read (Analog or Digital 1D WFM NChanNSamp) before you initiate the measurement. If you do not autostart 
        /// the task before you call DAQmx Read (Analog 1D Wfm NChan 1Samp) or DAQmx Read (Analog or Digital 1D WFM NChanNSamp), 
        /// DAQmx Read (Analog 1D Wfm NChan 1Samp) and DAQmx Read (Analog or Digital 1D WFM NChanNSamp) wait the duration specified in 
        /// the DAQmx Read Wait Mode (WaitMode) property for data to become available after you call 
        /// DAQmx Read (Analog 1D Wfm NChan 1Samp) or DAQmx Read (Analog or Digital 1D WFM NChanNSamp) to read the data, unless you first 
        /// programmatically start the task by calling DAQmx_Task_Start function.
        /// </param>
        public void SetReadAutoStart(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadAutoStart(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Read class.
        /// </summary>
        public void ResetReadAutoStart()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadAutoStart(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies if DAQmx should overwrite samples and what to do if unread samples are overwritten. When a FIFO is filled, 
        /// any incoming data is discarded by default, which preserves the old data and would normally cause an overflow error.
        /// Additionally, DAQmx allows to overwrite unread data either immediately when new data is arriving, or at the time 
        /// when new data should not be discarded for retrieving data (calling read), potentially generating an error. This choice 
        /// is available because the user process may need to read data belonging to an earlier segment of the signal to retrieve 
        /// markers or packet headers.
        /// </param>
        public void GetReadOverWrite(out OverwriteMode1 data)
        {
            data = default(OverwriteMode1);
            DaqException.ThrowOnError(Native.DAQmxGetReadOverWrite(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Read class.
        /// </summary>
        /// <param name="data">
        /// Specifies if DAQmx should overwrite samples and what to do if unread samples are overwritten. When a FIFO is filled, 
        /// any incoming data is discarded by default, which preserves the old data and would normally cause an overflow error.
        /// Additionally, DAQmx allows to overwrite unread data either immediately when new data is arriving, or at the time 
        /// when new data should not be discarded for retrieving data (calling read), potentially generating an error. This choice 
        /// is available because the user process may need to read data belonging to an earlier segment of the signal to retrieve 
        /// markers or packet headers.
        /// </param>
        public void SetReadOverWrite(OverwriteMode1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadOverWrite(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Read class.
        /// </summary>
        public void ResetReadOverWrite()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadOverWrite(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the location of the TDMS file. If you use streaming, this property
        /// is required. If the file or file path does not exist, LabVIEW creates it.
        /// 
        /// This property accepts string values. The specified string cannot contain
        /// any of the following characters: \\/:*?<>|
        /// 
        /// You can use machine names or IP addresses to specify file path name. For
        /// example, the path name \\\\Machine\_Name\\Testing\\log\_file.tdms indicates a location
        /// on another machine named Machine_Name.
        /// 
        /// You can use '\' as a file separator in the file path. Refer to Characters to Avoid for 
        /// more information.
        /// </param>
        public void GetLoggingFilePath(out string data)
        {
            // This uses the same two-pass string query. File paths vary in length, so a size pass
            // always comes first.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetLoggingFilePath(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the location of the TDMS file. If you use streaming, this property
        /// is required. If the file or file path does not exist, LabVIEW creates it.
        /// 
        /// This property accepts string values. The specified string cannot contain
        /// any of the following characters: \\/:*?<>|
        /// 
        /// You can use machine names or IP addresses to specify file path name. For
        /// example, the path name \\\\Machine\_Name\\Testing\\log\_file.tdms indicates a location
        /// on another machine named Machine_Name.
        /// 
        /// You can use '\' as a file separator in the file path. Refer to Characters to Avoid for 
        /// more information.
        /// </param>
        public void SetLoggingFilePath(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePath(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingFilePath()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePath(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx uses the log files.
        /// </param>
        public void GetLoggingMode(out LoggingMode data)
        {
            data = default(LoggingMode);
            DaqException.ThrowOnError(Native.DAQmxGetLoggingMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx uses the log files.
        /// </param>
        public void SetLoggingMode(LoggingMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingMode(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingMode(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the TDMS group name DAQmx uses when it logs data
        /// to the file specified in DAQmx_Logging_FilePath. You also can use 
        /// LabVIEW to manipulate the log files. By default, the group name is the same as the task name.
        /// </param>
        public void GetLoggingTDMSGroupName(out string data)
        {
            // This uses the same two-pass string query for the group name.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetLoggingTDMSGroupName(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the TDMS group name DAQmx uses when it logs data
        /// to the file specified in DAQmx_Logging_FilePath. You also can use 
        /// LabVIEW to manipulate the log files. By default, the group name is the same as the task name.
        /// </param>
        public void SetLoggingTDMSGroupName(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSGroupName(handle, dataBytes), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingTDMSGroupName()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSGroupName(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether to create or open a file to log samples to disk. If you select Log and Read,
        /// DAQmx creates a new TDMS file if the file you specify does not exist. If you do not select Log and Read and the file
        /// does not exist, DAQmx returns an error. DAQmx uses streaming to write the data to disk.
        /// </param>
        public void GetLoggingTDMSOperation(out LoggingOperation data)
        {
            data = default(LoggingOperation);
            DaqException.ThrowOnError(Native.DAQmxGetLoggingTDMSOperation(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether to create or open a file to log samples to disk. If you select Log and Read,
        /// DAQmx creates a new TDMS file if the file you specify does not exist. If you do not select Log and Read and the file
        /// does not exist, DAQmx returns an error. DAQmx uses streaming to write the data to disk.
        /// </param>
        public void SetLoggingTDMSOperation(LoggingOperation data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSOperation(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingTDMSOperation()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSOperation(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether to log data to a file or resume logging to the file you specify in the DAQmx_Logging_FilePath property.
        /// </param>
        public void GetLoggingPause(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingPause(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether to log data to a file or resume logging to the file you specify in the DAQmx_Logging_FilePath property.
        /// </param>
        public void SetLoggingPause(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingPause(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingPause()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingPause(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the number of samples to log to each file DAQmx Open Config File (NCHAN) specifies. DAQmx stores data to the file at the
        /// sample rate of the task until the file has the number of samples specified by this property.
        /// 
        /// After this property reaches the limit you specify in this property, DAQmx closes the log file and creates a new one.
        /// DAQmx appends a sequence number to the end of each TDMS file. If the path name you specify in DAQmx_Logging_FilePath ends in a number, 
        /// the sequence number begins with that number.
        /// 
        /// DAQmx stops the task when logging is complete. Log files DAQmx creates contain at least one sample per channel, even if the
        /// number of samples to log is zero. This property has no effect when you set DAQmx_Logging_Mode to Log and Read.
        /// 
        /// Memory Consideration: About 500 megabytes of your system memory is available for buffer and you cannot use all of it.
        /// </param>
        public void GetLoggingSampsPerFile(out ulong data)
        {
            // The value is a 64-bit unsigned count that is passed by ref. The placeholder 0 is
            // replaced by the native value.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingSampsPerFile(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the number of samples to log to each file DAQmx Open Config File (NCHAN) specifies. DAQmx stores data to the file at the
        /// sample rate of the task until the file has the number of samples specified by this property.
        /// 
        /// After this property reaches the limit you specify in this property, DAQmx closes the log file and creates a new one.
        /// DAQmx appends a sequence number to the end of each TDMS file. If the path name you specify in DAQmx_Logging_FilePath ends in a number, 
        /// the sequence number begins with that number.
        /// 
        /// DAQmx stops the task when logging is complete. Log files DAQmx creates contain at least one sample per channel, even if the
        /// number of samples to log is zero. This property has no effect when you set DAQmx_Logging_Mode to Log and Read.
        /// 
        /// Memory Consideration: About 500 megabytes of your system memory is available for buffer and you cannot use all of it.
        /// </param>
        public void SetLoggingSampsPerFile(ulong data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingSampsPerFile(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingSampsPerFile()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingSampsPerFile(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the amount of data (in bytes) to accumulate in the DAQmx host I/O buffer before writing a segment of data. You can specify any value from
        /// 0 to 232-1. A value of 0 allows DAQmx to determine the write size.
        /// </param>
        public void GetLoggingFileWriteSize(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFileWriteSize(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies the amount of data (in bytes) to accumulate in the DAQmx host I/O buffer before writing a segment of data. You can specify any value from
        /// 0 to 232-1. A value of 0 allows DAQmx to determine the write size.
        /// </param>
        public void SetLoggingFileWriteSize(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFileWriteSize(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingFileWriteSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFileWriteSize(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies, in bytes, the amount of disk space that DAQmx preallocates for a file that is being written to 
        /// disk. You can specify any value 
        /// from 1 to 263-1. A value of -1 allows DAQmx to determine the preallocation size.
        /// </param>
        public void GetLoggingFilePreallocationSize(out ulong data)
        {
            // The type is unsigned, so any sentinel the native side stores comes back as its
            // unsigned bit pattern, not as a negative number.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFilePreallocationSize(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the LOGGING class.
        /// </summary>
        /// <param name="data">
        /// Specifies, in bytes, the amount of disk space that DAQmx preallocates for a file that is being written to 
        /// disk. You can specify any value 
        /// from 1 to 263-1. A value of -1 allows DAQmx to determine the preallocation size.
        /// </param>
        public void SetLoggingFilePreallocationSize(ulong data)
        {
            // The value is passed straight through as ulong, with no range check in this wrapper.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePreallocationSize(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the LOGGING class.
        /// </summary>
        public void ResetLoggingFilePreallocationSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePreallocationSize(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Contains the offset from the beginning of the host PC buffer (in number of samples) from
        /// where DAQmx reads data. This property only applies to counter input
        /// tasks.
        /// </param>
        public void GetReadCurrReadPos(out ulong data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadCurrReadPos(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the number of samples acquired by each channel in the
        /// task but not yet read. This property only applies to counter input
        /// tasks.
        /// </param>
        public void GetReadAvailSampPerChan(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAvailSampPerChan(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the total number of samples each channel in the task has
        /// acquired from the device. This property only applies to counter input
        /// tasks.
        /// </param>
        public void GetReadTotalSampPerChanAcquired(out ulong data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadTotalSampPerChanAcquired(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates if any channels have common-mode voltages more than 13 V above or below the ACH9 GND pin and if any E/AI and E/AO channels have any nonzero, high signal at the same time. One or both of these conditions are detected on 
        /// PCI-6031E/6032E/6033E-HS/6071E devices.
        /// </param>
        public void GetReadCommonModeRangeErrorChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadCommonModeRangeErrorChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the physical channel (CI) for which the property
        /// DAQmx Read (Analog or Digital 1D WFM NChanNSamp) detected the common_mode_above. Use the first element of the returned array to retrieve the name of the first channel for which DAQmx Read (Analog or Digital 1D WFM NChanNSamp) detected 
        /// the condition. You cannot retrieve information for more than one channel at any one time.
        /// </param>
        public void GetReadCommonModeRangeErrorChans(out string data)
        {
            // This uses the same two-pass string query for the channel list.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadCommonModeRangeErrorChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates if any channels on a 4022, 4065, and 4094 device have current in a COM line. For 4022 devices this could be 
        /// indicative of a Summing Amplifier On.
        /// </param>
        public void GetReadExcitFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadExcitFaultChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Identifies the channels for which the measured excitation is not close to the desired excitation.
        /// </param>
        public void GetReadExcitFaultChans(out string data)
        {
            // This uses the same two-pass string query for the excitation-fault channel list.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadExcitFaultChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any channels have an overcurrent condition. Overcurrent indicates overheating, which is a 
        /// massive overload of all three channels in the Module. When the internal current detector finds 2A going through 
        /// the relay, it turns off the relay and indicates an overcurrent condition. The Module remains closed until you reset 
        /// it. The main reasons for getting this error are::1. You exceeded the current specs for the device.::2. You have 
        /// the Module installed incorrectly, which causes the current to short out.
        /// </param>
        public void GetReadOvercurrentChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvercurrentChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any channels have an overtemperature condition. An overtemperature condition indicates 
        /// that inside of the temperature sensor signal exceeded the programmed threshold. The default threshold is 120 degrees 
        /// C. The Thresholds lists all threshold values depending on a series of NI SCXI modules.
        /// </param>
        public void GetReadOvertemperatureChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvertemperatureChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies which channels have an overtemperature condition. An overtemperature condition indicates 
        /// that inside of the temperature sensor signal exceeded the programmed threshold. The default threshold is 120 degrees 
        /// C. The Thresholds lists all threshold values depending on a series of NI SCXI modules.
        /// </param>
        public void GetReadOvertemperatureChans(out string data)
        {
            // This uses the same two-pass string query for the overtemperature channel list.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOvertemperatureChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates if any channels on a NI SCXI device have an open condition.
        /// 
        /// DAQmx computes the overall open-channel value through the result of physical channel defined by
        /// automatic map external channels.
        /// </param>
        public void GetReadOpenChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the channels with an open condition.
        /// 
        /// DAQmx computes the overall open channel value through the result of physical channel defined by
        /// automatic map external channels.
        /// </param>
        public void GetReadOpenChans(out string data)
        {
            // This uses the same two-pass string query for the open-channel list.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOpenChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Retrieves the open detail channel list describing each open channel in some human readable form.
        /// </param>
        public void GetReadOpenChansDetails(out string data)
        {
            // This uses the same two-pass string query. The details text is measured before it is
            // read.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOpenChansDetails(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any channels have an open current loop connection.
        /// </param>
        public void GetReadOpenCurrentLoopChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenCurrentLoopChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies which channels have an open current loop connection.
        /// </param>
        public void GetReadOpenCurrentLoopChans(out string data)
        {
            // This uses the same two-pass string query for the open current loop channels.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOpenCurrentLoopChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates whether any channels have an open thermocouple connection.
        /// </param>
        public void GetReadOpenThrmcplChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenThrmcplChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies which channels have an open thermocouple connection.
        /// </param>
        public void GetReadOpenThrmcplChans(out string data)
        {
            // This uses the same two-pass string query for the open thermocouple channels.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOpenThrmcplChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any channels are overloaded. If a measurement is out 
        /// of range or beyond the measuring capabilities of the Module, the Module reports an Overload condition. For example, if 
        /// you have a 32-mV/V load cell yet attempt to sample 64 mV/V, that condition appears under this property value. You must 
        /// make sure your signal conditioning is appropriate to your sensor and application and that you are working within the 
        /// range selections of the signal conditioning component.
        /// </param>
        public void GetReadOverloadedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOverloadedChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies which channels are overloaded. If a measurement is out 
        /// of range or beyond the measuring capabilities of the Module, the Module reports an Overload condition. For example, if 
        /// you have a 32-mV/V load cell yet attempt to sample 64 mV/V, that condition appears under this property value. You must 
        /// make sure your signal conditioning is appropriate to your sensor and application and that you are working within the 
        /// range selections of the signal conditioning component.
        /// </param>
        public void GetReadOverloadedChans(out string data)
        {
            // This uses the same two-pass string query for the overloaded channels.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadOverloadedChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates if any channels have input limit faults.
        /// </param>
        public void GetReadInputLimitsFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadInputLimitsFaultChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates whether any channels show a missing 10 MHz REF IN clock signal. The 10 MHz REF IN clock prevents the internal PLL from free-running.
        /// </param>
        public void GetReadPLLUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPLLUnlockedChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies which channels show a missing 10 MHz REF IN clock signal. The 10 MHz REF IN clock prevents the internal PLL from free-running.
        /// </param>
        public void GetReadPLLUnlockedChans(out string data)
        {
            // This uses the same two-pass string query for the PLL-unlocked channels.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadPLLUnlockedChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any channels have a power supply fault. This fault comes as a result of excessive
        /// current supplied to one of the excitation supplies. As a result, these supplies are shut down on every 
        /// device with the corresponding number. You need to remove the cause of the fault and then call 4022 Reset 
        /// Excitations VI.
        /// </param>
        public void GetReadPowerSupplyFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPowerSupplyFaultChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether one or more SYNC IN clock signals are unlocked.
        /// </param>
        public void GetReadSyncUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSyncUnlockedChansExist(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the SYNC IN clock signals that are unlocked.
        /// </param>
        public void GetReadSyncUnlockedChans(out string data)
        {
            // This uses the same two-pass string query for the SYNC-unlocked channels.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadSyncUnlockedChans(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether any non-virtual devices have had an accessory (NI TB, NI cDAQ-93xx Accessory) module inserted or removed.
        /// </param>
        public void GetReadAccessoryInsertionOrRemovalDetected(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAccessoryInsertionOrRemovalDetected(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the device names of any non-virtual devices that have had an accessory (NI TB, NI cDAQ-93xx Accessory) module inserted or removed.
        /// </param>
        public void GetReadDevsWithInsertedOrRemovedAccessories(out string data)
        {
            // This uses the same two-pass string query for the device names.
            int size = 0;
            Utf8.Builder builder;
            int retVal;
            while (true)
            {
                builder = new Utf8.Builder(size);
                retVal = Native.DAQmxGetReadDevsWithInsertedOrRemovedAccessories(handle, builder.Bytes, unchecked((uint) size));
                // These two codes restart the size query.
                if (retVal == -200234 || retVal == 200026) { size = 0; }
                else { if (0 >= retVal || 0 != size) break; size = retVal; }
            }
            data = builder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates whether the change detection sample buffer host driver buffer overflowed.
        /// </param>
        public void GetReadChangeDetectHasOverflowed(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadChangeDetectHasOverflowed(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Stores the raw data width for the read for all of the channels, but not for individual channels, in the read array.
        /// </param>
        public void GetReadRawDataWidth(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadRawDataWidth(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the number of channels in the task used in the DAQmx Read (Digital or Analog 2D WFM NChanNSamp) function, both with and without grouping.
        /// If a task contains groups, you can use this property to determine how many bytes you must send through the data array of the read functions.
        /// </param>
        public void GetReadNumChans(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadNumChans(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Indicates the number of bytes required per channel of the DAQmxReadBinaryI8 or DAQmxReadBinaryU8 in a digital task. The value is always equal to the number of digital lines in the task on
        /// a per-channel basis. In other words, the number of bytes required overall equals the value of (DAQmx_Read_Digital_Lines_BytesPerChan * DAQmx_Read_NumChans).
        /// If the value of DAQmx_Read_Digital_Lines_BytesPerChan is greater than 1, the order of the data in the data parameter of the analog read functions is channel-interleaved by sample,
        /// meaning the value of DAQmx_Read_Digital_Lines_BytesPerChan is not taken into account and you can think of the digital values as simply consecutive bytes of data in the buffer.
        /// </param>
        public void GetReadDigitalLinesBytesPerChan(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadDigitalLinesBytesPerChan(handle, ref data), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx Read (Analog or Dig
        /// </param>
        public void GetReadWaitMode(out WaitMode data)
        {
            // default(WaitMode) is only the definite-assignment placeholder for the ref argument.
            data = default(WaitMode);
            DaqException.ThrowOnError(Native.DAQmxGetReadWaitMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx Read (Analog or Dig
        /// </param>
        public void SetReadWaitMode(WaitMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadWaitMode(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetReadWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadWaitMode(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the amount of time in seconds between each wait when you use Sleep in the DAQmx Read Wait Mode(WaitMode) property.
        /// </param>
        public void GetReadSleepTime(out double data)
        {
            // The sleep time is in seconds as a double. The 0 is replaced by the native value.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSleepTime(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the amount of time in seconds between each wait when you use Sleep in the DAQmx Read Wait Mode(WaitMode) property.
        /// </param>
        public void SetReadSleepTime(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadSleepTime(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetReadSleepTime()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadSleepTime(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read returns an error or a warning to tell you that a Sample Clock
        /// was received late in a real-time acquisition. If you set this property to Yes, 
        /// DAQmx Read returns an error and shuts down the task. If you set this property to No, DAQmx Read returns 
        /// a warning.
        /// </param>
        public void GetRealTimeConvLateErrorsToWarnings(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeConvLateErrorsToWarnings(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read returns an error or a warning to tell you that a Sample Clock
        /// was received late in a real-time acquisition. If you set this property to Yes, 
        /// DAQmx Read returns an error and shuts down the task. If you set this property to No, DAQmx Read returns 
        /// a warning.
        /// </param>
        public void SetRealTimeConvLateErrorsToWarnings(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeConvLateErrorsToWarnings(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetRealTimeConvLateErrorsToWarnings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeConvLateErrorsToWarnings(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the number of times DAQmx Read reads and discards
        /// samples at the beginning of each acquisition to allow the hardware to
        /// settle. Specify the size of each settling read with DAQmx Read Sampples per Channel (SampsPerChanRead) for N.
        /// </param>
        public void GetRealTimeNumOfWarmupIters(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeNumOfWarmupIters(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies the number of times DAQmx Read reads and discards
        /// samples at the beginning of each acquisition to allow the hardware to
        /// settle. Specify the size of each settling read with DAQmx Read Sampples per Channel (SampsPerChanRead) for N.
        /// </param>
        public void SetRealTimeNumOfWarmupIters(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeNumOfWarmupIters(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetRealTimeNumOfWarmupIters()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeNumOfWarmupIters(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx waits for the next Sample Clock in order
        /// for DAQmx Read (Analog or Digital NChanNSamp) to acquire an
        /// update.
        /// </param>
        public void GetRealTimeWaitForNextSampClkWaitMode(out WaitMode3 data)
        {
            // default(WaitMode3) is only a placeholder that the native call overwrites.
            data = default(WaitMode3);
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWaitForNextSampClkWaitMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx waits for the next Sample Clock in order
        /// for DAQmx Read (Analog or Digital NChanNSamp) to acquire an
        /// update.
        /// </param>
        public void SetRealTimeWaitForNextSampClkWaitMode(WaitMode3 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWaitForNextSampClkWaitMode(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetRealTimeWaitForNextSampClkWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWaitForNextSampClkWaitMode(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read (Analog or Digital NChanNSamp)  
        /// returns a warning or error if a Sample Clock arrives before the device acquires the next sample.
        /// </param>
        public void GetRealTimeReportMissedSamp(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeReportMissedSamp(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies whether DAQmx Read (Analog or Digital NChanNSamp)  
        /// returns a warning or error if a Sample Clock arrives before the device acquires the next sample.
        /// </param>
        public void SetRealTimeReportMissedSamp(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeReportMissedSamp(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetRealTimeReportMissedSamp()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeReportMissedSamp(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx waits instead of polling when DAQmx Read (Analog or Digital NChanNSamp) is blocked 
        /// because the buffer is full.
        /// </param>
        public void GetRealTimeWriteRecoveryMode(out WaitMode4 data)
        {
            // default(WaitMode4) is only a placeholder that the native call overwrites.
            data = default(WaitMode4);
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWriteRecoveryMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the READ class.
        /// </summary>
        /// <param name="data">
        /// Specifies how DAQmx waits instead of polling when DAQmx Read (Analog or Digital NChanNSamp) is blocked 
        /// because the buffer is full.
        /// </param>
        public void SetRealTimeWriteRecoveryMode(WaitMode4 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWriteRecoveryMode(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the READ class.
        /// </summary>
        public void ResetRealTimeWriteRecoveryMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWriteRecoveryMode(handle), logger);
        }

        /// <summary>
        /// Gets the parameter of the Switch class.
        /// </summary>
        /// <param name="data">
        /// Specifies the action the task takes when the task
        /// detects a break in the channel list.
        /// </param>
        public void GetSwitchScanBreakMode(out BreakMode data)
        {
            // default(BreakMode) is only a placeholder that the native call overwrites.
            data = default(BreakMode);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanBreakMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets the parameter of the Switch class.
        /// </summary>
        /// <param name="data">
        /// Specifies the action the task takes when the task
        /// detects a break in the channel list.
        /// </param>
        public void SetSwitchScanBreakMode(BreakMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanBreakMode(handle, data), logger);
        }

        /// <summary>
        /// Resets the parameter of the Switch class.
        /// </summary>
        public void ResetSwitchScanBreakMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanBreakMode(handle), logger);
        }

        #endregion DAQmx function wrapper methods
    }
}
