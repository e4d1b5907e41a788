/*
 * Wraps native attribute calls for one task's counter-output channels, general channel properties
 * and exported terminal signals, turning each attribute into a Get, a Set and, where defined, a
 * Reset method. Every method passes the task's handle field to a Native entry point and gives the
 * returned status code to DaqException.ThrowOnError together with the logger, so no method returns
 * a status to its caller. Channel-scoped methods first encode the channel name with
 * Utf8.ConvertString, while the Terminals methods take no channel and work on the handle alone.
 * String getters run a loop that first makes a zero-length request to learn the byte count and
 * then reads into a buffer of that size. Numeric and enum getters pass a zero-initialised value by
 * ref for the native call to overwrite.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Internal DaqTask implementation
    /// </summary>
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region Attributes
        #region COCtrTimebaseSrc
        /// <summary>
        /// Reads a channel's counter timebase source as a string through a size-query-then-read
        /// loop. Every string getter in this file uses the same loop shape, so a change to it
        /// belongs in all of them.
        /// </summary>
        public void GetCOCtrTimebaseSrc(string channel, out string data)
        {
            // Every channel-scoped method here converts the channel name to a UTF-8 byte array
            // before the native call, because the native entry points take bytes rather than a
            // managed string.
            byte[] channelArray = Utf8.ConvertString(channel); 
            // Starting at zero makes the first native call a size query. While the length is zero,
            // the loop reads any positive return as a byte count rather than as a result.
            int lengthInBytes = 0;
            int errorCode;
            // The loop can only be left through the final else branch, so the out parameter is
            // always assigned before the status check that follows the loop.
            while (true)
            {
                // A fresh builder is made on each pass so its buffer matches the current
                // lengthInBytes. After a size query, that is exactly the count the native side
                // reported.
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                // The length goes out as uint. lengthInBytes only ever holds zero or a positive
                // return code, so the cast never wraps a negative value.
                errorCode = Native.DAQmxGetCOCtrTimebaseSrc(handle, channelArray, dataBuilder.Bytes, (uint)lengthInBytes);
                // Neither of these two codes is taken as a result. Either one discards any size
                // already learned and makes the next pass a fresh size query.
                if (errorCode == -200234 || errorCode == 200026)
                {
                    // No continue is needed here: nothing follows the if chain inside the loop
                    // body, so control returns to the top with the length back at zero.
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     // Example: the first call, with length 0, returns 12, so lengthInBytes
                     // becomes 12 and the next pass reads into a 12-byte builder. If a later call
                     // returns a positive code while the length is already nonzero, this branch is
                     // skipped and the loop ends instead.
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   // This branch is reached for a zero or negative code, or for any code after a
                   // sized read. The data is taken from the builder even when that code reports a
                   // failure.
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            // The code checked here comes from the last native call. A negative code from the
            // first query, or any code from the sized read, is what decides the outcome.
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// Both the channel and the new source are converted to UTF-8 byte arrays. No length is
        /// passed, so the native side gets the text as an array alone.
        /// </summary>
        public void SetCOCtrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseSrc(handle, channelArray, dataArray), logger);
        }
        
        /// <summary>
        /// Takes only the channel, so no value from the caller reaches the native reset call. Its
        /// status is checked the same way as in the getter and setter.
        /// </summary>
        public void ResetCOCtrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseSrc(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseSrc
        #region COCtrTimebaseRate
        /// <summary>
        /// Numeric getters need no loop because the result is a fixed-size double that the native
        /// call writes through the ref argument.
        /// </summary>
        public void GetCOCtrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            // C# requires a ref argument to be definitely assigned, and an out parameter to be
            // assigned before any normal return, so the value starts at 0.0 and the native call
            // then overwrites it.
            data = 0.0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseRate(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The double is forwarded unchanged with no range check on this side. Any rejection of the
        /// value comes back only through the status code.
        /// </summary>
        public void SetCOCtrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseRate(handle, channelArray, data), logger);
        }
        
        /// <summary>
        /// Like every reset here, this sends the handle and channel bytes only, and its status goes
        /// through the same check as a failed set would.
        /// </summary>
        public void ResetCOCtrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseRate(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseRate
        #region COCtrTimebaseActiveEdge
        /// <summary>
        /// The enum is passed by ref so the native call can overwrite the zero placed in it first.
        /// </summary>
        public void GetCOCtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            // C# lets the literal 0 convert to any enum without a cast, even when Edge1 has no
            // member with that value. The assignment only satisfies definite assignment before the
            // ref call.
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseActiveEdge(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The Edge1 value is passed as given, so an undefined numeric value cast into the enum by
        /// a caller is not caught here.
        /// </summary>
        public void SetCOCtrTimebaseActiveEdge(string channel, Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseActiveEdge(handle, channelArray, data), logger);
        }
        
        /// <summary>
        /// The reset shape matches every other channel reset in this file: the channel is encoded,
        /// then the handle and bytes go to the native call.
        /// </summary>
        public void ResetCOCtrTimebaseActiveEdge(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseActiveEdge(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseActiveEdge
        #region COCtrTimebaseDigFltrEnable
        /// <summary>
        /// The enable flag travels as an int rather than a bool, and it starts at zero until the
        /// native call overwrites it.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrEnable(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// Any int is forwarded unchanged. This wrapper does not map nonzero values to 1, so the
        /// native side sees exactly what the caller passed.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrEnable(handle, channelArray, data), logger);
        }
        
        /// <summary>
        /// The reset needs only the channel, so callers can use it without knowing the current or
        /// default value.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrEnable(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseDigFltrEnable
        #region COCtrTimebaseDigFltrMinPulseWidth
        /// <summary>
        /// Another fixed-size double read through ref, with 0.0 as the placeholder the language
        /// requires before the call.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0.0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrMinPulseWidth(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The width is passed by value with no local validation. A value the native side refuses
        /// is reported only by its status code.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrMinPulseWidth(handle, channelArray, data), logger);
        }
        
        /// <summary>
        /// Resets the filter pulse width for the given channel only. Other channels in the task are
        /// not named in the call.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrMinPulseWidth(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseDigFltrMinPulseWidth
        #region COCtrTimebaseDigFltrTimebaseSrc
        /// <summary>
        /// Uses the same size-query-then-read loop as GetCOCtrTimebaseSrc, here for the digital
        /// filter's timebase source string.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                // The builder is rebuilt on each pass so the second call sees a buffer of the size
                // reported by the first.
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseSrc(handle, channelArray, dataBuilder.Bytes, (uint)lengthInBytes);
                // Either listed code sends the loop back to a size query rather than ending it.
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     // A positive code is read as a size only while lengthInBytes is still zero.
                     // This guard is what stops the loop after a single sized read.
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   // data is assigned before the error check, which keeps the out parameter
                   // definitely assigned on the only path that leaves the loop.
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            // If the last call failed, the string already placed in data is set aside and the
            // failure is decided here.
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The source text is encoded the same way as the channel name before both arrays go to the
        /// native setter.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseSrc(handle, channelArray, dataArray), logger);
        }
        
        public void ResetCOCtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseSrc(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseDigFltrTimebaseSrc
        #region COCtrTimebaseDigFltrTimebaseRate
        /// <summary>
        /// Reads a double into a zero-initialised local through ref, and the status is checked
        /// afterwards.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0.0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseRate(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The rate is forwarded as a double with no unit conversion on this side.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseRate(handle, channelArray, data), logger);
        }
        
        public void ResetCOCtrTimebaseDigFltrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseRate(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseDigFltrTimebaseRate
        #region COCtrTimebaseDigSyncEnable
        /// <summary>
        /// The synchronisation flag is read as an int, in the same way as the filter enable flag
        /// above.
        /// </summary>
        public void GetCOCtrTimebaseDigSyncEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseDigSyncEnable(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The int is passed straight through, so only the native side decides which values are
        /// accepted.
        /// </summary>
        public void SetCOCtrTimebaseDigSyncEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseDigSyncEnable(handle, channelArray, data), logger);
        }
        
        public void ResetCOCtrTimebaseDigSyncEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseDigSyncEnable(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseDigSyncEnable
        #region COCount
        /// <summary>
        /// This region defines only a getter. new uint() yields 0, so this is the same
        /// definite-assignment step that other getters do with a literal.
        /// </summary>
        public void GetCOCount(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = new uint();
            // The count is written by the native call into data through ref, and any failure
            // status is handled by ThrowOnError afterwards.
            DaqException.ThrowOnError(Native.DAQmxGetCOCount(handle, channelArray, ref data), logger);
        }       
        #endregion // COCount
        #region COOutputState
        /// <summary>
        /// This region also has only a getter, and the state arrives as a Level1 enum value after
        /// starting at zero.
        /// </summary>
        public void GetCOOutputState(string channel, out Level1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOOutputState(handle, channelArray, ref data), logger);
        }       
        #endregion // COOutputState
        #region COAutoIncrCnt
        /// <summary>
        /// An unsigned count is read through ref after being zeroed with new uint(), the same way
        /// as the count getter above.
        /// </summary>
        public void GetCOAutoIncrCnt(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = new uint();
            DaqException.ThrowOnError(Native.DAQmxGetCOAutoIncrCnt(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// A uint cannot be negative, so the type itself keeps negative counts out of this call.
        /// </summary>
        public void SetCOAutoIncrCnt(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOAutoIncrCnt(handle, channelArray, data), logger);
        }
        
        public void ResetCOAutoIncrCnt(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOAutoIncrCnt(handle, channelArray), logger);
        }
        #endregion // COAutoIncrCnt
        #region COCtrTimebaseMasterTimebaseDiv
        /// <summary>
        /// The divisor is read as a uint, zeroed first to meet the ref-argument rule.
        /// </summary>
        public void GetCOCtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = new uint();
            DaqException.ThrowOnError(Native.DAQmxGetCOCtrTimebaseMasterTimebaseDiv(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The divisor is passed unchanged. Any limit on its value is enforced only by the native
        /// call's status.
        /// </summary>
        public void SetCOCtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOCtrTimebaseMasterTimebaseDiv(handle, channelArray, data), logger);
        }
        
        public void ResetCOCtrTimebaseMasterTimebaseDiv(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOCtrTimebaseMasterTimebaseDiv(handle, channelArray), logger);
        }
        #endregion // COCtrTimebaseMasterTimebaseDiv
        #region COPulseDone
        /// <summary>
        /// This region defines only a getter. The flag arrives as an int and is zero until the
        /// native call writes it.
        /// </summary>
        public void GetCOPulseDone(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseDone(handle, channelArray, ref data), logger);
        }       
        #endregion // COPulseDone
        #region COEnableInitialDelayOnRetrigger
        /// <summary>
        /// The retrigger option is an int flag read through ref, like the other enable flags in
        /// this file.
        /// </summary>
        public void GetCOEnableInitialDelayOnRetrigger(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOEnableInitialDelayOnRetrigger(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The int is forwarded without being normalised to 0 or 1.
        /// </summary>
        public void SetCOEnableInitialDelayOnRetrigger(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOEnableInitialDelayOnRetrigger(handle, channelArray, data), logger);
        }
        
        public void ResetCOEnableInitialDelayOnRetrigger(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOEnableInitialDelayOnRetrigger(handle, channelArray), logger);
        }
        #endregion // COEnableInitialDelayOnRetrigger
        #region COConstrainedGenMode
        /// <summary>
        /// ConstrainedGenMode is read as an enum. The starting zero is only a placeholder the
        /// native call replaces.
        /// </summary>
        public void GetCOConstrainedGenMode(string channel, out ConstrainedGenMode data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOConstrainedGenMode(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The enum value is sent as given, with no check here that it names a defined member.
        /// </summary>
        public void SetCOConstrainedGenMode(string channel, ConstrainedGenMode data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOConstrainedGenMode(handle, channelArray, data), logger);
        }
        
        public void ResetCOConstrainedGenMode(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOConstrainedGenMode(handle, channelArray), logger);
        }
        #endregion // COConstrainedGenMode
        #region COUseOnlyOnBrdMem
        /// <summary>
        /// The on-board memory option is an int flag, zeroed before the ref call.
        /// </summary>
        public void GetCOUseOnlyOnBrdMem(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOUseOnlyOnBrdMem(handle, channelArray, ref data), logger);
        }       
        
        public void SetCOUseOnlyOnBrdMem(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUseOnlyOnBrdMem(handle, channelArray, data), logger);
        }
        
        public void ResetCOUseOnlyOnBrdMem(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUseOnlyOnBrdMem(handle, channelArray), logger);
        }
        #endregion // COUseOnlyOnBrdMem
        #region CODataXferMech
        /// <summary>
        /// The transfer mechanism comes back as a DataTransferMechanism enum value written through
        /// ref.
        /// </summary>
        public void GetCODataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCODataXferMech(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The setter forwards the enum unchanged, and the reset that follows takes only the
        /// channel.
        /// </summary>
        public void SetCODataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCODataXferMech(handle, channelArray, data), logger);
        }
        public void ResetCODataXferMech(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCODataXferMech(handle, channelArray), logger);
        }
        #endregion // CODataXferMech
        #region CODataXferReqCond
        /// <summary>
        /// OutputDataTransferCondition is read the same way as the other enum attributes: zero
        /// first, then overwritten.
        /// </summary>
        public void GetCODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCODataXferReqCond(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The condition is passed by value, and the native status decides whether it applies to
        /// this channel.
        /// </summary>
        public void SetCODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCODataXferReqCond(handle, channelArray, data), logger);
        }
        
        public void ResetCODataXferReqCond(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCODataXferReqCond(handle, channelArray), logger);
        }
        #endregion // CODataXferReqCond
        #region COUsbXferReqSize
        /// <summary>
        /// The request size is an unsigned value read through ref.
        /// </summary>
        public void GetCOUsbXferReqSize(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = new uint();
            DaqException.ThrowOnError(Native.DAQmxGetCOUsbXferReqSize(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The size is forwarded as a uint with no local bounds check.
        /// </summary>
        public void SetCOUsbXferReqSize(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUsbXferReqSize(handle, channelArray, data), logger);
        }
        
        public void ResetCOUsbXferReqSize(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUsbXferReqSize(handle, channelArray), logger);
        }
        #endregion // COUsbXferReqSize
        #region COUsbXferReqCount
        /// <summary>
        /// The request count is read in the same way as the request size above.
        /// </summary>
        public void GetCOUsbXferReqCount(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = new uint();
            DaqException.ThrowOnError(Native.DAQmxGetCOUsbXferReqCount(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The uint count is passed through. Zero is not treated specially on this side.
        /// </summary>
        public void SetCOUsbXferReqCount(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOUsbXferReqCount(handle, channelArray, data), logger);
        }
        
        public void ResetCOUsbXferReqCount(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOUsbXferReqCount(handle, channelArray), logger);
        }
        #endregion // COUsbXferReqCount
        #region COMemMapEnable
        /// <summary>
        /// The memory-mapping option is an int flag, read through ref after zeroing.
        /// </summary>
        public void GetCOMemMapEnable(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCOMemMapEnable(handle, channelArray, ref data), logger);
        }       
        
        public void SetCOMemMapEnable(string channel, int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOMemMapEnable(handle, channelArray, data), logger);
        }
        
        public void ResetCOMemMapEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOMemMapEnable(handle, channelArray), logger);
        }
        #endregion // COMemMapEnable
        #region COPrescaler
        /// <summary>
        /// 0u gives the same zero as new uint() in the other unsigned getters. Either form
        /// satisfies the ref-argument rule.
        /// </summary>
        public void GetCOPrescaler(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0u; 
            DaqException.ThrowOnError(Native.DAQmxGetCOPrescaler(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The prescaler value is forwarded unchanged. Which values are valid is decided only by
        /// the native call's status.
        /// </summary>
        public void SetCOPrescaler(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCOPrescaler(handle, channelArray, data), logger);
        }
        
        public void ResetCOPrescaler(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCOPrescaler(handle, channelArray), logger);
        }
        #endregion // COPrescaler
        #region CORdyForNewVal
        /// <summary>
        /// This region defines only a getter, and the readiness flag arrives as an int.
        /// </summary>
        public void GetCORdyForNewVal(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetCORdyForNewVal(handle, channelArray, ref data), logger);
        }       
        #endregion // CORdyForNewVal
        #region ChanType
        /// <summary>
        /// The channel type is only read in this file, as a ChannelType enum value written through
        /// ref.
        /// </summary>
        public void GetChanType(string channel, out ChannelType data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetChanType(handle, channelArray, ref data), logger);
        }       
        #endregion // ChanType
        #region PhysicalChanName
        /// <summary>
        /// Uses the same size-query-then-read loop as the other string getters, here returning the
        /// physical channel name of the given channel.
        /// </summary>
        public void GetPhysicalChanName(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetPhysicalChanName(handle, channelArray, dataBuilder.Bytes, (uint)lengthInBytes);
                // A listed code resets the length so the next pass asks for the size again.
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     // Example: a query that returns 20 sets the length to 20, and the second pass
                     // reads into a 20-byte buffer before the loop exits.
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// This region defines a setter but no reset. Both the channel and the new name are sent as
        /// UTF-8 byte arrays.
        /// </summary>
        public void SetPhysicalChanName(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetPhysicalChanName(handle, channelArray, dataArray), logger);
        }
        #endregion // PhysicalChanName
        #region ChanDescr
        /// <summary>
        /// Reads the channel description through the same two-pass loop, so an empty result still
        /// costs a size query followed by a read.
        /// </summary>
        public void GetChanDescr(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetChanDescr(handle, channelArray, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // continue skips straight to the next pass and rebuilds the builder at the
                     // size just learned.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The description text is encoded to UTF-8 before the call, so characters outside ASCII
        /// travel as multi-byte sequences.
        /// </summary>
        public void SetChanDescr(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetChanDescr(handle, channelArray, dataArray), logger);
        }
        
        public void ResetChanDescr(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetChanDescr(handle, channelArray), logger);
        }
        #endregion // ChanDescr
        #region ChanIsGlobal
        /// <summary>
        /// A read-only int flag in this file, zeroed before the native call writes it.
        /// </summary>
        public void GetChanIsGlobal(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetChanIsGlobal(handle, channelArray, ref data), logger);
        }       
        #endregion // ChanIsGlobal
        #region ChanSyncUnlockBehavior
        /// <summary>
        /// SyncUnlockBehavior is read as an enum placed through ref.
        /// </summary>
        public void GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); 
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetChanSyncUnlockBehavior(handle, channelArray, ref data), logger);
        }       
        
        /// <summary>
        /// The behavior value is sent as given, and the reset below it takes only the channel.
        /// </summary>
        public void SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetChanSyncUnlockBehavior(handle, channelArray, data), logger);
        }
        
        public void ResetChanSyncUnlockBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetChanSyncUnlockBehavior(handle, channelArray), logger);
        }
        #endregion // ChanSyncUnlockBehavior
        #endregion // Attributes
        #region Terminals
        #region AIConvClk
        #region ExportedAIConvClkOutputTerm
        /// <summary>
        /// Terminal getters take no channel. The loop is the same, but the native call gets only
        /// the handle, the buffer and its length.
        /// </summary>
        public void GetExportedAIConvClkOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedAIConvClkOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                // The same two codes restart the size query here as in the channel-scoped string
                // getters.
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     // The positive return from the zero-length call becomes the buffer size for
                     // the second pass.
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            // The status of the last native call, not the first, is what gets checked here.
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// Only the terminal text is encoded, because no channel is involved at this level of the
        /// task.
        /// </summary>
        public void SetExportedAIConvClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedAIConvClkOutputTerm(handle, dataArray), logger);
        }
        
        /// <summary>
        /// With no channel or value, the handle alone identifies which task's setting the native
        /// call resets.
        /// </summary>
        public void ResetExportedAIConvClkOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedAIConvClkOutputTerm(handle), logger);
        }
        #endregion // ExportedAIConvClkOutputTerm
        #region ExportedAIConvClkPulsePolarity
        /// <summary>
        /// This region defines only a getter. The Polarity2 value starts at zero and is filled
        /// through ref.
        /// </summary>
        public void GetExportedAIConvClkPulsePolarity(out Polarity2 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedAIConvClkPulsePolarity(handle, ref data), logger);
        }       
        #endregion // ExportedAIConvClkPulsePolarity
        #endregion // AIConvClk
        #region RefClk
        #region Exported10MHzRefClkOutputTerm
        /// <summary>
        /// Reads the exported reference-clock terminal string through the channel-free form of the
        /// size-query-then-read loop.
        /// </summary>
        public void GetExported10MHzRefClkOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExported10MHzRefClkOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                // If either listed code comes back, the loop forgets any learned size and queries
                // again.
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The terminal name is passed as UTF-8 bytes with no length argument.
        /// </summary>
        public void SetExported10MHzRefClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExported10MHzRefClkOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExported10MHzRefClkOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExported10MHzRefClkOutputTerm(handle), logger);
        }
        #endregion // Exported10MHzRefClkOutputTerm
        #endregion // RefClk
        #region 20MHzTimebase
        #region Exported20MHzTimebaseOutputTerm
        /// <summary>
        /// Reads the exported timebase terminal string through the same channel-free loop as the
        /// other terminal getters.
        /// </summary>
        public void GetExported20MHzTimebaseOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExported20MHzTimebaseOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     // The returned count is used as given for the buffer size on the next pass.
                     lengthInBytes = errorCode;
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The new terminal name is encoded and forwarded with the handle only.
        /// </summary>
        public void SetExported20MHzTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExported20MHzTimebaseOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExported20MHzTimebaseOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExported20MHzTimebaseOutputTerm(handle), logger);
        }
        #endregion // Exported20MHzTimebaseOutputTerm
        #endregion // 20MHzTimebase
        #region SampleClock
        #region ExportedSampClkOutputBehavior
        /// <summary>
        /// ExportActions3 is read as an enum, and the zero is a placeholder the native call
        /// overwrites.
        /// </summary>
        public void GetExportedSampClkOutputBehavior(out ExportActions3 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkOutputBehavior(handle, ref data), logger);
        }       
        
        /// <summary>
        /// The enum is forwarded unchanged. An undefined value cast into it is left for the native
        /// status to reject.
        /// </summary>
        public void SetExportedSampClkOutputBehavior(ExportActions3 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkOutputBehavior(handle, data), logger);
        }
        
        public void ResetExportedSampClkOutputBehavior()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkOutputBehavior(handle), logger);
        }
        #endregion // ExportedSampClkOutputBehavior
        #region ExportedSampClkOutputTerm
        /// <summary>
        /// Reads the exported sample clock terminal string through the channel-free two-pass loop.
        /// </summary>
        public void GetExportedSampClkOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedSampClkOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // A positive first return is the size to allocate. A positive return after a
                     // sized read is instead handed to ThrowOnError.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The terminal name is encoded to UTF-8 bytes before it reaches the native setter.
        /// </summary>
        public void SetExportedSampClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExportedSampClkOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkOutputTerm(handle), logger);
        }
        #endregion // ExportedSampClkOutputTerm
        #region ExportedSampClkDelayOffset
        /// <summary>
        /// The delay offset is a double read through ref, starting from 0.0.
        /// </summary>
        public void GetExportedSampClkDelayOffset(out double data)
        {
            data = 0.0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkDelayOffset(handle, ref data), logger);
        }       
        
        /// <summary>
        /// The offset is passed as a double with no local range check.
        /// </summary>
        public void SetExportedSampClkDelayOffset(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkDelayOffset(handle, data), logger);
        }
        
        public void ResetExportedSampClkDelayOffset()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkDelayOffset(handle), logger);
        }
        #endregion // ExportedSampClkDelayOffset
        #region ExportedSampClkPulsePolarity
        /// <summary>
        /// The pulse polarity is read as a Polarity2 value, like the other exported polarity
        /// getters.
        /// </summary>
        public void GetExportedSampClkPulsePolarity(out Polarity2 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkPulsePolarity(handle, ref data), logger);
        }       
        
        /// <summary>
        /// Unlike the converter clock polarity above, this polarity has a setter and a reset.
        /// </summary>
        public void SetExportedSampClkPulsePolarity(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkPulsePolarity(handle, data), logger);
        }
        
        public void ResetExportedSampClkPulsePolarity()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkPulsePolarity(handle), logger);
        }
        #endregion // ExportedSampClkPulsePolarity
        #region ExportedSampClkTimebaseOutputTerm
        /// <summary>
        /// Reads the exported sample clock timebase terminal string through the same loop as the
        /// other terminal getters.
        /// </summary>
        public void GetExportedSampClkTimebaseOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedSampClkTimebaseOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // The learned size is applied on the next pass, and that pass always ends the
                     // loop unless a listed code comes back.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The terminal name goes to native code as a UTF-8 array.
        /// </summary>
        public void SetExportedSampClkTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkTimebaseOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExportedSampClkTimebaseOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkTimebaseOutputTerm(handle), logger);
        }
        #endregion // ExportedSampClkTimebaseOutputTerm
        #endregion // SampleClock
        #region DividedSampleClkTimebase
        #region ExportedDividedSampClkTimebaseOutputTerm
        /// <summary>
        /// Reads the divided sample clock timebase terminal string through the channel-free
        /// two-pass loop.
        /// </summary>
        public void GetExportedDividedSampClkTimebaseOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedDividedSampClkTimebaseOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // continue returns to the top, where a builder of the reported size replaces
                     // the zero-length one.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The text is encoded first, then sent with the handle and no channel.
        /// </summary>
        public void SetExportedDividedSampClkTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedDividedSampClkTimebaseOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExportedDividedSampClkTimebaseOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedDividedSampClkTimebaseOutputTerm(handle), logger);
        }
        #endregion // ExportedDividedSampClkTimebaseOutputTerm
        #endregion // DividedSampleClkTimebase
        #region AdvTrig
        #region ExportedAdvTrigOutputTerm
        /// <summary>
        /// Reads the exported advanced trigger terminal string through the same loop shape.
        /// </summary>
        public void GetExportedAdvTrigOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedAdvTrigOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // A positive code from the size query becomes the buffer length for the sized
                     // read.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        public void SetExportedAdvTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExportedAdvTrigOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigOutputTerm(handle), logger);
        }
        #endregion // ExportedAdvTrigOutputTerm
        #region ExportedAdvTrigPulsePolarity
        /// <summary>
        /// This region defines only a getter for the advanced trigger pulse polarity, returned as
        /// Polarity2.
        /// </summary>
        public void GetExportedAdvTrigPulsePolarity(out Polarity2 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulsePolarity(handle, ref data), logger);
        }       
        #endregion // ExportedAdvTrigPulsePolarity
        #region ExportedAdvTrigPulseWidthUnits
        /// <summary>
        /// The pulse width units come back as a DigitalWidthUnits3 enum value, zero until written.
        /// </summary>
        public void GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulseWidthUnits(handle, ref data), logger);
        }       
        
        /// <summary>
        /// The unit enum is forwarded unchanged, and the native status reports any value it
        /// refuses.
        /// </summary>
        public void SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigPulseWidthUnits(handle, data), logger);
        }
        
        public void ResetExportedAdvTrigPulseWidthUnits()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigPulseWidthUnits(handle), logger);
        }
        #endregion // ExportedAdvTrigPulseWidthUnits
        #region ExportedAdvTrigPulseWidth
        /// <summary>
        /// The pulse width is a double read through ref.
        /// </summary>
        public void GetExportedAdvTrigPulseWidth(out double data)
        {
            data = 0.0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulseWidth(handle, ref data), logger);
        }       
        
        /// <summary>
        /// The width is passed as given, with no conversion to or from the units set above.
        /// </summary>
        public void SetExportedAdvTrigPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigPulseWidth(handle, data), logger);
        }
        
        public void ResetExportedAdvTrigPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigPulseWidth(handle), logger);
        }
        #endregion // ExportedAdvTrigPulseWidth
        #endregion // AdvTrig
        #region PauseTrig
        #region ExportedPauseTrigOutputTerm
        /// <summary>
        /// Reads the exported pause trigger terminal string through the channel-free two-pass loop.
        /// </summary>
        public void GetExportedPauseTrigOutputTerm(out string data)
        {
            int lengthInBytes = 0;
            int errorCode;
            while (true)
            {
                Utf8.Builder dataBuilder = new Utf8.Builder(lengthInBytes);
                errorCode = Native.DAQmxGetExportedPauseTrigOutputTerm(handle, dataBuilder.Bytes, (uint)lengthInBytes);
                if (errorCode == -200234 || errorCode == 200026)
                {
                    lengthInBytes = 0;
                }
                else if (0 < errorCode && 0 == lengthInBytes)
                {
                     lengthInBytes = errorCode;
                     // The reported byte count sizes the buffer for the one sized read that
                     // follows.
                     continue;
                }
                else
                {
                   data = dataBuilder.ToString();
                    break;
                }
            }
            
            DaqException.ThrowOnError(errorCode, logger);
        }       
        
        /// <summary>
        /// The terminal name is encoded to UTF-8 bytes before the native call.
        /// </summary>
        public void SetExportedPauseTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedPauseTrigOutputTerm(handle, dataArray), logger);
        }
        
        public void ResetExportedPauseTrigOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedPauseTrigOutputTerm(handle), logger);
        }
        #endregion // ExportedPauseTrigOutputTerm
        #region ExportedPauseTrigLvlActiveLvl
        /// <summary>
        /// The active level is read as a Polarity2 value, zero until the native call writes it.
        /// </summary>
        public void GetExportedPauseTrigLvlActiveLvl(out Polarity2 data)
        {
            data = 0; 
            DaqException.ThrowOnError(Native.DAQmxGetExportedPauseTrigLvlActiveLvl(handle, ref data), logger);
        }       
        
        /// <summary>
        /// The level value is sent unchanged, and the native status decides whether it is accepted.
        /// </summary>
        public void SetExportedPauseTrigLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedPauseTrigLvlActiveLvl(handle, data), logger);
        }
        
        /// <summary>
        /// The reset passes only the handle, in the same way as the other terminal resets in this
        /// file.
        /// </summary>
        public void ResetExportedPauseTrigLvlActiveLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedPauseTrigLvlActiveLvl(handle), logger);
        }
        #endregion // ExportedPauseTrigLvlActiveLvl
        #endregion // PauseTrig
        #endregion // Terminals
    }
}
