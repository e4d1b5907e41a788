/*
 * Exposes counter-input frequency, period and edge-count channel properties of a DAQmx task as
 * get, set and reset calls, each forwarding to one Native function together with the task's
 * handle. Every method encodes the channel name with Utf8.ConvertString, makes one native call (or
 * a short loop of them), and hands the int status to DaqException.ThrowOnError along with the
 * task's logger. Scalar and enum getters pre-assign their out value and let the native call
 * overwrite it by reference. String getters run a retry loop: an empty-buffer call learns the byte
 * count, then a second call fills a buffer of that size. Apart from the shared handle and logger,
 * no state carries between calls, so the methods do not depend on each other's call order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, System.IDisposable
    {
        /// <summary>
        /// Sends only the encoded channel name, so the native side puts the frequency terminal
        /// configuration back to its own default; nothing is read back.
        /// </summary>
        public virtual void ResetCIFreqTermCfg(string channel)
        {
            // The native functions take byte arrays rather than .NET strings, so the channel name
            // is encoded first; every method in this class opens with the same conversion.
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // The status from the native call is not returned to the caller; ThrowOnError, with
            // the task's logger, is the only path by which a failure is reported.
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTermCfg(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the frequency logic-level behavior for the channel; the native function writes the
        /// enum into data through the ref argument.
        /// </summary>
        public virtual void GetCIFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // C# requires a ref argument to be definitely assigned and an out parameter starts
            // unassigned, so data gets default(LogicLvlBehavior) before the call; without this
            // line the method would not compile.
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqLogicLvlBehavior(handle, tmpChannel, ref data), logger);
        } // GetCIFreqLogicLvlBehavior(
        /// <summary>
        /// The enum is passed by value with no range check in managed code, so a value outside the
        /// defined members reaches the native setter unchanged.
        /// </summary>
        public virtual void SetCIFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqLogicLvlBehavior(handle, tmpChannel, data), logger);
        } // SetCIFreqLogicLvlBehavior(

        /// <summary>
        /// Reset sends only the channel, undoing any earlier SetCIFreqLogicLvlBehavior for it.
        /// </summary>
        public virtual void ResetCIFreqLogicLvlBehavior(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqLogicLvlBehavior(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Gets the frequency threshold voltage as a double filled in place by the native call.
        /// </summary>
        public virtual void GetCIFreqThreshVoltage(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // Zero only satisfies definite assignment for the ref argument; if the native call
            // writes nothing, the caller receives 0.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqThreshVoltage(handle, tmpChannel, ref data), logger);
        } // GetCIFreqThreshVoltage(
        /// <summary>
        /// The double goes to the native setter unchanged, with no unit conversion or bounds check
        /// here.
        /// </summary>
        public virtual void SetCIFreqThreshVoltage(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqThreshVoltage(handle, tmpChannel, data), logger);
        } // SetCIFreqThreshVoltage(

        /// <summary>
        /// Clears the threshold voltage back to the native default for this channel.
        /// </summary>
        public virtual void ResetCIFreqThreshVoltage(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqThreshVoltage(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Hysteresis getter, using the same assign-then-ref pattern as the threshold getter above.
        /// </summary>
        public virtual void GetCIFreqHyst(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqHyst(handle, tmpChannel, ref data), logger);
        } // GetCIFreqHyst(
        /// <summary>
        /// Writes the hysteresis value as given; validation, if any, happens on the native side.
        /// </summary>
        public virtual void SetCIFreqHyst(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqHyst(handle, tmpChannel, data), logger);
        } // SetCIFreqHyst(

        /// <summary>
        /// Resets hysteresis for the channel only; other channels in the task are untouched because
        /// each call names one channel string.
        /// </summary>
        public virtual void ResetCIFreqHyst(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqHyst(handle, tmpChannel), logger);
        }

        /// <summary>
        /// The digital filter enable flag is carried as an int, not a bool, so the value crosses
        /// the native boundary without marshalling conversion.
        /// </summary>
        public virtual void GetCIFreqDigFltrEnable(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // Pre-assigned to 0 for the same definite-assignment reason as the other scalar
            // getters.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrEnable(handle, tmpChannel, ref data), logger);
        } // GetCIFreqDigFltrEnable(
        /// <summary>
        /// Any int is forwarded; this method does not restrict the flag to 0 or 1.
        /// </summary>
        public virtual void SetCIFreqDigFltrEnable(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrEnable(handle, tmpChannel, data), logger);
        } // SetCIFreqDigFltrEnable(

        /// <summary>
        /// Resets the filter enable flag for the named channel.
        /// </summary>
        public virtual void ResetCIFreqDigFltrEnable(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrEnable(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the minimum pulse width used by the digital filter, as a double.
        /// </summary>
        public virtual void GetCIFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrMinPulseWidth(handle, tmpChannel, ref data), logger);
        } // GetCIFreqDigFltrMinPulseWidth(
        /// <summary>
        /// Stores the minimum pulse width exactly as passed in.
        /// </summary>
        public virtual void SetCIFreqDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrMinPulseWidth(handle, tmpChannel, data), logger);
        } // SetCIFreqDigFltrMinPulseWidth(

        /// <summary>
        /// Resets the minimum pulse width for the channel.
        /// </summary>
        public virtual void ResetCIFreqDigFltrMinPulseWidth(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrMinPulseWidth(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads a string property whose length is not known up front; the loop below first asks
        /// the native call for the needed size, then repeats with a buffer of that size, and
        /// Utf8.Builder turns the bytes back into a string.
        /// </summary>
        public virtual void GetCIFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            // command holds the status of the most recent native call; its value decides whether
            // the loop retries, resizes or stops.
            int command;
            // arraySize is 0 during a size query and otherwise the byte count the previous call
            // reported; it is never negative, so the uint cast in the call does not wrap.
            int arraySize;
            byte[] tmpChannel = Utf8.ConvertString(channel);
            Utf8.Builder builder;
            arraySize = 0;
            while (true)
            {
                // A fresh builder is created on each pass so its buffer length always matches the
                // size argument sent with it; on a size query it is an empty buffer.
                builder = new Utf8.Builder(arraySize);
                // The buffer and its length travel together, so the native side knows how many
                // bytes it may write.
                command = Native.DAQmxGetCIFreqDigFltrTimebaseSrc(handle, tmpChannel, builder.Bytes, (uint)arraySize);
                // These two literal status codes send the loop back to a fresh size query instead
                // of ending it; any other code falls into the size and sign checks below.
                if (command != -200234 &&
                    command != 200026)
                {
                    // Zero or a negative status ends the loop, so the status is checked below
                    // whether the call filled the buffer or failed.
                    if (command <= 0)
                    {
                        break;
                    }
                    else if (arraySize == 0)
                    {
                        // A positive status after a size query is taken as the required buffer
                        // size; for example, a first call returning 18 makes the next pass
                        // allocate an 18-byte builder and call again with 18.
                        arraySize = command;
                        continue;
                    }
                    // A positive status on a pass that already had a sized buffer stops the loop
                    // rather than resizing again, so each size query leads to at most one filled
                    // call; that status is then handed to ThrowOnError.
                    break;
                }
                else
                {
                    // Setting the size back to 0 makes the next pass start over with an
                    // empty-buffer query rather than reuse the previous count, e.g. 18 goes to 0
                    // and the next query may report a different size.
                    arraySize = 0;
                    continue;
                }
            }
            // An out parameter must be assigned before a normal return, so data is taken from the
            // last builder before the status check; if ThrowOnError raises, the caller never sees
            // this value.
            data = builder.ToString();
            // The checked status is the one from the final pass only; statuses from earlier passes
            // were consumed by the loop.
            DaqException.ThrowOnError(command, logger);
        } // GetCIFreqDigFltrTimebaseSrc(
        /// <summary>
        /// String setter that encodes both the channel and the new value into separate byte arrays,
        /// passed in channel-then-value order.
        /// </summary>
        public virtual void SetCIFreqDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // The value string gets the same UTF-8 conversion as the channel name, so non-ASCII
            // source names are sent as multi-byte sequences.
            byte[] tmpData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseSrc(handle, tmpChannel, tmpData), logger);
        } // SetCIFreqDigFltrTimebaseSrc(

        /// <summary>
        /// Resets the digital filter timebase source for the channel.
        /// </summary>
        public virtual void ResetCIFreqDigFltrTimebaseSrc(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseSrc(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the digital filter timebase rate as a double.
        /// </summary>
        public virtual void GetCIFreqDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrTimebaseRate(handle, tmpChannel, ref data), logger);
        } // GetCIFreqDigFltrTimebaseRate(
        /// <summary>
        /// Writes the timebase rate unchanged to the native setter.
        /// </summary>
        public virtual void SetCIFreqDigFltrTimebaseRate(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseRate(handle, tmpChannel, data), logger);
        } // SetCIFreqDigFltrTimebaseRate(

        /// <summary>
        /// Resets the timebase rate for the channel.
        /// </summary>
        public virtual void ResetCIFreqDigFltrTimebaseRate(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseRate(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Digital synchronization enable, again carried as a plain int rather than bool.
        /// </summary>
        public virtual void GetCIFreqDigSyncEnable(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigSyncEnable(handle, tmpChannel, ref data), logger);
        } // GetCIFreqDigSyncEnable(
        /// <summary>
        /// Forwards the int flag without restricting it to 0 or 1.
        /// </summary>
        public virtual void SetCIFreqDigSyncEnable(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigSyncEnable(handle, tmpChannel, data), logger);
        } // SetCIFreqDigSyncEnable(

        /// <summary>
        /// Resets synchronization enable for the channel.
        /// </summary>
        public virtual void ResetCIFreqDigSyncEnable(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigSyncEnable(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the starting edge as an Edge1 enum value.
        /// </summary>
        public virtual void GetCIFreqStartingEdge(string channel, out Edge1 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // default(Edge1) is the zero-valued member; it is overwritten by the native call and
            // exists only to satisfy definite assignment.
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqStartingEdge(handle, tmpChannel, ref data), logger);
        } // GetCIFreqStartingEdge(
        /// <summary>
        /// Passes the Edge1 value by value; nothing here checks that it is a defined member.
        /// </summary>
        public virtual void SetCIFreqStartingEdge(string channel, Edge1 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqStartingEdge(handle, tmpChannel, data), logger);
        } // SetCIFreqStartingEdge(

        /// <summary>
        /// Resets the starting edge for the channel.
        /// </summary>
        public virtual void ResetCIFreqStartingEdge(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqStartingEdge(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the frequency measurement method; the same CounterFrequencyMethod enum is used by
        /// the period measurement method further down.
        /// </summary>
        public virtual void GetCIFreqMeasMeth(string channel, out CounterFrequencyMethod data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(CounterFrequencyMethod);
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasMeth(handle, tmpChannel, ref data), logger);
        } // GetCIFreqMeasMeth(
        /// <summary>
        /// Writes the measurement method enum unchanged.
        /// </summary>
        public virtual void SetCIFreqMeasMeth(string channel, CounterFrequencyMethod data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasMeth(handle, tmpChannel, data), logger);
        } // SetCIFreqMeasMeth(

        /// <summary>
        /// Resets the measurement method for the channel.
        /// </summary>
        public virtual void ResetCIFreqMeasMeth(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasMeth(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Averaging enable flag, carried as int like the other enable properties.
        /// </summary>
        public virtual void GetCIFreqEnableAveraging(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqEnableAveraging(handle, tmpChannel, ref data), logger);
        } // GetCIFreqEnableAveraging(
        /// <summary>
        /// Forwards the averaging flag as given.
        /// </summary>
        public virtual void SetCIFreqEnableAveraging(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqEnableAveraging(handle, tmpChannel, data), logger);
        } // SetCIFreqEnableAveraging(

        /// <summary>
        /// Resets averaging enable for the channel.
        /// </summary>
        public virtual void ResetCIFreqEnableAveraging(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqEnableAveraging(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the measurement time as a double.
        /// </summary>
        public virtual void GetCIFreqMeasTime(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasTime(handle, tmpChannel, ref data), logger);
        } // GetCIFreqMeasTime(
        /// <summary>
        /// Writes the measurement time unchanged; managed code applies no minimum or maximum.
        /// </summary>
        public virtual void SetCIFreqMeasTime(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasTime(handle, tmpChannel, data), logger);
        } // SetCIFreqMeasTime(

        /// <summary>
        /// Resets the measurement time for the channel.
        /// </summary>
        public virtual void ResetCIFreqMeasTime(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasTime(handle, tmpChannel), logger);
        }

        /// <summary>
        /// The divisor is a uint, so the property is read as an unsigned 32-bit value.
        /// </summary>
        public virtual void GetCIFreqDiv(string channel, out uint data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // Zero is only the definite-assignment placeholder; the native call replaces it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDiv(handle, tmpChannel, ref data), logger);
        } // GetCIFreqDiv(
        /// <summary>
        /// Because the parameter is uint, negative divisors cannot be expressed by callers; zero
        /// can still be passed and is not rejected here.
        /// </summary>
        public virtual void SetCIFreqDiv(string channel, uint data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDiv(handle, tmpChannel, data), logger);
        } // SetCIFreqDiv(

        /// <summary>
        /// Resets the divisor for the channel.
        /// </summary>
        public virtual void ResetCIFreqDiv(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDiv(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period properties start here and mirror the frequency accessors; units are read as a
        /// TimeUnits3 enum.
        /// </summary>
        public virtual void GetCIPeriodUnits(string channel, out TimeUnits3 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(TimeUnits3);
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodUnits(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodUnits(
        /// <summary>
        /// Writes the units enum unchanged.
        /// </summary>
        public virtual void SetCIPeriodUnits(string channel, TimeUnits3 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodUnits(handle, tmpChannel, data), logger);
        } // SetCIPeriodUnits(

        /// <summary>
        /// Resets period units for the channel.
        /// </summary>
        public virtual void ResetCIPeriodUnits(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodUnits(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period input terminal name with the same size-query loop as
        /// GetCIFreqDigFltrTimebaseSrc: query with an empty buffer, resize, read again.
        /// </summary>
        public virtual void GetCIPeriodTerm(string channel, out string data)
        {
            int command;
            int arraySize;
            byte[] tmpChannel = Utf8.ConvertString(channel);
            Utf8.Builder builder;
            // Starting at 0 means the first native call only reports how many bytes are needed.
            arraySize = 0;
            while (true)
            {
                builder = new Utf8.Builder(arraySize);
                // With arraySize 0 the builder buffer is empty, so this first call cannot write
                // any text.
                command = Native.DAQmxGetCIPeriodTerm(handle, tmpChannel, builder.Bytes, (uint)arraySize);
                // Either of these two codes sends the loop back to a new size query; the loop has
                // no retry limit of its own.
                if (command != -200234 &&
                    command != 200026)
                {
                    if (command <= 0)
                    {
                        break;
                    }
                    else if (arraySize == 0)
                    {
                        // A reported size such as 25 becomes the buffer length for the next pass,
                        // which passes 25 as the size argument.
                        arraySize = command;
                        continue;
                    }
                    // The second positive answer ends the loop instead of growing the buffer
                    // again.
                    break;
                }
                else
                {
                    // Drops the previous size so the next iteration repeats the empty-buffer
                    // query.
                    arraySize = 0;
                    continue;
                }
            }
            // Assigned before the status check so the out parameter is set on the normal return
            // path.
            data = builder.ToString();
            DaqException.ThrowOnError(command, logger);
        } // GetCIPeriodTerm(
        /// <summary>
        /// Sets the period input terminal; both strings are encoded to UTF-8 before the call.
        /// </summary>
        public virtual void SetCIPeriodTerm(string channel, string data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            byte[] tmpData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTerm(handle, tmpChannel, tmpData), logger);
        } // SetCIPeriodTerm(

        /// <summary>
        /// Resets the period terminal for the channel.
        /// </summary>
        public virtual void ResetCIPeriodTerm(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTerm(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period terminal configuration as an InputTermCfg2 enum.
        /// </summary>
        public virtual void GetCIPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodTermCfg(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodTermCfg(
        /// <summary>
        /// Writes the terminal configuration enum unchanged.
        /// </summary>
        public virtual void SetCIPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTermCfg(handle, tmpChannel, data), logger);
        } // SetCIPeriodTermCfg(

        /// <summary>
        /// Resets the period terminal configuration.
        /// </summary>
        public virtual void ResetCIPeriodTermCfg(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTermCfg(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period logic-level behavior, using the same LogicLvlBehavior enum as the frequency
        /// variant.
        /// </summary>
        public virtual void GetCIPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodLogicLvlBehavior(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodLogicLvlBehavior(
        /// <summary>
        /// Writes the logic-level behavior enum unchanged.
        /// </summary>
        public virtual void SetCIPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodLogicLvlBehavior(handle, tmpChannel, data), logger);
        } // SetCIPeriodLogicLvlBehavior(

        /// <summary>
        /// Resets the period logic-level behavior.
        /// </summary>
        public virtual void ResetCIPeriodLogicLvlBehavior(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodLogicLvlBehavior(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period threshold voltage as a double.
        /// </summary>
        public virtual void GetCIPeriodThreshVoltage(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodThreshVoltage(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodThreshVoltage(
        /// <summary>
        /// Writes the period threshold voltage as given.
        /// </summary>
        public virtual void SetCIPeriodThreshVoltage(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodThreshVoltage(handle, tmpChannel, data), logger);
        } // SetCIPeriodThreshVoltage(

        /// <summary>
        /// Resets the period threshold voltage.
        /// </summary>
        public virtual void ResetCIPeriodThreshVoltage(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodThreshVoltage(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period hysteresis as a double.
        /// </summary>
        public virtual void GetCIPeriodHyst(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodHyst(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodHyst(
        /// <summary>
        /// Writes the period hysteresis as given.
        /// </summary>
        public virtual void SetCIPeriodHyst(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodHyst(handle, tmpChannel, data), logger);
        } // SetCIPeriodHyst(

        /// <summary>
        /// Resets the period hysteresis.
        /// </summary>
        public virtual void ResetCIPeriodHyst(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodHyst(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period digital filter enable, read as int.
        /// </summary>
        public virtual void GetCIPeriodDigFltrEnable(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrEnable(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodDigFltrEnable(
        /// <summary>
        /// Forwards the filter enable int unchanged.
        /// </summary>
        public virtual void SetCIPeriodDigFltrEnable(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrEnable(handle, tmpChannel, data), logger);
        } // SetCIPeriodDigFltrEnable(

        /// <summary>
        /// Resets the period filter enable flag.
        /// </summary>
        public virtual void ResetCIPeriodDigFltrEnable(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrEnable(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period filter minimum pulse width.
        /// </summary>
        public virtual void GetCIPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrMinPulseWidth(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodDigFltrMinPulseWidth(
        /// <summary>
        /// Writes the period filter minimum pulse width.
        /// </summary>
        public virtual void SetCIPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrMinPulseWidth(handle, tmpChannel, data), logger);
        } // SetCIPeriodDigFltrMinPulseWidth(

        /// <summary>
        /// Resets the period filter minimum pulse width.
        /// </summary>
        public virtual void ResetCIPeriodDigFltrMinPulseWidth(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrMinPulseWidth(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period filter timebase source; string getter using the empty-buffer size query followed
        /// by one sized read.
        /// </summary>
        public virtual void GetCIPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            int command;
            int arraySize;
            byte[] tmpChannel = Utf8.ConvertString(channel);
            Utf8.Builder builder;
            arraySize = 0;
            while (true)
            {
                builder = new Utf8.Builder(arraySize);
                // The size argument is the same value the builder was created with, so the native
                // side never writes past the buffer it was told about.
                command = Native.DAQmxGetCIPeriodDigFltrTimebaseSrc(handle, tmpChannel, builder.Bytes, (uint)arraySize);
                // On either listed code, the else branch below resets the size and the loop
                // queries again.
                if (command != -200234 &&
                    command != 200026)
                {
                    if (command <= 0)
                    {
                        break;
                    }
                    else if (arraySize == 0)
                    {
                        // The positive status from the size query becomes the allocation size for
                        // the next pass.
                        arraySize = command;
                        continue;
                    }
                    // Exits after the sized read even if the status is positive, handing it to
                    // ThrowOnError as is.
                    break;
                }
                else
                {
                    // Forces a fresh size query on the next pass.
                    arraySize = 0;
                    continue;
                }
            }
            // The string comes from whichever builder the final pass used.
            data = builder.ToString();
            DaqException.ThrowOnError(command, logger);
        } // GetCIPeriodDigFltrTimebaseSrc(
        /// <summary>
        /// Sets the period filter timebase source from a string, encoding channel and value
        /// separately.
        /// </summary>
        public virtual void SetCIPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            byte[] tmpData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseSrc(handle, tmpChannel, tmpData), logger);
        } // SetCIPeriodDigFltrTimebaseSrc(

        /// <summary>
        /// Resets the period filter timebase source.
        /// </summary>
        public virtual void ResetCIPeriodDigFltrTimebaseSrc(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseSrc(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period filter timebase rate as a double.
        /// </summary>
        public virtual void GetCIPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrTimebaseRate(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodDigFltrTimebaseRate(
        /// <summary>
        /// Writes the period filter timebase rate unchanged.
        /// </summary>
        public virtual void SetCIPeriodDigFltrTimebaseRate(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseRate(handle, tmpChannel, data), logger);
        } // SetCIPeriodDigFltrTimebaseRate(

        /// <summary>
        /// Resets the period filter timebase rate.
        /// </summary>
        public virtual void ResetCIPeriodDigFltrTimebaseRate(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseRate(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period digital sync enable, read as int.
        /// </summary>
        public virtual void GetCIPeriodDigSyncEnable(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigSyncEnable(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodDigSyncEnable(
        /// <summary>
        /// Forwards the sync enable int unchanged.
        /// </summary>
        public virtual void SetCIPeriodDigSyncEnable(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigSyncEnable(handle, tmpChannel, data), logger);
        } // SetCIPeriodDigSyncEnable(

        /// <summary>
        /// Resets period sync enable.
        /// </summary>
        public virtual void ResetCIPeriodDigSyncEnable(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigSyncEnable(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period starting edge as Edge1.
        /// </summary>
        public virtual void GetCIPeriodStartingEdge(string channel, out Edge1 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodStartingEdge(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodStartingEdge(
        /// <summary>
        /// Writes the period starting edge enum unchanged.
        /// </summary>
        public virtual void SetCIPeriodStartingEdge(string channel, Edge1 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodStartingEdge(handle, tmpChannel, data), logger);
        } // SetCIPeriodStartingEdge(

        /// <summary>
        /// Resets the period starting edge.
        /// </summary>
        public virtual void ResetCIPeriodStartingEdge(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodStartingEdge(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period measurement method shares the CounterFrequencyMethod enum with the frequency
        /// accessors.
        /// </summary>
        public virtual void GetCIPeriodMeasMeth(string channel, out CounterFrequencyMethod data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(CounterFrequencyMethod);
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodMeasMeth(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodMeasMeth(
        /// <summary>
        /// Writes the period measurement method unchanged.
        /// </summary>
        public virtual void SetCIPeriodMeasMeth(string channel, CounterFrequencyMethod data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodMeasMeth(handle, tmpChannel, data), logger);
        } // SetCIPeriodMeasMeth(

        /// <summary>
        /// Resets the period measurement method.
        /// </summary>
        public virtual void ResetCIPeriodMeasMeth(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodMeasMeth(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Period averaging enable, read as int.
        /// </summary>
        public virtual void GetCIPeriodEnableAveraging(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodEnableAveraging(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodEnableAveraging(
        /// <summary>
        /// Forwards the averaging int unchanged.
        /// </summary>
        public virtual void SetCIPeriodEnableAveraging(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodEnableAveraging(handle, tmpChannel, data), logger);
        } // SetCIPeriodEnableAveraging(

        /// <summary>
        /// Resets period averaging enable.
        /// </summary>
        public virtual void ResetCIPeriodEnableAveraging(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodEnableAveraging(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period measurement time as a double.
        /// </summary>
        public virtual void GetCIPeriodMeasTime(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodMeasTime(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodMeasTime(
        /// <summary>
        /// Writes the period measurement time unchanged.
        /// </summary>
        public virtual void SetCIPeriodMeasTime(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodMeasTime(handle, tmpChannel, data), logger);
        } // SetCIPeriodMeasTime(

        /// <summary>
        /// Resets the period measurement time.
        /// </summary>
        public virtual void ResetCIPeriodMeasTime(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodMeasTime(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the period divisor as an unsigned 32-bit value.
        /// </summary>
        public virtual void GetCIPeriodDiv(string channel, out uint data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDiv(handle, tmpChannel, ref data), logger);
        } // GetCIPeriodDiv(
        /// <summary>
        /// The uint parameter rules out negative divisors at the type level; zero is still
        /// forwarded.
        /// </summary>
        public virtual void SetCIPeriodDiv(string channel, uint data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDiv(handle, tmpChannel, data), logger);
        } // SetCIPeriodDiv(

        /// <summary>
        /// Resets the period divisor.
        /// </summary>
        public virtual void ResetCIPeriodDiv(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDiv(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Edge-count properties start here; the terminal name is read through the same two-pass
        /// buffer loop as the other string getters.
        /// </summary>
        public virtual void GetCICountEdgesTerm(string channel, out string data)
        {
            int command;
            int arraySize;
            byte[] tmpChannel = Utf8.ConvertString(channel);
            Utf8.Builder builder;
            arraySize = 0;
            while (true)
            {
                builder = new Utf8.Builder(arraySize);
                // First pass sends an empty buffer with size 0; later passes send the resized
                // buffer.
                command = Native.DAQmxGetCICountEdgesTerm(handle, tmpChannel, builder.Bytes, (uint)arraySize);
                // Either of the two literal codes restarts the size query; all other statuses go
                // to the checks below.
                if (command != -200234 &&
                    command != 200026)
                {
                    if (command <= 0)
                    {
                        break;
                    }
                    else if (arraySize == 0)
                    {
                        // For example, a returned 12 sets arraySize to 12 and the loop calls again
                        // with a 12-byte buffer.
                        arraySize = command;
                        continue;
                    }
                    // A positive status after the sized call stops the loop rather than looping
                    // again.
                    break;
                }
                else
                {
                    // Returning to 0 discards the stale size before retrying.
                    arraySize = 0;
                    continue;
                }
            }
            // data is set before the status check so the out parameter is assigned on a normal
            // return.
            data = builder.ToString();
            DaqException.ThrowOnError(command, logger);
        } // GetCICountEdgesTerm(
        /// <summary>
        /// Sets the count-edges terminal, encoding both strings to UTF-8 first.
        /// </summary>
        public virtual void SetCICountEdgesTerm(string channel, string data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            byte[] tmpData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesTerm(handle, tmpChannel, tmpData), logger);
        } // SetCICountEdgesTerm(

        /// <summary>
        /// Resets the count-edges terminal.
        /// </summary>
        public virtual void ResetCICountEdgesTerm(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesTerm(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges terminal configuration as InputTermCfg2.
        /// </summary>
        public virtual void GetCICountEdgesTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesTermCfg(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesTermCfg(
        /// <summary>
        /// Writes the terminal configuration enum unchanged.
        /// </summary>
        public virtual void SetCICountEdgesTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesTermCfg(handle, tmpChannel, data), logger);
        } // SetCICountEdgesTermCfg(

        /// <summary>
        /// Resets the count-edges terminal configuration.
        /// </summary>
        public virtual void ResetCICountEdgesTermCfg(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesTermCfg(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges logic-level behavior enum.
        /// </summary>
        public virtual void GetCICountEdgesLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesLogicLvlBehavior(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesLogicLvlBehavior(
        /// <summary>
        /// Writes the logic-level behavior unchanged.
        /// </summary>
        public virtual void SetCICountEdgesLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesLogicLvlBehavior(handle, tmpChannel, data), logger);
        } // SetCICountEdgesLogicLvlBehavior(

        /// <summary>
        /// Resets the count-edges logic-level behavior.
        /// </summary>
        public virtual void ResetCICountEdgesLogicLvlBehavior(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesLogicLvlBehavior(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges threshold voltage.
        /// </summary>
        public virtual void GetCICountEdgesThreshVoltage(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesThreshVoltage(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesThreshVoltage(
        /// <summary>
        /// Writes the count-edges threshold voltage unchanged.
        /// </summary>
        public virtual void SetCICountEdgesThreshVoltage(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesThreshVoltage(handle, tmpChannel, data), logger);
        } // SetCICountEdgesThreshVoltage(

        /// <summary>
        /// Resets the count-edges threshold voltage.
        /// </summary>
        public virtual void ResetCICountEdgesThreshVoltage(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesThreshVoltage(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges hysteresis.
        /// </summary>
        public virtual void GetCICountEdgesHyst(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesHyst(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesHyst(
        /// <summary>
        /// Writes the count-edges hysteresis unchanged.
        /// </summary>
        public virtual void SetCICountEdgesHyst(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesHyst(handle, tmpChannel, data), logger);
        } // SetCICountEdgesHyst(

        /// <summary>
        /// Resets the count-edges hysteresis.
        /// </summary>
        public virtual void ResetCICountEdgesHyst(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesHyst(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Count-edges digital filter enable, read as int.
        /// </summary>
        public virtual void GetCICountEdgesDigFltrEnable(string channel, out int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrEnable(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesDigFltrEnable(
        /// <summary>
        /// Forwards the filter enable int unchanged.
        /// </summary>
        public virtual void SetCICountEdgesDigFltrEnable(string channel, int data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrEnable(handle, tmpChannel, data), logger);
        } // SetCICountEdgesDigFltrEnable(

        /// <summary>
        /// Resets the count-edges filter enable flag.
        /// </summary>
        public virtual void ResetCICountEdgesDigFltrEnable(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrEnable(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges filter minimum pulse width.
        /// </summary>
        public virtual void GetCICountEdgesDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrMinPulseWidth(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesDigFltrMinPulseWidth(
        /// <summary>
        /// Writes the count-edges filter minimum pulse width.
        /// </summary>
        public virtual void SetCICountEdgesDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrMinPulseWidth(handle, tmpChannel, data), logger);
        } // SetCICountEdgesDigFltrMinPulseWidth(

        /// <summary>
        /// Resets the count-edges filter minimum pulse width.
        /// </summary>
        public virtual void ResetCICountEdgesDigFltrMinPulseWidth(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrMinPulseWidth(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Count-edges filter timebase source, read with the size-query-then-read loop.
        /// </summary>
        public virtual void GetCICountEdgesDigFltrTimebaseSrc(string channel, out string data)
        {
            int command;
            int arraySize;
            byte[] tmpChannel = Utf8.ConvertString(channel);
            Utf8.Builder builder;
            arraySize = 0;
            while (true)
            {
                builder = new Utf8.Builder(arraySize);
                // The buffer length and size argument come from the same arraySize, so they cannot
                // disagree.
                command = Native.DAQmxGetCICountEdgesDigFltrTimebaseSrc(handle, tmpChannel, builder.Bytes, (uint)arraySize);
                // The two listed codes loop back to an empty-buffer query; everything else is
                // handled by the sign and size checks.
                if (command != -200234 &&
                    command != 200026)
                {
                    if (command <= 0)
                    {
                        break;
                    }
                    else if (arraySize == 0)
                    {
                        // A positive result from the size query, e.g. 9, becomes a 9-byte buffer
                        // on the next pass.
                        arraySize = command;
                        continue;
                    }
                    // Ends the loop after the sized read, leaving the status for ThrowOnError.
                    break;
                }
                else
                {
                    // Resets the size so the next pass queries again from zero.
                    arraySize = 0;
                    continue;
                }
            }
            // The out string is taken from the final builder before the status check.
            data = builder.ToString();
            DaqException.ThrowOnError(command, logger);
        } // GetCICountEdgesDigFltrTimebaseSrc(
        /// <summary>
        /// Sets the count-edges filter timebase source from a string.
        /// </summary>
        public virtual void SetCICountEdgesDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            byte[] tmpData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrTimebaseSrc(handle, tmpChannel, tmpData), logger);
        } // SetCICountEdgesDigFltrTimebaseSrc(

        /// <summary>
        /// Resets the count-edges filter timebase source.
        /// </summary>
        public virtual void ResetCICountEdgesDigFltrTimebaseSrc(string channel)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrTimebaseSrc(handle, tmpChannel), logger);
        }

        /// <summary>
        /// Reads the count-edges filter timebase rate as a double.
        /// </summary>
        public virtual void GetCICountEdgesDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] tmpChannel = Utf8.ConvertString(channel);
            // Placeholder assignment for the ref argument; the native call supplies the real rate.
            data = 0;
            // As in every getter here, the value and the status come from the single native call,
            // and the status goes to ThrowOnError with the task's logger.
            DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrTimebaseRate(handle, tmpChannel, ref data), logger);
        } // GetCICountEdgesDigFltrTimebaseRate(
    }
}
