/*
 * Wraps native counter-input channel property calls for one task: for each property there is a
 * getter, a setter and a reset method. Each one converts the channel name with
 * Api.Utf8.ConvertString, calls the matching Api.Internal.Native function with the task's handle
 * field, and passes the returned status code, with logger, to Api.DaqException.ThrowOnError.
 * Numeric and enum getters zero their output and receive the value by ref in one call. String
 * getters instead run a sizing loop: a first call with a zero-length buffer yields a size, a
 * second call fills a buffer of that size, and the text is read back through Api.Utf8.Builder.
 * None of these methods calls another; their only shared state is the handle and logger fields.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask
        : global::System.IDisposable, IDaqTask
    {
        /// <summary>
        /// Reads the count-reset terminal configuration of the named channel as an InputTermCfg2
        /// value, which the native call writes through its ref argument in a single call with no
        /// sizing step.
        /// </summary>
        public void GetCICountEdgesCountResetTermCfg(string channel, out InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            // An out parameter is unassigned on entry, and C# requires a ref argument to be
            // definitely assigned, so data is set to its zero value before it is passed by ref.
            data = default(InputTermCfg2);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetTermCfg(
                handle,
                channel_,
                ref data);
            // The status is checked only after the native call returns, so data already holds
            // whatever the native side wrote by the time ThrowOnError runs.
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Writes the configuration by value; only the channel name is converted, and the
        /// InputTermCfg2 value reaches the native call unchanged.
        /// </summary>
        public void SetCICountEdgesCountResetTermCfg(string channel, InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetTermCfg(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reset methods take no value: the native call gets only the handle and the converted
        /// channel name, and its status is checked the same way as for get and set.
        /// </summary>
        public void ResetCICountEdgesCountResetTermCfg(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetTermCfg(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Same by-ref pattern for the count-reset LogicLvlBehavior property;
        /// default(LogicLvlBehavior) is the enum value 0, whether or not 0 is a named member.
        /// </summary>
        public void GetCICountEdgesCountResetLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(LogicLvlBehavior);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetLogicLvlBehavior(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The enum value is forwarded as given, with no check here that it is a defined member;
        /// any rejection can only come back through the status code.
        /// </summary>
        public void SetCICountEdgesCountResetLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetLogicLvlBehavior(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetLogicLvlBehavior(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetLogicLvlBehavior(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the count-reset threshold as a double, zeroed first so the ref argument is
        /// definitely assigned.
        /// </summary>
        public void GetCICountEdgesCountResetThreshVoltage(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetThreshVoltage(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The double is forwarded with no range, sign or NaN check in this method; the status code
        /// is the only way a bad value surfaces.
        /// </summary>
        public void SetCICountEdgesCountResetThreshVoltage(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetThreshVoltage(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetThreshVoltage(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetThreshVoltage(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the count-reset hysteresis as a double through the same single by-ref call.
        /// </summary>
        public void GetCICountEdgesCountResetHyst(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetHyst(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the hysteresis value unchanged; as with the threshold, nothing here ties it to
        /// the threshold value or checks its sign.
        /// </summary>
        public void SetCICountEdgesCountResetHyst(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetHyst(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetHyst(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetHyst(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The digital filter enable flag travels as an int rather than a bool, so the caller sees
        /// the raw integer the native call wrote.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrEnable(string channel, out int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(int);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrEnable(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Any int is passed through unchanged; this code does not narrow the value to 0 or 1.
        /// </summary>
        public void SetCICountEdgesCountResetDigFltrEnable(string channel, int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrEnable(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetDigFltrEnable(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrEnable(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the filter minimum pulse width as a double via one by-ref native call.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrMinPulseWidth(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The pulse width is forwarded as given; zero or negative values are not screened here.
        /// </summary>
        public void SetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrMinPulseWidth(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetDigFltrMinPulseWidth(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrMinPulseWidth(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the count-reset filter timebase source as text, so unlike the numeric getters it
        /// needs a buffer sized by the native side before the value can be read.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, out string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            // sz starts at 0, so the first pass hands the native call a zero-length buffer and a
            // size of 0, which this loop treats as a request for the needed size.
            int sz = 0;
            Api.Utf8.Builder data_;
            global::System.Int32 err;
            // The loop leaves only through the break below; each pass builds a fresh Builder from
            // sz and passes that same sz as the size argument, so buffer and size are kept in
            // step.
            for (; ; )
            {
                data_ = new Api.Utf8.Builder(sz);
                err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseSrc(
                    handle,
                    channel_,
                    data_.Bytes,
                    (global::System.UInt32)sz);
                // When the native call returns either of these two codes, sz goes back to 0 and
                // the next pass starts again with a sizing call instead of ending on that status.
                if (err == -200234 || err == 200026)
                {
                    sz = 0;
                }
                else
                {
                    // The loop ends after a pass that used a real buffer (sz != 0), or when the
                    // sizing call returned zero or a negative status, in which case the Builder is
                    // still zero-length.
                    if (sz != 0 || err <= 0)
                    {
                        break;
                    }
                    // A positive return from the sizing call becomes the buffer size; e.g. a
                    // return of 12 sets sz to 12, the next pass builds a 12-byte Builder, and a
                    // return of 0 from that fill call breaks out.
                    sz = err;
                }
            }
            // The text is taken from the Builder of the last pass before the status is checked, so
            // on the negative-status exit it comes from the zero-length buffer.
            data = data_.ToString();
            // err is the status of the final native call; after a sized fill it can be zero or
            // positive, and either is handed to ThrowOnError as is.
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sets the timebase source: both the channel name and the text value go through
        /// ConvertString, and one native call suffices because no output buffer is involved.
        /// </summary>
        public void SetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var data_ = Api.Utf8.ConvertString(data);
            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseSrc(
                handle,
                channel_,
                data_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetDigFltrTimebaseSrc(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseSrc(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the count-reset filter timebase rate as a double in one by-ref call.
        /// </summary>
        public void GetCICountEdgesCountResetDigFltrTimebaseRate(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseRate(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The rate is forwarded unchanged; zero or negative rates are not rejected by this method.
        /// </summary>
        public void SetCICountEdgesCountResetDigFltrTimebaseRate(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseRate(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetDigFltrTimebaseRate(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseRate(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The digital synchronization enable flag is read as an int, not a bool, through the same
        /// by-ref call.
        /// </summary>
        public void GetCICountEdgesCountResetDigSyncEnable(string channel, out int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(int);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigSyncEnable(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards any int unchanged, matching the getter's int type.
        /// </summary>
        public void SetCICountEdgesCountResetDigSyncEnable(string channel, int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigSyncEnable(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetDigSyncEnable(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigSyncEnable(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the count-reset active edge as an Edge1 value; its zero default is overwritten by
        /// the native call.
        /// </summary>
        public void GetCICountEdgesCountResetActiveEdge(string channel, out Edge1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(Edge1);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesCountResetActiveEdge(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The Edge1 value is passed by value with no check that it is a defined member.
        /// </summary>
        public void SetCICountEdgesCountResetActiveEdge(string channel, Edge1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesCountResetActiveEdge(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesCountResetActiveEdge(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesCountResetActiveEdge(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the edge-count gate enable flag as a raw int through a ref argument.
        /// </summary>
        public void GetCICountEdgesGateEnable(string channel, out int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(int);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateEnable(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the gate enable int as given, with no narrowing to 0 or 1.
        /// </summary>
        public void SetCICountEdgesGateEnable(string channel, int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateEnable(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateEnable(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateEnable(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate terminal name with the same two-pass sizing loop as the timebase source
        /// getter.
        /// </summary>
        public void GetCICountEdgesGateTerm(string channel, out string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            // Starting at 0 makes the first native call a size query with an empty buffer.
            int sz = 0;
            Api.Utf8.Builder data_;
            global::System.Int32 err;
            for (; ; )
            {
                data_ = new Api.Utf8.Builder(sz);
                err = Api.Internal.Native.DAQmxGetCICountEdgesGateTerm(
                    handle,
                    channel_,
                    data_.Bytes,
                    (global::System.UInt32)sz);
                // Either of these two return codes sends the loop back to a fresh sizing call with
                // sz reset to 0.
                if (err == -200234 || err == 200026)
                {
                    sz = 0;
                }
                else
                {
                    // Breaks after a filled sized buffer, or when the sizing call returns zero or
                    // a negative status.
                    if (sz != 0 || err <= 0)
                    {
                        break;
                    }
                    // A positive sizing result is used directly as the byte size of the next
                    // Builder.
                    sz = err;
                }
            }
            // The string is read before ThrowOnError, from the Builder used on the final pass.
            data = data_.ToString();
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sets the gate terminal from text; the value is converted with ConvertString and sent in
        /// one call.
        /// </summary>
        public void SetCICountEdgesGateTerm(string channel, string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var data_ = Api.Utf8.ConvertString(data);
            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateTerm(
                handle,
                channel_,
                data_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateTerm(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateTerm(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate terminal configuration as an InputTermCfg2 through the single-call ref
        /// pattern.
        /// </summary>
        public void GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(InputTermCfg2);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateTermCfg(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Writes the gate terminal configuration by value, unchanged.
        /// </summary>
        public void SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateTermCfg(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateTermCfg(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateTermCfg(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate LogicLvlBehavior; data is zeroed first so it can be passed by ref.
        /// </summary>
        public void GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(LogicLvlBehavior);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateLogicLvlBehavior(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the enum as given; only the status code can report a rejected value.
        /// </summary>
        public void SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateLogicLvlBehavior(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateLogicLvlBehavior(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateLogicLvlBehavior(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate threshold voltage as a double.
        /// </summary>
        public void GetCICountEdgesGateThreshVoltage(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateThreshVoltage(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The voltage is forwarded without range or NaN checks in this code.
        /// </summary>
        public void SetCICountEdgesGateThreshVoltage(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateThreshVoltage(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateThreshVoltage(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateThreshVoltage(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate hysteresis as a double through one by-ref call.
        /// </summary>
        public void GetCICountEdgesGateHyst(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateHyst(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the hysteresis unchanged; its relation to the gate threshold is not checked
        /// here.
        /// </summary>
        public void SetCICountEdgesGateHyst(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateHyst(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateHyst(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateHyst(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate digital filter enable flag as an int.
        /// </summary>
        public void GetCICountEdgesGateDigFltrEnable(string channel, out int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(int);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateDigFltrEnable(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Any int value is passed through to the native setter as given.
        /// </summary>
        public void SetCICountEdgesGateDigFltrEnable(string channel, int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateDigFltrEnable(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateDigFltrEnable(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateDigFltrEnable(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate filter minimum pulse width as a double.
        /// </summary>
        public void GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateDigFltrMinPulseWidth(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The width is sent as given, with no screening of zero or negative values.
        /// </summary>
        public void SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateDigFltrMinPulseWidth(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateDigFltrMinPulseWidth(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateDigFltrMinPulseWidth(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate filter timebase source with the sizing loop: a size query at sz 0, then a
        /// fill at the returned size.
        /// </summary>
        public void GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            int sz = 0;
            Api.Utf8.Builder data_;
            global::System.Int32 err;
            for (; ; )
            {
                // A new Builder per pass means a restart after one of the listed codes never
                // reuses an older buffer.
                data_ = new Api.Utf8.Builder(sz);
                err = Api.Internal.Native.DAQmxGetCICountEdgesGateDigFltrTimebaseSrc(
                    handle,
                    channel_,
                    data_.Bytes,
                    (global::System.UInt32)sz);
                // These two codes reset sz to 0 and repeat the size query rather than ending the
                // loop.
                if (err == -200234 || err == 200026)
                {
                    sz = 0;
                }
                else
                {
                    // Exit happens after a fill pass or on a non-positive sizing result, when the
                    // Builder is empty.
                    if (sz != 0 || err <= 0)
                    {
                        break;
                    }
                    // For example a sizing result of 20 gives a 20-byte Builder on the next pass.
                    sz = err;
                }
            }
            // The text comes from the last pass's Builder and is set before the status check.
            data = data_.ToString();
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sets the gate filter timebase source; channel and value are both converted, then one
        /// native call.
        /// </summary>
        public void SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var data_ = Api.Utf8.ConvertString(data);
            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateDigFltrTimebaseSrc(
                handle,
                channel_,
                data_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateDigFltrTimebaseSrc(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateDigFltrTimebaseSrc(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate filter timebase rate as a double.
        /// </summary>
        public void GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateDigFltrTimebaseRate(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The rate is forwarded unchanged; no zero or sign check is made here.
        /// </summary>
        public void SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateDigFltrTimebaseRate(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateDigFltrTimebaseRate(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateDigFltrTimebaseRate(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the gate level setting as a Level1 enum, starting from its zero value.
        /// </summary>
        public void GetCICountEdgesGateWhen(string channel, out Level1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(Level1);
            var err = Api.Internal.Native.DAQmxGetCICountEdgesGateWhen(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the Level1 value with no check that it is a defined member.
        /// </summary>
        public void SetCICountEdgesGateWhen(string channel, Level1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCICountEdgesGateWhen(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCICountEdgesGateWhen(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCICountEdgesGateWhen(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle terminal name with the same size-then-fill loop used by the other
        /// string getters.
        /// </summary>
        public void GetCIDutyCycleTerm(string channel, out string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            // sz of 0 makes the first call report the needed size instead of writing text.
            int sz = 0;
            Api.Utf8.Builder data_;
            global::System.Int32 err;
            for (; ; )
            {
                data_ = new Api.Utf8.Builder(sz);
                err = Api.Internal.Native.DAQmxGetCIDutyCycleTerm(
                    handle,
                    channel_,
                    data_.Bytes,
                    (global::System.UInt32)sz);
                // On either of these two codes, sz returns to 0 and the loop re-queries the size.
                if (err == -200234 || err == 200026)
                {
                    sz = 0;
                }
                else
                {
                    // Stops after a sized fill, or on a sizing result of zero or less, leaving the
                    // Builder empty in that case.
                    if (sz != 0 || err <= 0)
                    {
                        break;
                    }
                    // A positive sizing result sets the next buffer size, e.g. 8 gives an 8-byte
                    // Builder.
                    sz = err;
                }
            }
            // The string is read before ThrowOnError, from the Builder used on the final pass.
            data = data_.ToString();
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sets the duty-cycle terminal from text in one call after converting both strings.
        /// </summary>
        public void SetCIDutyCycleTerm(string channel, string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var data_ = Api.Utf8.ConvertString(data);
            var err = Api.Internal.Native.DAQmxSetCIDutyCycleTerm(
                handle,
                channel_,
                data_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleTerm(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleTerm(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle terminal configuration as an InputTermCfg2 via a ref argument.
        /// </summary>
        public void GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(InputTermCfg2);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleTermCfg(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Writes the configuration by value; only the channel string is converted.
        /// </summary>
        public void SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleTermCfg(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleTermCfg(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleTermCfg(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle LogicLvlBehavior, zeroed first for the by-ref call.
        /// </summary>
        public void GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(LogicLvlBehavior);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleLogicLvlBehavior(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the LogicLvlBehavior value as given.
        /// </summary>
        public void SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleLogicLvlBehavior(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleLogicLvlBehavior(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleLogicLvlBehavior(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle filter enable flag as a raw int.
        /// </summary>
        public void GetCIDutyCycleDigFltrEnable(string channel, out int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(int);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleDigFltrEnable(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards any int for the enable flag, unchanged.
        /// </summary>
        public void SetCIDutyCycleDigFltrEnable(string channel, int data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleDigFltrEnable(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleDigFltrEnable(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleDigFltrEnable(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle filter minimum pulse width as a double.
        /// </summary>
        public void GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleDigFltrMinPulseWidth(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sends the width unchanged; zero and negative values pass through this method.
        /// </summary>
        public void SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleDigFltrMinPulseWidth(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleDigFltrMinPulseWidth(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleDigFltrMinPulseWidth(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle filter timebase source through the two-pass sizing loop.
        /// </summary>
        public void GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            // The loop depends on sz starting at 0 so the first native call is a size query.
            int sz = 0;
            Api.Utf8.Builder data_;
            global::System.Int32 err;
            for (; ; )
            {
                data_ = new Api.Utf8.Builder(sz);
                err = Api.Internal.Native.DAQmxGetCIDutyCycleDigFltrTimebaseSrc(
                    handle,
                    channel_,
                    data_.Bytes,
                    (global::System.UInt32)sz);
                // These two codes restart sizing from 0 instead of ending the loop.
                if (err == -200234 || err == 200026)
                {
                    sz = 0;
                }
                else
                {
                    // Leaves after a filled buffer or a non-positive sizing result; err then holds
                    // that final status.
                    if (sz != 0 || err <= 0)
                    {
                        break;
                    }
                    // A positive return is taken as the byte count for the next Builder.
                    sz = err;
                }
            }
            // Text is read from the last Builder before the status is checked.
            data = data_.ToString();
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Sets the duty-cycle filter timebase source from converted text in one native call.
        /// </summary>
        public void SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var data_ = Api.Utf8.ConvertString(data);
            var err = Api.Internal.Native.DAQmxSetCIDutyCycleDigFltrTimebaseSrc(
                handle,
                channel_,
                data_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleDigFltrTimebaseSrc(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleDigFltrTimebaseSrc(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle filter timebase rate as a double.
        /// </summary>
        public void GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleDigFltrTimebaseRate(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The rate goes to the native setter as given, with no checks here.
        /// </summary>
        public void SetCIDutyCycleDigFltrTimebaseRate(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleDigFltrTimebaseRate(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleDigFltrTimebaseRate(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleDigFltrTimebaseRate(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the duty-cycle starting edge as an Edge1, starting from its zero value.
        /// </summary>
        public void GetCIDutyCycleStartingEdge(string channel, out Edge1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(Edge1);
            var err = Api.Internal.Native.DAQmxGetCIDutyCycleStartingEdge(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the Edge1 value with no member check.
        /// </summary>
        public void SetCIDutyCycleStartingEdge(string channel, Edge1 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIDutyCycleStartingEdge(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIDutyCycleStartingEdge(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIDutyCycleStartingEdge(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the angular encoder units as an AngleUnits2 enum via a ref argument.
        /// </summary>
        public void GetCIAngEncoderUnits(string channel, out AngleUnits2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(AngleUnits2);
            var err = Api.Internal.Native.DAQmxGetCIAngEncoderUnits(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the AngleUnits2 value unchanged; nothing here converts the initial angle when
        /// units change.
        /// </summary>
        public void SetCIAngEncoderUnits(string channel, AngleUnits2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIAngEncoderUnits(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIAngEncoderUnits(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIAngEncoderUnits(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Pulses per revolution are read as a uint, so the out value can never be negative.
        /// </summary>
        public void GetCIAngEncoderPulsesPerRev(string channel, out uint data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(uint);
            var err = Api.Internal.Native.DAQmxGetCIAngEncoderPulsesPerRev(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The uint type rules out negative counts, but 0 is forwarded without a check in this
        /// method.
        /// </summary>
        public void SetCIAngEncoderPulsesPerRev(string channel, uint data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIAngEncoderPulsesPerRev(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIAngEncoderPulsesPerRev(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIAngEncoderPulsesPerRev(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the angular encoder initial angle as a double.
        /// </summary>
        public void GetCIAngEncoderInitialAngle(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCIAngEncoderInitialAngle(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The initial angle is sent as given, with no wrapping or range check here.
        /// </summary>
        public void SetCIAngEncoderInitialAngle(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIAngEncoderInitialAngle(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCIAngEncoderInitialAngle(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIAngEncoderInitialAngle(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the linear encoder units as a LengthUnits3 enum.
        /// </summary>
        public void GetCILinEncoderUnits(string channel, out LengthUnits3 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(LengthUnits3);
            var err = Api.Internal.Native.DAQmxGetCILinEncoderUnits(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the LengthUnits3 value; distance per pulse and initial position are not
        /// adjusted by this code.
        /// </summary>
        public void SetCILinEncoderUnits(string channel, LengthUnits3 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCILinEncoderUnits(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCILinEncoderUnits(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCILinEncoderUnits(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the linear distance per pulse as a double.
        /// </summary>
        public void GetCILinEncoderDistPerPulse(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCILinEncoderDistPerPulse(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Zero or negative distance per pulse is not screened here; only the status code can
        /// report it.
        /// </summary>
        public void SetCILinEncoderDistPerPulse(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCILinEncoderDistPerPulse(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCILinEncoderDistPerPulse(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCILinEncoderDistPerPulse(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the linear encoder initial position as a double.
        /// </summary>
        public void GetCILinEncoderInitialPos(string channel, out double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(double);
            var err = Api.Internal.Native.DAQmxGetCILinEncoderInitialPos(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// The initial position is forwarded unchanged.
        /// </summary>
        public void SetCILinEncoderInitialPos(string channel, double data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCILinEncoderInitialPos(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        public void ResetCILinEncoderInitialPos(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCILinEncoderInitialPos(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Reads the encoder decoding type as an EncoderType2 enum through the single by-ref call.
        /// </summary>
        public void GetCIEncoderDecodingType(string channel, out EncoderType2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            data = default(EncoderType2);
            var err = Api.Internal.Native.DAQmxGetCIEncoderDecodingType(
                handle,
                channel_,
                ref data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Forwards the EncoderType2 value with no check that it is a defined member.
        /// </summary>
        public void SetCIEncoderDecodingType(string channel, EncoderType2 data)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxSetCIEncoderDecodingType(
                handle,
                channel_,
                data);
            Api.DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Resets the decoding type by handle and converted channel name alone, then checks the
        /// status like every other method here.
        /// </summary>
        public void ResetCIEncoderDecodingType(string channel)
        {
            var channel_ = Api.Utf8.ConvertString(channel);

            var err = Api.Internal.Native.DAQmxResetCIEncoderDecodingType(
                handle,
                channel_);
            Api.DaqException.ThrowOnError(err, logger);
        }
    }

}
