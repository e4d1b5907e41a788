/*
 * Wraps native property calls for a data acquisition task as typed C# get, set and reset methods.
 * Each method passes the task's handle to one Native function and hands the returned status code,
 * with the logger, to DaqException.ThrowOnError. String arguments, channel names included, are
 * first turned into byte arrays by Utf8.ConvertString. Numeric and enum getters preset their out
 * value to its default and let the native call fill it by reference. String getters run a sizing
 * loop: query with a zero size, use a positive result as the size to allocate, query again, and
 * start over when either of two specific codes comes back.
 */
using System;
using NationalInstruments.ExternalBinding;
using NationalInstruments.FlexLogger.DAQmx;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {

        #region GetPhysicalChanName

        /// <summary>
        /// Reads a channel's PhysicalChanName into a string. The buffer is sized by a query loop
        /// rather than a fixed guess, and every string getter below uses the same loop.
        /// </summary>
        public void GetPhysicalChanName(string channel, out string data)
        {
            // The channel name is converted once, before the loop, so every pass reuses the same
            // byte array.
            byte[] channelArray = Utf8.ConvertString(channel);
            // Zero marks a sizing pass. The branch below treats a positive return as a buffer size
            // only while this value is still zero.
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            // The loop ends only on a code that neither restarts sizing nor supplies a first size.
            // Example: the pass with size 0 returns 12, so bufferSize becomes 12. The next pass
            // allocates a builder of 12, returns 0, reaches the else branch and breaks with
            // errorCode 0.
            while (true)
            {
                // A new builder is made on each pass from the current bufferSize, so the buffer
                // passed in and the length passed beside it come from the same value.
                dataBuilder = new Utf8.Builder(bufferSize);
                // The cast to uint never sees a negative number, because bufferSize is only ever
                // set to zero or to a positive errorCode.
                errorCode = Native.DAQmxGetPhysicalChanName(
                    handle,
                    channelArray,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // These two codes, one negative and one positive, are the only ones that send the
                // loop back to a sizing pass. A code that ends the loop can therefore never be
                // either of them, so neither one reaches ThrowOnError from this method.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    // Going back to zero makes the next pass a sizing pass, and its positive
                    // return becomes the new size. Example: returns of 12, then 200026, then 20,
                    // then 0 give a first allocation of 12 and a second of 20, and the loop ends
                    // with code 0.
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code on a sizing pass becomes the size for the next pass. A
                    // positive code after a buffer was already allocated fails this test, so it
                    // ends the loop and goes on to ThrowOnError.
                    bufferSize = errorCode;
                }
                else
                {
                    // Reached for zero, for negative codes other than the restart code, and for a
                    // positive code once bufferSize is nonzero. errorCode keeps that value for the
                    // check after the loop.
                    break;
                }
            }
            // The string is read from the builder of the last pass, even when errorCode is
            // negative. An out parameter refers to the caller's variable, so that variable is
            // already written when ThrowOnError runs.
            data = dataBuilder.ToString();
            // Only the code that ended the loop is checked. Earlier codes were either used as a
            // size or caused a restart, so they are never reported.
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes a channel's PhysicalChanName. Both the channel and the new value are converted to
        /// byte arrays and passed in one native call, followed by one status check.
        /// </summary>
        public void SetPhysicalChanName(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetPhysicalChanName(
                handle,
                channelArray,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetPhysicalChanName

        #region GetChanDescr

        /// <summary>
        /// Reads a channel's ChanDescr with the same sizing loop as GetPhysicalChanName: a
        /// zero-size query, then an allocated query, then a status check on the final code.
        /// </summary>
        public void GetChanDescr(string channel, out string data)
        {
            // Converted once and shared by every pass, because the channel stays the same while
            // only the buffer changes.
            byte[] channelArray = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetChanDescr(
                    handle,
                    channelArray,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either code resets the size to zero and repeats the sizing pass, as in
                // GetPhysicalChanName. Any other code follows the branches below.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // The first positive return, received while bufferSize is zero, is taken as
                    // the allocation size for the second native call.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // This value comes from the last builder, written before the status check, as in the
            // method above.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Replaces a channel's ChanDescr with the given string, converted to bytes along with the
        /// channel name, and checks the native status.
        /// </summary>
        public void SetChanDescr(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetChanDescr(
                handle,
                channelArray,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets a channel's ChanDescr. Only the handle and the converted channel name are passed,
        /// and no value is supplied.
        /// </summary>
        public void ResetChanDescr(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int errorCode = Native.DAQmxResetChanDescr(
                handle,
                channelArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetChanDescr

        #region GetChanIsGlobal

        /// <summary>
        /// Reads a channel's ChanIsGlobal flag as the raw int the native call writes, with no
        /// conversion to bool here.
        /// </summary>
        public void GetChanIsGlobal(string channel, out int data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // A ref argument has to be definitely assigned before the call. The caller keeps this
            // zero on any path where the native call does not write it.
            data = default(int);
            int errorCode = Native.DAQmxGetChanIsGlobal(
                handle,
                channelArray,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetChanIsGlobal

        #region GetChanSyncUnlockBehavior

        /// <summary>
        /// Reads a channel's ChanSyncUnlockBehavior. The enum value is filled in by reference and
        /// then the status is checked.
        /// </summary>
        public void GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Preset because the out value is passed on by ref. Before ThrowOnError runs, the
            // caller's variable holds either this default or whatever the native call stored.
            data = default(SyncUnlockBehavior);
            int errorCode = Native.DAQmxGetChanSyncUnlockBehavior(
                handle,
                channelArray,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes a channel's ChanSyncUnlockBehavior. The enum is passed by value with no check on
        /// this side, so an out-of-range value can only be caught through the returned code.
        /// </summary>
        public void SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int errorCode = Native.DAQmxSetChanSyncUnlockBehavior(
                handle,
                channelArray,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets a channel's ChanSyncUnlockBehavior through the handle and the converted channel
        /// name.
        /// </summary>
        public void ResetChanSyncUnlockBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int errorCode = Native.DAQmxResetChanSyncUnlockBehavior(
                handle,
                channelArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetChanSyncUnlockBehavior

        #region GetExportedAIConvClkOutputTerm

        /// <summary>
        /// Reads ExportedAIConvClkOutputTerm for the whole task. The sizing loop matches the
        /// channel getters, except that only the handle, the buffer and its size are passed.
        /// </summary>
        public void GetExportedAIConvClkOutputTerm(out string data)
        {
            // Zero starts the loop on a sizing pass. With no channel argument, nothing needs
            // converting before the loop.
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedAIConvClkOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // One of these two codes sets bufferSize back to zero, so the next pass measures
                // again instead of reading.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code is used as a size only when it arrives on a pass made with a
                    // zero size.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Assigned from the final builder before the status code is checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAIConvClkOutputTerm. The string is converted to bytes and passed with the
        /// handle, then one status check follows.
        /// </summary>
        public void SetExportedAIConvClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedAIConvClkOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAIConvClkOutputTerm. Only the handle is passed.
        /// </summary>
        public void ResetExportedAIConvClkOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedAIConvClkOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAIConvClkOutputTerm

        #region GetExportedAIConvClkPulsePolarity

        /// <summary>
        /// Reads ExportedAIConvClkPulsePolarity as a Polarity2 filled in by reference.
        /// </summary>
        public void GetExportedAIConvClkPulsePolarity(out Polarity2 data)
        {
            // The default satisfies definite assignment for the ref argument that follows.
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedAIConvClkPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }


        #endregion GetExportedAIConvClkPulsePolarity

        #region GetExported10MHzRefClkOutputTerm

        /// <summary>
        /// Reads Exported10MHzRefClkOutputTerm with the zero-size query, then the allocated query,
        /// then the check on the final code.
        /// </summary>
        public void GetExported10MHzRefClkOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                // A new builder per pass. On a sizing pass it is built with size zero, matching
                // the length argument.
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExported10MHzRefClkOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either code leads back to a sizing pass. Example: 9, then -200234, then 14, then
                // 0 gives a first allocation of 9 and a final one of 14.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // Only a positive answer to a zero-size query sets the size.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // The text comes from the builder of the pass that ended the loop.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes Exported10MHzRefClkOutputTerm from the converted string and checks the native
        /// status.
        /// </summary>
        public void SetExported10MHzRefClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExported10MHzRefClkOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets Exported10MHzRefClkOutputTerm with only the handle.
        /// </summary>
        public void ResetExported10MHzRefClkOutputTerm()
        {
            int errorCode = Native.DAQmxResetExported10MHzRefClkOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExported10MHzRefClkOutputTerm

        #region GetExported20MHzTimebaseOutputTerm

        /// <summary>
        /// Reads Exported20MHzTimebaseOutputTerm with the two-pass sizing loop used by every string
        /// getter here.
        /// </summary>
        public void GetExported20MHzTimebaseOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                // The builder is rebuilt on each pass, so a restart after an allocation goes back
                // to a zero-size builder.
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExported20MHzTimebaseOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // These codes restart sizing. Any other code is handled by the two branches below.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code on the zero-size pass becomes the buffer size for the second
                    // call.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Written to the out parameter before ThrowOnError sees the final code.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes Exported20MHzTimebaseOutputTerm and checks the native status.
        /// </summary>
        public void SetExported20MHzTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExported20MHzTimebaseOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets Exported20MHzTimebaseOutputTerm with only the handle.
        /// </summary>
        public void ResetExported20MHzTimebaseOutputTerm()
        {
            int errorCode = Native.DAQmxResetExported20MHzTimebaseOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExported20MHzTimebaseOutputTerm

        #region GetExportedSampClkOutputBehavior

        /// <summary>
        /// Reads ExportedSampClkOutputBehavior as an ExportActions3 filled in by reference.
        /// </summary>
        public void GetExportedSampClkOutputBehavior(out ExportActions3 data)
        {
            // Preset so the ref argument is definitely assigned.
            data = default(ExportActions3);
            int errorCode = Native.DAQmxGetExportedSampClkOutputBehavior(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedSampClkOutputBehavior by value and checks the native status.
        /// </summary>
        public void SetExportedSampClkOutputBehavior(ExportActions3 data)
        {
            int errorCode = Native.DAQmxSetExportedSampClkOutputBehavior(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedSampClkOutputBehavior with only the handle.
        /// </summary>
        public void ResetExportedSampClkOutputBehavior()
        {
            int errorCode = Native.DAQmxResetExportedSampClkOutputBehavior(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedSampClkOutputBehavior

        #region GetExportedSampClkOutputTerm

        /// <summary>
        /// Reads ExportedSampClkOutputTerm: a zero-size query, an allocation sized by its positive
        /// answer, and a second query.
        /// </summary>
        public void GetExportedSampClkOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedSampClkOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either code restarts with a zero size. Any other code either sets the first size
                // or ends the loop.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // The size is taken from a positive code only while bufferSize is zero. A
                    // later positive code ends the loop.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Taken from the last builder whether or not errorCode reports success.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedSampClkOutputTerm from the converted string and checks the status.
        /// </summary>
        public void SetExportedSampClkOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedSampClkOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedSampClkOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedSampClkOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedSampClkOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedSampClkOutputTerm

        #region GetExportedSampClkDelayOffset

        /// <summary>
        /// Reads ExportedSampClkDelayOffset as a double written by reference.
        /// </summary>
        public void GetExportedSampClkDelayOffset(out double data)
        {
            // Zero is preset only to satisfy definite assignment for the ref argument.
            data = default(double);
            int errorCode = Native.DAQmxGetExportedSampClkDelayOffset(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedSampClkDelayOffset. There is no range check on this side, so the returned
        /// code passed to ThrowOnError is the only result checked.
        /// </summary>
        public void SetExportedSampClkDelayOffset(double data)
        {
            int errorCode = Native.DAQmxSetExportedSampClkDelayOffset(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedSampClkDelayOffset with only the handle.
        /// </summary>
        public void ResetExportedSampClkDelayOffset()
        {
            int errorCode = Native.DAQmxResetExportedSampClkDelayOffset(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedSampClkDelayOffset

        #region GetExportedSampClkPulsePolarity

        /// <summary>
        /// Reads ExportedSampClkPulsePolarity as a Polarity2 by reference.
        /// </summary>
        public void GetExportedSampClkPulsePolarity(out Polarity2 data)
        {
            // The default keeps the ref argument definitely assigned.
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedSampClkPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedSampClkPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedSampClkPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedSampClkPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedSampClkPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedSampClkPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedSampClkPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedSampClkPulsePolarity

        #region GetExportedSampClkTimebaseOutputTerm

        /// <summary>
        /// Reads ExportedSampClkTimebaseOutputTerm with the same sizing loop: a zero size, then the
        /// size from the first positive answer.
        /// </summary>
        public void GetExportedSampClkTimebaseOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedSampClkTimebaseOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Restart codes send the loop back to a zero size, so the property is measured
                // again before it is read.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code on the sizing pass becomes the allocation size.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // The value comes from the final builder and is assigned before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedSampClkTimebaseOutputTerm from the converted string.
        /// </summary>
        public void SetExportedSampClkTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedSampClkTimebaseOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedSampClkTimebaseOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedSampClkTimebaseOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedSampClkTimebaseOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedSampClkTimebaseOutputTerm

        #region GetExportedDividedSampClkTimebaseOutputTerm

        /// <summary>
        /// Reads ExportedDividedSampClkTimebaseOutputTerm with the two-pass sizing loop.
        /// </summary>
        public void GetExportedDividedSampClkTimebaseOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedDividedSampClkTimebaseOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    // Returning to zero here means the next positive code is treated as a new size
                    // and not as a final status.
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // Taken as the size only because bufferSize is still zero at this point.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Assigned from the last pass's builder before ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedDividedSampClkTimebaseOutputTerm and checks the status.
        /// </summary>
        public void SetExportedDividedSampClkTimebaseOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedDividedSampClkTimebaseOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedDividedSampClkTimebaseOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedDividedSampClkTimebaseOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedDividedSampClkTimebaseOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedDividedSampClkTimebaseOutputTerm

        #region GetExportedAdvTrigOutputTerm

        /// <summary>
        /// Reads ExportedAdvTrigOutputTerm. The loop sizes the buffer from a zero-size query and
        /// then reads into it.
        /// </summary>
        public void GetExportedAdvTrigOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedAdvTrigOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code sets the size back to zero and the loop runs again.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // The size is set only from a positive result of a zero-size query.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Filled from the final builder before the status is checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvTrigOutputTerm from the converted string.
        /// </summary>
        public void SetExportedAdvTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedAdvTrigOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvTrigOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedAdvTrigOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedAdvTrigOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvTrigOutputTerm

        #region GetExportedAdvTrigPulsePolarity

        /// <summary>
        /// Reads ExportedAdvTrigPulsePolarity as a Polarity2 filled in by reference.
        /// </summary>
        public void GetExportedAdvTrigPulsePolarity(out Polarity2 data)
        {
            // Preset so the ref argument is definitely assigned.
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedAdvTrigPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvTrigPulsePolarity

        #region GetExportedAdvTrigPulseWidthUnits

        /// <summary>
        /// Reads ExportedAdvTrigPulseWidthUnits as a DigitalWidthUnits3 by reference.
        /// </summary>
        public void GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data)
        {
            // Definite assignment for the ref argument. The caller sees this default on any path
            // where the native call leaves it alone.
            data = default(DigitalWidthUnits3);
            int errorCode = Native.DAQmxGetExportedAdvTrigPulseWidthUnits(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvTrigPulseWidthUnits by value and checks the native status.
        /// </summary>
        public void SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data)
        {
            int errorCode = Native.DAQmxSetExportedAdvTrigPulseWidthUnits(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvTrigPulseWidthUnits with only the handle.
        /// </summary>
        public void ResetExportedAdvTrigPulseWidthUnits()
        {
            int errorCode = Native.DAQmxResetExportedAdvTrigPulseWidthUnits(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvTrigPulseWidthUnits

        #region GetExportedAdvTrigPulseWidth

        /// <summary>
        /// Reads ExportedAdvTrigPulseWidth as a double by reference.
        /// </summary>
        public void GetExportedAdvTrigPulseWidth(out double data)
        {
            data = default(double);
            int errorCode = Native.DAQmxGetExportedAdvTrigPulseWidth(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvTrigPulseWidth. The double goes through unchecked here, so
        /// ThrowOnError is the only place a rejection shows up.
        /// </summary>
        public void SetExportedAdvTrigPulseWidth(double data)
        {
            int errorCode = Native.DAQmxSetExportedAdvTrigPulseWidth(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvTrigPulseWidth with only the handle.
        /// </summary>
        public void ResetExportedAdvTrigPulseWidth()
        {
            int errorCode = Native.DAQmxResetExportedAdvTrigPulseWidth(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvTrigPulseWidth

        #region GetExportedPauseTrigOutputTerm

        /// <summary>
        /// Reads ExportedPauseTrigOutputTerm with the two-pass sizing loop and a status check on
        /// the code that ended it.
        /// </summary>
        public void GetExportedPauseTrigOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedPauseTrigOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // These two codes restart the loop from a sizing pass. Other codes fall through to
                // the next branches.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // Used as the buffer size because it arrived on a zero-size pass.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // The out string is set from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedPauseTrigOutputTerm from the converted string.
        /// </summary>
        public void SetExportedPauseTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedPauseTrigOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedPauseTrigOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedPauseTrigOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedPauseTrigOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedPauseTrigOutputTerm

        #region GetExportedPauseTrigLvlActiveLvl

        /// <summary>
        /// Reads ExportedPauseTrigLvlActiveLvl as a Polarity2 by reference, after presetting the
        /// default.
        /// </summary>
        public void GetExportedPauseTrigLvlActiveLvl(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedPauseTrigLvlActiveLvl(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedPauseTrigLvlActiveLvl by value and checks the status.
        /// </summary>
        public void SetExportedPauseTrigLvlActiveLvl(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedPauseTrigLvlActiveLvl(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedPauseTrigLvlActiveLvl with only the handle.
        /// </summary>
        public void ResetExportedPauseTrigLvlActiveLvl()
        {
            int errorCode = Native.DAQmxResetExportedPauseTrigLvlActiveLvl(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedPauseTrigLvlActiveLvl

        #region GetExportedRefTrigOutputTerm

        /// <summary>
        /// Reads ExportedRefTrigOutputTerm using the zero-size query and the allocated query.
        /// </summary>
        public void GetExportedRefTrigOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedRefTrigOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code makes the next pass a sizing pass again.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A first positive answer sets the allocation size. A positive answer after
                    // allocation ends the loop.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Set from the final builder before ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedRefTrigOutputTerm from the converted string.
        /// </summary>
        public void SetExportedRefTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedRefTrigOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedRefTrigOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedRefTrigOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedRefTrigOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedRefTrigOutputTerm

        #region GetExportedRefTrigPulsePolarity

        /// <summary>
        /// Reads ExportedRefTrigPulsePolarity as a Polarity2 by reference, after presetting the
        /// default.
        /// </summary>
        public void GetExportedRefTrigPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedRefTrigPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedRefTrigPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedRefTrigPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedRefTrigPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedRefTrigPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedRefTrigPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedRefTrigPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedRefTrigPulsePolarity

        #region GetExportedStartTrigOutputTerm

        /// <summary>
        /// Reads ExportedStartTrigOutputTerm with the two-pass sizing loop.
        /// </summary>
        public void GetExportedStartTrigOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedStartTrigOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // The restart codes send bufferSize back to zero, and the loop repeats the
                // measurement.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // The size comes from a positive code returned to a zero-size query.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Assigned from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedStartTrigOutputTerm from the converted string.
        /// </summary>
        public void SetExportedStartTrigOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedStartTrigOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedStartTrigOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedStartTrigOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedStartTrigOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedStartTrigOutputTerm

        #region GetExportedStartTrigPulsePolarity

        /// <summary>
        /// Reads ExportedStartTrigPulsePolarity as a Polarity2 by reference, after presetting the
        /// default.
        /// </summary>
        public void GetExportedStartTrigPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedStartTrigPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedStartTrigPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedStartTrigPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedStartTrigPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedStartTrigPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedStartTrigPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedStartTrigPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedStartTrigPulsePolarity

        #region GetExportedAdvCmpltEventOutputTerm

        /// <summary>
        /// Reads ExportedAdvCmpltEventOutputTerm with the zero-size query and the allocated query.
        /// </summary>
        public void GetExportedAdvCmpltEventOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedAdvCmpltEventOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code leads back to the sizing pass.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code becomes the size only on the pass made with size zero.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Taken from the final builder and written before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvCmpltEventOutputTerm from the converted string.
        /// </summary>
        public void SetExportedAdvCmpltEventOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedAdvCmpltEventOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvCmpltEventOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedAdvCmpltEventOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedAdvCmpltEventOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvCmpltEventOutputTerm

        #region GetExportedAdvCmpltEventDelay

        /// <summary>
        /// Reads ExportedAdvCmpltEventDelay as a double by reference, after presetting it to zero.
        /// </summary>
        public void GetExportedAdvCmpltEventDelay(out double data)
        {
            data = default(double);
            int errorCode = Native.DAQmxGetExportedAdvCmpltEventDelay(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvCmpltEventDelay by value with no check on this side.
        /// </summary>
        public void SetExportedAdvCmpltEventDelay(double data)
        {
            int errorCode = Native.DAQmxSetExportedAdvCmpltEventDelay(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvCmpltEventDelay with only the handle.
        /// </summary>
        public void ResetExportedAdvCmpltEventDelay()
        {
            int errorCode = Native.DAQmxResetExportedAdvCmpltEventDelay(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvCmpltEventDelay

        #region GetExportedAdvCmpltEventPulsePolarity

        /// <summary>
        /// Reads ExportedAdvCmpltEventPulsePolarity as a Polarity2 by reference.
        /// </summary>
        public void GetExportedAdvCmpltEventPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedAdvCmpltEventPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvCmpltEventPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedAdvCmpltEventPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedAdvCmpltEventPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvCmpltEventPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedAdvCmpltEventPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedAdvCmpltEventPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvCmpltEventPulsePolarity

        #region GetExportedAdvCmpltEventPulseWidth

        /// <summary>
        /// Reads ExportedAdvCmpltEventPulseWidth as a double by reference.
        /// </summary>
        public void GetExportedAdvCmpltEventPulseWidth(out double data)
        {
            data = default(double);
            int errorCode = Native.DAQmxGetExportedAdvCmpltEventPulseWidth(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAdvCmpltEventPulseWidth by value and checks the status.
        /// </summary>
        public void SetExportedAdvCmpltEventPulseWidth(double data)
        {
            int errorCode = Native.DAQmxSetExportedAdvCmpltEventPulseWidth(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAdvCmpltEventPulseWidth with only the handle.
        /// </summary>
        public void ResetExportedAdvCmpltEventPulseWidth()
        {
            int errorCode = Native.DAQmxResetExportedAdvCmpltEventPulseWidth(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAdvCmpltEventPulseWidth

        #region GetExportedAIHoldCmpltEventOutputTerm

        /// <summary>
        /// Reads ExportedAIHoldCmpltEventOutputTerm with the two-pass sizing loop.
        /// </summary>
        public void GetExportedAIHoldCmpltEventOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedAIHoldCmpltEventOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code sets bufferSize back to zero for a fresh sizing pass.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // Taken as the size because bufferSize is still zero when this positive code
                    // arrives.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Written from the final builder before ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAIHoldCmpltEventOutputTerm from the converted string.
        /// </summary>
        public void SetExportedAIHoldCmpltEventOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedAIHoldCmpltEventOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAIHoldCmpltEventOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedAIHoldCmpltEventOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedAIHoldCmpltEventOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAIHoldCmpltEventOutputTerm

        #region GetExportedAIHoldCmpltEventPulsePolarity

        /// <summary>
        /// Reads ExportedAIHoldCmpltEventPulsePolarity as a Polarity2 by reference.
        /// </summary>
        public void GetExportedAIHoldCmpltEventPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedAIHoldCmpltEventPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedAIHoldCmpltEventPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedAIHoldCmpltEventPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedAIHoldCmpltEventPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedAIHoldCmpltEventPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedAIHoldCmpltEventPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedAIHoldCmpltEventPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedAIHoldCmpltEventPulsePolarity

        #region GetExportedChangeDetectEventOutputTerm

        /// <summary>
        /// Reads ExportedChangeDetectEventOutputTerm with the zero-size query and the allocated
        /// query.
        /// </summary>
        public void GetExportedChangeDetectEventOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedChangeDetectEventOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // The restart codes send the loop back to a zero size.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // Only a positive answer to the zero-size query becomes the allocation size.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Set from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedChangeDetectEventOutputTerm from the converted string.
        /// </summary>
        public void SetExportedChangeDetectEventOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedChangeDetectEventOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedChangeDetectEventOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedChangeDetectEventOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedChangeDetectEventOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedChangeDetectEventOutputTerm

        #region GetExportedChangeDetectEventPulsePolarity

        /// <summary>
        /// Reads ExportedChangeDetectEventPulsePolarity as a Polarity2 by reference.
        /// </summary>
        public void GetExportedChangeDetectEventPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedChangeDetectEventPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedChangeDetectEventPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedChangeDetectEventPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedChangeDetectEventPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedChangeDetectEventPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedChangeDetectEventPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedChangeDetectEventPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedChangeDetectEventPulsePolarity

        #region GetExportedCtrOutEventOutputTerm

        /// <summary>
        /// Reads ExportedCtrOutEventOutputTerm with the two-pass sizing loop.
        /// </summary>
        public void GetExportedCtrOutEventOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedCtrOutEventOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code sets bufferSize back to zero so the next pass measures
                // again.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // The first positive code, returned while the size is zero, sets the
                    // allocation.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Taken from the final builder before ThrowOnError sees the code.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedCtrOutEventOutputTerm from the converted string.
        /// </summary>
        public void SetExportedCtrOutEventOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedCtrOutEventOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedCtrOutEventOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedCtrOutEventOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedCtrOutEventOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedCtrOutEventOutputTerm

        #region GetExportedCtrOutEventOutputBehavior

        /// <summary>
        /// Reads ExportedCtrOutEventOutputBehavior as an ExportActions2, a different enum from the
        /// ExportActions3 used for the sample clock.
        /// </summary>
        public void GetExportedCtrOutEventOutputBehavior(out ExportActions2 data)
        {
            data = default(ExportActions2);
            int errorCode = Native.DAQmxGetExportedCtrOutEventOutputBehavior(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedCtrOutEventOutputBehavior by value and checks the status.
        /// </summary>
        public void SetExportedCtrOutEventOutputBehavior(ExportActions2 data)
        {
            int errorCode = Native.DAQmxSetExportedCtrOutEventOutputBehavior(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedCtrOutEventOutputBehavior with only the handle.
        /// </summary>
        public void ResetExportedCtrOutEventOutputBehavior()
        {
            int errorCode = Native.DAQmxResetExportedCtrOutEventOutputBehavior(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedCtrOutEventOutputBehavior

        #region GetExportedCtrOutEventPulsePolarity

        /// <summary>
        /// Reads ExportedCtrOutEventPulsePolarity as a Polarity2 by reference.
        /// </summary>
        public void GetExportedCtrOutEventPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedCtrOutEventPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedCtrOutEventPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedCtrOutEventPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedCtrOutEventPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedCtrOutEventPulsePolarity with only the handle.
        /// </summary>
        public void ResetExportedCtrOutEventPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedCtrOutEventPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedCtrOutEventPulsePolarity

        #region GetExportedCtrOutEventToggleIdleState

        /// <summary>
        /// Reads ExportedCtrOutEventToggleIdleState as a Level1 by reference, after presetting the
        /// default.
        /// </summary>
        public void GetExportedCtrOutEventToggleIdleState(out Level1 data)
        {
            data = default(Level1);
            int errorCode = Native.DAQmxGetExportedCtrOutEventToggleIdleState(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedCtrOutEventToggleIdleState by value and checks the status.
        /// </summary>
        public void SetExportedCtrOutEventToggleIdleState(Level1 data)
        {
            int errorCode = Native.DAQmxSetExportedCtrOutEventToggleIdleState(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedCtrOutEventToggleIdleState with only the handle.
        /// </summary>
        public void ResetExportedCtrOutEventToggleIdleState()
        {
            int errorCode = Native.DAQmxResetExportedCtrOutEventToggleIdleState(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedCtrOutEventToggleIdleState

        #region GetExportedHshkEventOutputTerm

        /// <summary>
        /// Reads ExportedHshkEventOutputTerm, the last string getter here, with the same sizing
        /// loop.
        /// </summary>
        public void GetExportedHshkEventOutputTerm(out string data)
        {
            int bufferSize = 0;
            Utf8.Builder dataBuilder;
            int errorCode;
            while (true)
            {
                dataBuilder = new Utf8.Builder(bufferSize);
                errorCode = Native.DAQmxGetExportedHshkEventOutputTerm(
                    handle,
                    dataBuilder.Bytes,
                    (uint)bufferSize);
                // Either restart code brings bufferSize back to zero, and the loop runs again.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    bufferSize = 0;
                }
                else if(0 < errorCode && 0 == bufferSize)
                {
                    // A positive code on the zero-size pass becomes the buffer size.
                    bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            // Assigned from the last builder before the status check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventOutputTerm from the converted string.
        /// </summary>
        public void SetExportedHshkEventOutputTerm(string data)
        {
            byte[] dataArray = Utf8.ConvertString(data);
            int errorCode = Native.DAQmxSetExportedHshkEventOutputTerm(
                handle,
                dataArray);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventOutputTerm with only the handle.
        /// </summary>
        public void ResetExportedHshkEventOutputTerm()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventOutputTerm(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventOutputTerm

        #region GetExportedHshkEventOutputBehavior

        /// <summary>
        /// Reads ExportedHshkEventOutputBehavior as an ExportActions5 by reference.
        /// </summary>
        public void GetExportedHshkEventOutputBehavior(out ExportActions5 data)
        {
            data = default(ExportActions5);
            int errorCode = Native.DAQmxGetExportedHshkEventOutputBehavior(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventOutputBehavior by value and checks the status.
        /// </summary>
        public void SetExportedHshkEventOutputBehavior(ExportActions5 data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventOutputBehavior(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventOutputBehavior with only the handle.
        /// </summary>
        public void ResetExportedHshkEventOutputBehavior()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventOutputBehavior(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventOutputBehavior

        #region GetExportedHshkEventDelay

        /// <summary>
        /// Reads ExportedHshkEventDelay as a double by reference, after presetting it to zero.
        /// </summary>
        public void GetExportedHshkEventDelay(out double data)
        {
            data = default(double);
            int errorCode = Native.DAQmxGetExportedHshkEventDelay(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventDelay by value with no check on this side.
        /// </summary>
        public void SetExportedHshkEventDelay(double data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventDelay(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventDelay with only the handle.
        /// </summary>
        public void ResetExportedHshkEventDelay()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventDelay(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventDelay

        #region GetExportedHshkEventInterlockedAssertedLvl

        /// <summary>
        /// Reads ExportedHshkEventInterlockedAssertedLvl as a Level1 by reference.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertedLvl(out Level1 data)
        {
            data = default(Level1);
            int errorCode = Native.DAQmxGetExportedHshkEventInterlockedAssertedLvl(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventInterlockedAssertedLvl by value and checks the status.
        /// </summary>
        public void SetExportedHshkEventInterlockedAssertedLvl(Level1 data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventInterlockedAssertedLvl(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventInterlockedAssertedLvl with only the handle.
        /// </summary>
        public void ResetExportedHshkEventInterlockedAssertedLvl()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventInterlockedAssertedLvl(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventInterlockedAssertedLvl

        #region GetExportedHshkEventInterlockedAssertOnStart

        /// <summary>
        /// Reads ExportedHshkEventInterlockedAssertOnStart as the raw int the native call writes,
        /// with no conversion to bool.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertOnStart(out int data)
        {
            data = default(int);
            int errorCode = Native.DAQmxGetExportedHshkEventInterlockedAssertOnStart(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventInterlockedAssertOnStart. Any int is passed through unchanged.
        /// </summary>
        public void SetExportedHshkEventInterlockedAssertOnStart(int data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventInterlockedAssertOnStart(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventInterlockedAssertOnStart with only the handle.
        /// </summary>
        public void ResetExportedHshkEventInterlockedAssertOnStart()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventInterlockedAssertOnStart(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventInterlockedAssertOnStart

        #region GetExportedHshkEventInterlockedDeassertDelay

        /// <summary>
        /// Reads ExportedHshkEventInterlockedDeassertDelay as a double by reference.
        /// </summary>
        public void GetExportedHshkEventInterlockedDeassertDelay(out double data)
        {
            data = default(double);
            int errorCode = Native.DAQmxGetExportedHshkEventInterlockedDeassertDelay(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventInterlockedDeassertDelay by value and checks the status.
        /// </summary>
        public void SetExportedHshkEventInterlockedDeassertDelay(double data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventInterlockedDeassertDelay(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventInterlockedDeassertDelay with only the handle.
        /// </summary>
        public void ResetExportedHshkEventInterlockedDeassertDelay()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventInterlockedDeassertDelay(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventInterlockedDeassertDelay

        #region GetExportedHshkEventPulsePolarity

        /// <summary>
        /// Reads ExportedHshkEventPulsePolarity as a Polarity2 by reference, after presetting the
        /// default.
        /// </summary>
        public void GetExportedHshkEventPulsePolarity(out Polarity2 data)
        {
            data = default(Polarity2);
            int errorCode = Native.DAQmxGetExportedHshkEventPulsePolarity(
                handle,
                ref data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Writes ExportedHshkEventPulsePolarity by value and checks the status.
        /// </summary>
        public void SetExportedHshkEventPulsePolarity(Polarity2 data)
        {
            int errorCode = Native.DAQmxSetExportedHshkEventPulsePolarity(
                handle,
                data);
            DaqException.ThrowOnError(errorCode, logger);
        }

        /// <summary>
        /// Resets ExportedHshkEventPulsePolarity with only the handle, then passes the returned
        /// code to ThrowOnError.
        /// </summary>
        public void ResetExportedHshkEventPulsePolarity()
        {
            int errorCode = Native.DAQmxResetExportedHshkEventPulsePolarity(
                handle);
            DaqException.ThrowOnError(errorCode, logger);
        }

        #endregion GetExportedHshkEventPulsePolarity
    }
}
