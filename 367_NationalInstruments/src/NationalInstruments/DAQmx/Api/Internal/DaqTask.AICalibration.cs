using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        ///Queries whether to use AI Custom ADC Timing Mode.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIADCCustomTimingMode(string channel,out uint data)
        {
            // Every call converts the channel name to UTF-8 bytes first, because the native method
            // takes a byte array rather than a managed string.
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The out value is set to its default before the call because the native method takes
            // it by ref, which needs an assigned variable. If the call fails, ThrowOnError throws
            // and the caller never uses this value.
            data = default(uint);
            // The getter passes the driver status straight to ThrowOnError. Nothing here checks or
            // limits the timing mode value.
            DaqException.ThrowOnError(Native.DAQmxGetAIADCCustomTimingMode(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether  to use AI Custom ADC Timing Mode.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIADCCustomTimingMode(string channel, uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The value is passed as is. Checking the range is left to the driver, and its status
            // goes to ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetAIADCCustomTimingMode(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIADCCustomTimingMode(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A reset clears the per-channel setting through the driver and has no local state to
            // update.
            DaqException.ThrowOnError(Native.DAQmxResetAIADCCustomTimingMode(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries whether to perform dithering on the analog input channel. Dithering adds noise to the input signal, which can help reduce quantization artifacts in the acquired waveform.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDitherEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // Boolean settings travel as int. This layer does not turn them into bool or check
            // that they are 0 or 1.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIDitherEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to perform dithering on the analog input channel. Dithering adds noise to the input signal, which can help reduce quantization artifacts in the acquired waveform.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDitherEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // Any int is passed through unchanged, so any mapping to true or false happens in the
            // driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIDitherEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDitherEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDitherEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries whether the device stored valid calibration information for the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalHasValidCalInfo(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // This flag is read only and has no setter or reset here.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalHasValidCalInfo(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Queries whether to use calibration to scale the analog input channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalEnableCal(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The value is read as an int flag and left unconverted.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalEnableCal(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to use calibration to scale the analog input channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalEnableCal(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // This enable flag is passed through without a check.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalEnableCal(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalEnableCal(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalEnableCal(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries whether to apply user or factory calibration scale exponents to the task. If true, the task applies all calibration scale exponents available on the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalApplyCalIfExp(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The value is read as an int flag.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalApplyCalIfExp(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to apply user or factory calibration scale exponents to the task. If true, the task applies all calibration scale exponents available on the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalApplyCalIfExp(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The value is passed through unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalApplyCalIfExp(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalApplyCalIfExp(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalApplyCalIfExp(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies the calibration scale type NI-DAQmx uses for this channel. Each option has unique instructions for configuring and reading the property.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalScaleType(string channel,out ScaleType3 data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The enum starts at default(ScaleType3) and the driver writes over it by reference.
            data = default(ScaleType3);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalScaleType(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the calibration scale type NI-DAQmx uses for this channel. Each option has unique instructions for configuring and reading the property.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalScaleType(string channel, ScaleType3 data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The enum value is cast across the boundary without being checked against its defined
            // members.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalScaleType(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalScaleType(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalScaleType(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the pre-scaled values to use for two-point linear scaling. Both arrays correspond one-to-one with TablePreScaledVals. Scaled table values should form a line when plotted against prescaled table values.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalTablePreScaledVals(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                // A fresh array is made on every pass, so a buffer from an earlier, differently
                // sized pass is never reused.
                items = new double[size];
                // The out parameter is set on every pass so that it is definitely assigned
                // whichever branch leaves the loop.
                data = items;
                // The first pass always sends a zero-length buffer with a size of zero, so the
                // driver writes nothing and returns the element count it needs as a positive
                // value. The second pass sends a buffer of exactly that length. For example, four
                // stored values give a return of 4 on the first call, then double[4] is filled on
                // the second.
                retval = Native.DAQmxGetAIChanCalTablePreScaledVals(handle,ptr2593,items,(uint)size);
                // This code restarts the whole query from a zero size instead of growing the
                // current buffer, so the count is always re-read from the driver and never
                // guessed.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                // A zero or negative return on the first pass ends the loop. With a zero return
                // the caller gets an empty array. With a negative return ThrowOnError decides what
                // happens.
                break;
            }
            // The error check runs after the loop, so the out array has already been assigned from
            // the last buffer sent, even when the call ends in an exception.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Pre-scaled values to use for two-point linear scaling. Both arrays correspond one-to-one with TablePreScaledVals. Scaled table values should form a line when plotted against prescaled table values.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalTablePreScaledVals(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null array is passed to the driver with a count of zero rather than being rejected
            // here. What the driver does with an empty table is left to it.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            // The count sent is always the managed array length, so the driver never reads past
            // the end of the array.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalTablePreScaledVals(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalTablePreScaledVals(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalTablePreScaledVals(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the scaled values to use for two-point linear scaling. Both arrays correspond one-to-one with TablePreScaledVals. Scaled table values should form a line when plotted against prescaled table values.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalTableScaledVals(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // Same two-pass protocol as the pre-scaled table. The first zero-size call only
                // asks for the length, and the second call fills a buffer of that length.
                retval = Native.DAQmxGetAIChanCalTableScaledVals(handle,ptr2593,items,(uint)size);
                // A mismatch between the size asked for and the size now stored restarts sizing
                // from zero.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The array is assigned before this check, so what the caller receives on success is
            // exactly the buffer from the final pass.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Scaled values to use for two-point linear scaling. Both arrays correspond one-to-one with TablePreScaledVals. Scaled table values should form a line when plotted against prescaled table values.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalTableScaledVals(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null array becomes a zero count, and the null reference itself is still passed
            // through to the driver.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            // The pre-scaled and scaled tables are set by separate calls, and neither checks that
            // the two lengths match.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalTableScaledVals(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalTableScaledVals(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalTableScaledVals(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the coefficients of a polynomial to use for forward scaling of a custom scaling type, specifying how to convert values between units.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalPolyForwardCoeff(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // Forward coefficients use the same size-then-fill loop. A polynomial of degree n
                // comes back as the length the driver reports, with no fixed size assumed here.
                retval = Native.DAQmxGetAIChanCalPolyForwardCoeff(handle,ptr2593,items,(uint)size);
                // Restart from a zero size so the length is queried again.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The error or warning from the last pass is raised here, after the loop.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Array of coefficients of a polynomial to use for forward scaling of a custom scaling type, specifying how to convert units. See the description under PolyForwardCoeff for more information.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalPolyForwardCoeff(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null coefficient array is sent as a zero count.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalPolyForwardCoeff(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalPolyForwardCoeff(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalPolyForwardCoeff(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the coefficients of a polynomial to use for reverse scaling of a custom scaling type, specifying how to convert values between units.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalPolyReverseCoeff(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // Reverse coefficients use the same two-pass loop, independently of the forward
                // set. The two lengths need not be equal.
                retval = Native.DAQmxGetAIChanCalPolyReverseCoeff(handle,ptr2593,items,(uint)size);
                // Restart sizing from zero.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The final pass's status is checked once, after the loop.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Array of coefficients of a polynomial to use for reverse scaling of a custom scaling type, specifying how to convert units. See the description under PolyReverseCoeff for more information.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalPolyReverseCoeff(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null coefficient array is sent as a zero count.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalPolyReverseCoeff(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalPolyReverseCoeff(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalPolyReverseCoeff(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns a user-defined string that specifies information about the user or operator who calibrates the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalOperatorName(string channel,out string data)
        {
            int size;
            Utf8.Builder builder;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get string
            size = 0;
            int retval;
        
            for(;;)
            {
                // The builder is rebuilt at the requested byte size on every pass. The first pass
                // has size zero and only asks the driver for the length needed.
                builder = new Utf8.Builder(size);
                retval = Native.DAQmxGetAIChanCalOperatorName(handle,ptr2593,builder.Bytes,(uint)size);
                // Here a second status code also restarts the query, unlike the array getters. A
                // string that still does not fit is asked for again from a zero size instead of
                // being returned cut short.
                if (retval == -200234 ||
                    retval == 200026) //api guarantees that bufferSize==0 means buffer size unknown. driver can return buffer_warning if we still didn't provide enough space
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The text is decoded from the last builder before the status is checked, so the
            // builder in hand is always the one the driver last wrote to.
            data = builder.ToString();
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///String that specifies information about the user or operator who calibrates the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalOperatorName(string channel, string data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            byte[] ptr2594;
            // Both the channel and the value are converted to UTF-8 byte arrays before the native
            // call. The driver receives bytes, not a managed string.
            ptr2594 = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalOperatorName(handle,ptr2593, ptr2594),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalOperatorName(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalOperatorName(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns a user-defined description of the device calibration or verification procedures.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalDesc(string channel,out string data)
        {
            int size;
            Utf8.Builder builder;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get string
            size = 0;
            int retval;
        
            for(;;)
            {
                // The description uses the same byte-sized loop as the operator name, starting
                // from an empty builder.
                builder = new Utf8.Builder(size);
                retval = Native.DAQmxGetAIChanCalDesc(handle,ptr2593,builder.Bytes,(uint)size);
                // The same two status codes both restart from a zero size. Any other code leaves
                // the loop on the first sized pass.
                if (retval == -200234 ||
                    retval == 200026) //api guarantees that bufferSize==0 means buffer size unknown. driver can return buffer_warning if we still didn't provide enough space
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // Decoding happens before the error check, in the same order as the operator name
            // getter.
            data = builder.ToString();
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///User-defined description of the device calibration or verification procedures.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalDesc(string channel, string data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            byte[] ptr2594;
            // The value is UTF-8 encoded the same way as the channel name.
            ptr2594 = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalDesc(handle,ptr2593, ptr2594),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalDesc(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalDesc(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the set of reference signal values that NI-DAQmx internally compares against the Acquired Values to determine the actual channel deviation. The device produces the reference signal externally. The values in this array should correspond one-to-one with the array of values in AcqVals.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalVerifRefVals(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // Reference values use the same size-then-fill loop. Their length is read from the
                // driver and not taken from the acquired-values array.
                retval = Native.DAQmxGetAIChanCalVerifRefVals(handle,ptr2593,items,(uint)size);
                // Restart the length query from zero.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // Status from the last pass is raised here.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Set of reference signal values that NI-DAQmx internally compares against the Acquired Values to determine the actual channel deviation. The device produces the reference signal externally. The values in this array should correspond one-to-one with the array of values in AcqVals.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalVerifRefVals(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null array is sent as a zero count. Nothing here keeps this array the same length
            // as the acquired values.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalVerifRefVals(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalVerifRefVals(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalVerifRefVals(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns an array of raw values the device produced that correspond with the reference values you specify.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChanCalVerifAcqVals(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // Acquired values use the same two-pass loop as the reference values.
                retval = Native.DAQmxGetAIChanCalVerifAcqVals(handle,ptr2593,items,(uint)size);
                // Restart sizing from zero.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The final status is checked once, after the loop.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Array of raw values the device produced that correspond with the reference values you specify.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChanCalVerifAcqVals(string channel, double[] data)
        {
            int arraySize;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // A null array is sent with a count of zero.
            if (data == null)
            {
                arraySize = 0;
            }
            else
            {
                arraySize = data.Length;
            }
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalVerifAcqVals(handle,ptr2593, data,(uint)arraySize),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChanCalVerifAcqVals(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalVerifAcqVals(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies in volts the maximum value you expect to measure.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIRngHigh(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            // The range limits are read and written as doubles in volts. The high and low values
            // are set by separate calls, and nothing here checks that low is below high.
            DaqException.ThrowOnError(Native.DAQmxGetAIRngHigh(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies in volts the maximum value you expect to measure.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIRngHigh(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The high limit is set on its own, so a change can pass through a state where it is
            // below the current low limit.
            DaqException.ThrowOnError(Native.DAQmxSetAIRngHigh(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIRngHigh(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRngHigh(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies in volts the minimum value you expect to measure.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIRngLow(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIRngLow(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies in volts the minimum value you expect to measure.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIRngLow(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The low limit is passed through unchanged. Any ordering against the high limit is up
            // to the driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIRngLow(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIRngLow(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRngLow(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies the analog offset the device applies to the input signal. The device subtracts the offset value from the measured analog signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDCOffset(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDCOffset(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the analog offset the device applies to the input signal. The device subtracts the offset value from the measured analog signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDCOffset(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The offset is sent as given, with no sign or range check.
            DaqException.ThrowOnError(Native.DAQmxSetAIDCOffset(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDCOffset(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDCOffset(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies a gain factor the device applies to the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIGain(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIGain(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies a gain factor the device applies to the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIGain(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The gain factor is passed through unchanged. This layer does not reject zero or a
            // negative value.
            DaqException.ThrowOnError(Native.DAQmxSetAIGain(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIGain(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIGain(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries whether to enable Sample and Hold to use the channel to sample one time, then hold the sampled value until the next acquisition.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAISampAndHoldEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAISampAndHoldEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to enable Sample and Hold to use the channel to sample one time, then hold the sampled value until the next acquisition.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAISampAndHoldEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAISampAndHoldEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAISampAndHoldEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAISampAndHoldEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries to when autozero pulse to occur for each sample.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIAutoZeroMode(string channel,out AutoZeroType1 data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The enum starts at default(AutoZeroType1) before the by-reference read.
            data = default(AutoZeroType1);
            DaqException.ThrowOnError(Native.DAQmxGetAIAutoZeroMode(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies when autozero pulse to occur for each sample.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIAutoZeroMode(string channel, AutoZeroType1 data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The enum is passed through without checking its defined members.
            DaqException.ThrowOnError(Native.DAQmxSetAIAutoZeroMode(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIAutoZeroMode(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAutoZeroMode(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies whether to enable chop. When this property is true, the channel is simultaneously sampled by two internal ADCs. Chopping occurs in each ADC, where the chopping of the second ADC is 180 degrees out of phase with the first. The values of each ADC are averaged and returned as a single value by the device. Chopping can help remove almost all residual errors that are caused by the device and can increase accuracy compared to autozeroing alone.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIChopEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChopEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to enable chop. When this property is true, the channel is simultaneously sampled by two internal ADCs. Chopping occurs in each ADC, where the chopping of the second ADC is 180 degrees out of phase with the first. The values of each ADC are averaged and returned as a single value by the device. Chopping can help remove almost all residual errors that are caused by the device and can increase accuracy compared to autozeroing alone.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIChopEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChopEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIChopEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChopEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries the maximum rate at which to read data from the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDataXferMaxRate(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            // The rate is a double and is passed through without a check.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMaxRate(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the maximum rate at which to read data from the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDataXferMaxRate(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The maximum rate is sent unchanged. This layer does not reject zero or a negative
            // value.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMaxRate(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDataXferMaxRate(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMaxRate(handle,ptr2593),logger);
        }

        /// <summary>
        ///Queries the data transfer mode for the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDataXferMech(string channel,out DataTransferMechanism data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            // The transfer mechanism enum starts at its default before the driver writes to it.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMech(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the data transfer mode for the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMech(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDataXferMech(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMech(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies under what condition to transfer data from the buffer to memory on the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDataXferReqCond(string channel,out InputDataTransferCondition data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(InputDataTransferCondition);
            // The request condition enum starts at its default before the read.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferReqCond(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies under what condition to transfer data from the buffer to memory on the device.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferReqCond(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDataXferReqCond(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferReqCond(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies the custom threshold.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDataXferCustomThreshold(string channel,out uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(uint);
            // The threshold is a uint, so negative values cannot be expressed at this layer.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferCustomThreshold(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the custom threshold.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIDataXferCustomThreshold(string channel, uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The unsigned threshold is passed through unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferCustomThreshold(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIDataXferCustomThreshold(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferCustomThreshold(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies in bytes the size of each USB transfer request, which is a read request from the USB bus.
        ///NI-DAQmx allocates one USB transfer request buffer for each USB data transfer request mechanism.
        ///A data transfer request mechanism is a collection of both a data transfer mechanism setting
        ///and a data transfer request condition setting. NI-DAQmx can allocate up to 512 USB transfer
        ///request buffers for a task.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIUsbXferReqSize(string channel,out uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(uint);
            // The request size is an unsigned byte count read from the driver.
            DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqSize(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies in bytes the size of each USB transfer request, which is a read request from the USB bus.
        ///NI-DAQmx allocates one USB transfer request buffer for each USB data transfer request mechanism.
        ///A data transfer request mechanism is a collection of both a data transfer mechanism setting
        ///and a data transfer request condition setting. NI-DAQmx can allocate up to 512 USB transfer
        ///request buffers for a task.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIUsbXferReqSize(string channel, uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The request size is sent unchanged. Any limit on its size is enforced by the driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqSize(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIUsbXferReqSize(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqSize(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies the maximum number of active transfer requests NI-DAQmx can use for the task.
        ///NI-DAQmx must allocate one USB transfer request buffer for each USB data transfer request mechanism.
        ///A data transfer request mechanism is a collection of both a data transfer mechanism setting
        ///and a data transfer request condition setting. NI-DAQmx can allocate up to 512 USB transfer
        ///request buffers. If NI-DAQmx runs out of USB transfer request buffers, the data transfer
        ///has a higher priority for using one of the active USB transfer request buffers to perform queued transfers.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIUsbXferReqCount(string channel,out uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(uint);
            // The request count is unsigned and read by reference.
            DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqCount(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the maximum number of active transfer requests NI-DAQmx can use for the task.
        ///NI-DAQmx must allocate one USB transfer request buffer for each USB data transfer request mechanism.
        ///A data transfer request mechanism is a collection of both a data transfer mechanism setting
        ///and a data transfer request condition setting. NI-DAQmx can allocate up to 512 USB transfer
        ///request buffers. If NI-DAQmx runs out of USB transfer request buffers, the data transfer
        ///has a higher priority for using one of the active USB transfer request buffers to perform queued transfers.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIUsbXferReqCount(string channel, uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The count is passed through. The 512-buffer cap described above is the driver's
            // limit and is not checked here.
            DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqCount(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIUsbXferReqCount(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqCount(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies whether to map the device memory intended for the acquisition
        ///or generation buffer directly to the application memory space. If you
        ///map the buffer to the application memory space, NI-DAQmx can transfer
        ///the data more quickly. Mapped buffers have some restrictions.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIMemMapEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The memory-map flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIMemMapEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to map the device memory intended for the acquisition
        ///or generation buffer directly to the application memory space. If you
        ///map the buffer to the application memory space, NI-DAQmx can transfer
        ///the data more quickly. Mapped buffers have some restrictions.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIMemMapEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIMemMapEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIMemMapEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIMemMapEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies the compression type NI-DAQmx uses to compress raw data.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIRawDataCompressionType(string channel,out RawDataCompressionType data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(RawDataCompressionType);
            // The compression type starts at its enum default before the read.
            DaqException.ThrowOnError(Native.DAQmxGetAIRawDataCompressionType(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the compression type NI-DAQmx uses to compress raw data.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIRawDataCompressionType(string channel, RawDataCompressionType data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRawDataCompressionType(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIRawDataCompressionType(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRawDataCompressionType(handle,ptr2593),logger);
        }

        /// <summary>
        ///The number of least significant bits(LSB)in each sample to clear before applying a compression algorithm.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAILossyLSBRemovalCompressedSampSize(string channel,out uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(uint);
            // The number of bits removed is an unsigned count.
            DaqException.ThrowOnError(Native.DAQmxGetAILossyLSBRemovalCompressedSampSize(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///The number of least significant bits(LSB)in each sample to clear before applying a compression algorithm.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAILossyLSBRemovalCompressedSampSize(string channel, uint data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The bit count is passed through unchanged. This layer does not compare it with the
            // sample width.
            DaqException.ThrowOnError(Native.DAQmxSetAILossyLSBRemovalCompressedSampSize(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAILossyLSBRemovalCompressedSampSize(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILossyLSBRemovalCompressedSampSize(handle,ptr2593),logger);
        }

        /// <summary>
        ///Returns the linear scaling coefficients that the device uses internally. To convert the raw values to volts, NI-DAQmx applies the following formula: volts = ADCVal * (CScaleFactor ** CScaleExp0) * (CScaleFactor ** CScaleExp1) * ... Different numbers of scaling factors and exponents may be returned based on the device. Exponent values can include 1, 2, 3, 4, -1, and -2.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIDevScalingCoeff(string channel,out double[] data)
        {
            int size;
            double[] items;
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // get array
            size=0;
            int retval;
            for(;;)
            {
                items = new double[size];
                data = items;
                // The device scaling coefficients are read only; this section has no setter. The
                // number of entries varies by device, so the length always comes from the first
                // zero-size call.
                retval = Native.DAQmxGetAIDevScalingCoeff(handle,ptr2593,items,(uint)size);
                // Restart sizing from zero.
                if (retval == -200234)
                {
                    // can occur if buffer size changed externally (e.g. different console is modifying task
                    // after we query size but before we query actual data)
                    size = 0;
                    continue;
                }
                else if (retval > 0 && size==0)
                {
                    size = retval;
                    continue;
                }
                break;
            }
            // The status from the last pass is raised after the loop.
            DaqException.ThrowOnError(retval,logger);
        }

        /// <summary>
        ///Queries the enhanced alias rejection mode setting for the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIEnhancedAliasRejectionEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The enhanced alias rejection flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIEnhancedAliasRejectionEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies the enhanced alias rejection mode setting for the channel.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIEnhancedAliasRejectionEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIEnhancedAliasRejectionEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIEnhancedAliasRejectionEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIEnhancedAliasRejectionEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies whether to enable open channel detection in the hardware.
        ///Set this property to TRUE to enable open channel detection. When the hardware
        ///detects an open channel, NI-DAQmx reports it via an error or warning.
        ///Set this property to FALSE to disable open channel detection in the hardware.
        ///When the hardware does not detect an open channel, values acquired from the channel
        ///might be invalid.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIOpenChanDetectEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The open-channel detection flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIOpenChanDetectEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies whether to enable open channel detection in the hardware.
        ///Set this property to TRUE to enable open channel detection. When the hardware
        ///detects an open channel, NI-DAQmx reports it via an error or warning.
        ///Set this property to FALSE to disable open channel detection in the hardware.
        ///When the hardware does not detect an open channel, values acquired from the channel
        ///might be invalid.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIOpenChanDetectEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIOpenChanDetectEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIOpenChanDetectEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIOpenChanDetectEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Indicates in volts the threshold above which the device detects a fault in the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIInputLimitsFaultDetectUpperLimit(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            // The upper fault threshold, in volts, is read by reference.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectUpperLimit(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies in volts the threshold above which the device detects a fault in the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The upper and lower fault thresholds are set separately, and their order is not
            // checked here.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectUpperLimit(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIInputLimitsFaultDetectUpperLimit(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectUpperLimit(handle,ptr2593),logger);
        }

        /// <summary>
        ///Indicates in volts the threshold below which the device detects a fault in the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIInputLimitsFaultDetectLowerLimit(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            // The lower fault threshold, in volts, is read by reference.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectLowerLimit(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Specifies in volts the threshold below which the device detects a fault in the input signal.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            // The lower threshold is sent unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectLowerLimit(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIInputLimitsFaultDetectLowerLimit(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectLowerLimit(handle,ptr2593),logger);
        }

        /// <summary>
        ///Indicates whether the channel is enabled for input voltage limits fault detection.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIInputLimitsFaultDetectEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The fault-detect enable flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Indicates whether the channel is enabled for input voltage limits fault detection.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIInputLimitsFaultDetectEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIInputLimitsFaultDetectEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Indicates whether the channel is enabled for analog input power supply fault detection. Analog input power supply fault detection protects device channels wired in parallel with common voltage or current sources from damage. The device accomplishes this by disconnecting the channel from the external signal when the device detects a power supply fault.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIPowerSupplyFaultDetectEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The power supply fault flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIPowerSupplyFaultDetectEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Indicates whether the channel is enabled for analog input power supply fault detection. Analog input power supply fault detection protects device channels wired in parallel with common voltage or current sources from damage. The device accomplishes this by disconnecting the channel from the external signal when the device detects a power supply fault.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIPowerSupplyFaultDetectEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIPowerSupplyFaultDetectEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIPowerSupplyFaultDetectEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIPowerSupplyFaultDetectEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Indicates whether the channel provides circuitry to detect overcurrent conditions and, if it does, whether that circuitry is enabled.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAIOvercurrentDetectEnable(string channel,out int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(int);
            // The overcurrent flag is read as an int.
            DaqException.ThrowOnError(Native.DAQmxGetAIOvercurrentDetectEnable(handle,ptr2593,ref data),logger);
        }

        /// <summary>
        ///Indicates whether the channel provides circuitry to detect overcurrent conditions and, if it does, whether that circuitry is enabled.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void SetAIOvercurrentDetectEnable(string channel, int data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIOvercurrentDetectEnable(handle,ptr2593, data),logger);
        }

        /// <summary>
        ///Resets the property.
        ///</summary>
        ///<param name="channel">channel</param>
        public virtual void ResetAIOvercurrentDetectEnable(string channel)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIOvercurrentDetectEnable(handle,ptr2593),logger);
        }

        /// <summary>
        ///Specifies in volts the maximum value you expect to generate.
        ///</summary>
        ///<param name="channel">channel</param>
        ///<param name="data">data</param>
        public virtual void GetAOMax(string channel,out double data)
        {
            byte[] ptr2593 = Utf8.ConvertString(channel);
            data = default(double);
            // Unlike the rest of this section, this reads an analog output property, through the
            // same per-channel call shape. It is read only here.
            DaqException.ThrowOnError(Native.DAQmxGetAOMax(handle,ptr2593,ref data),logger);
        }
    }
}
