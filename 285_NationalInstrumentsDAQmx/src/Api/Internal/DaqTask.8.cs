/*
 * Exposes per-channel counter-input settings of a task as get, set and reset calls that forward to
 * native DAQmx functions, always through the same handle field. Every method first turns the
 * channel string into a UTF-8 byte array. Every method then hands the native return code, together
 * with the logger field, to DaqException.ThrowOnError, so failures reach callers as exceptions
 * rather than as return values. Value getters seed the out parameter before passing it to the
 * native call by reference, setters pass the value through as is, and resets send only the
 * channel. String getters instead loop: they first ask for the needed size with an empty buffer,
 * then read into a buffer of that size, and only then decode and check the final code.
 */
using System;

#pragma warning disable 1591
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region public functions start here

        /// <summary>
        /// Reads the second-edge setting of the named channel; the enum is filled in by the native
        /// function through a reference rather than returned, so it has no managed return value.
        /// </summary>
        public void GetCITwoEdgeSepSecondEdge(string channel, out Edge1 data)
        {
            // The channel name reaches native code only as a UTF-8 byte array; it is converted
            // afresh on each call, so nothing is cached between calls or shared between methods.
            byte[] channelArray = Utf8.ConvertString(channel);
            // An out parameter must be definitely assigned before C# allows it to be passed by
            // ref, so it is seeded with the enum's default value first; the native call then
            // writes into the same variable.
            data = default(Edge1);
            // ThrowOnError receives the raw native return code plus the logger field, so a failing
            // call ends in an exception here instead of being returned to the caller as a code.
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondEdge(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The enum is passed by value straight to the native setter; no range or membership check
        /// happens in managed code, so an unsupported value shows up only as a failing return code.
        /// </summary>
        public void SetCITwoEdgeSepSecondEdge(string channel, Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondEdge(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Only the handle and the channel bytes are sent, so whatever value the setting takes
        /// afterwards is decided natively; read it back with the matching Get method if it is
        /// needed.
        /// </summary>
        public void ResetCITwoEdgeSepSecondEdge(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondEdge(handle, channelArray),logger);
        }

        /// <summary>
        /// Same getter shape as above, with the TimeUnits3 enum as the value type; the native
        /// function fills the seeded variable in place.
        /// </summary>
        public void GetCISemiPeriodUnits(string channel, out TimeUnits3 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Seeding with default(TimeUnits3) is what makes the following ref argument legal for
            // an out parameter.
            data = default(TimeUnits3);
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodUnits(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The unit enum goes through unchanged; which members the native side accepts is not
        /// checked here.
        /// </summary>
        public void SetCISemiPeriodUnits(string channel, TimeUnits3 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodUnits(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Reset passes no value, only the channel whose setting is to be reset.
        /// </summary>
        public void ResetCISemiPeriodUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodUnits(handle, channelArray),logger);
        }

        /// <summary>
        /// Fetches a string in two native calls: the first passes a zero-length buffer and reads
        /// the needed size from a positive return, the second reads into a buffer of exactly that
        /// size. Example: the first call returns 12, so arraySize becomes 12 and the next pass
        /// builds a 12-byte buffer; that call returns 0, the loop breaks, and those 12 bytes are
        /// decoded into data.
        /// </summary>
        public void GetCISemiPeriodTerm(string channel, out string data)
        {
            // arraySize starts at 0 so that the first native call is a size query; it only ever
            // holds 0 or a positive return value, which keeps the later uint cast from wrapping to
            // a huge length.
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // A new builder is created on each pass because the required size can change
                // between passes; only the builder from the last pass is decoded after the loop.
                dataBuilder = new Utf8.Builder(arraySize);
                // The buffer and its length travel together, the length cast to uint; on a query
                // pass both are empty, and the loop below reads a positive return as the size to
                // allocate.
                error = Native.DAQmxGetCISemiPeriodTerm(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // Either of these two return codes sets arraySize back to 0, turning the next pass
                // into a fresh size query, with no cap on how many times this can repeat. A
                // positive return on a query pass is taken as the size to allocate. Any other
                // return ends the loop: zero, any other negative code, or a positive code after a
                // buffer was already supplied.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // The string is decoded from the last buffer before the error is checked, so data is
            // assigned even when the following line throws.
            data = dataBuilder.ToString();
            // Only the code from the final pass reaches ThrowOnError; codes that only caused a
            // retry are never reported.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Sets a string setting: both the channel and the new value are converted to UTF-8 arrays
        /// before the single native call.
        /// </summary>
        public void SetCISemiPeriodTerm(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // The new value is converted the same way as the channel name; its length is not
            // checked in managed code.
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodTerm(handle, channelArray, dataArray),logger);
        }

        /// <summary>
        /// Resets the string setting for the channel; nothing is returned, and errors surface
        /// through ThrowOnError.
        /// </summary>
        public void ResetCISemiPeriodTerm(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodTerm(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the input terminal configuration as an InputTermCfg2 value, seeded and then filled
        /// by reference like the other enum getters.
        /// </summary>
        public void GetCISemiPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodTermCfg(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The terminal configuration value is forwarded by value, and the native return code
        /// decides success.
        /// </summary>
        public void SetCISemiPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodTermCfg(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Sends only the channel, leaving the resulting terminal configuration to the native side.
        /// </summary>
        public void ResetCISemiPeriodTermCfg(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodTermCfg(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the logic-level behavior enum for the semi-period setting group, using the same
        /// seed-then-ref pattern.
        /// </summary>
        public void GetCISemiPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodLogicLvlBehavior(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Writes the logic-level behavior enum unchanged to the native setter.
        /// </summary>
        public void SetCISemiPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodLogicLvlBehavior(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the logic-level behavior for the given channel.
        /// </summary>
        public void ResetCISemiPeriodLogicLvlBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodLogicLvlBehavior(handle, channelArray),logger);
        }

        /// <summary>
        /// The filter-enable setting is carried as an Int32, not as a bool; no conversion to or
        /// from bool happens in this file, so callers work with the raw integer.
        /// </summary>
        public void GetCISemiPeriodDigFltrEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // A literal 0 seeds the out integer so it can be passed by ref; the native call
            // overwrites it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrEnable(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Any Int32 is forwarded, including values other than 0 and 1; only the native side
        /// decides which are accepted.
        /// </summary>
        public void SetCISemiPeriodDigFltrEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrEnable(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the filter-enable setting for the channel.
        /// </summary>
        public void ResetCISemiPeriodDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads a double through a reference; the value is returned exactly as the native layer
        /// reports it, with no scaling or unit conversion here.
        /// </summary>
        public void GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Seeding with 0 satisfies definite assignment for the ref argument; it is not a
            // fallback value reported to callers.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrMinPulseWidth(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The double is passed straight through; negative, zero or non-finite values are not
        /// screened in managed code.
        /// </summary>
        public void SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrMinPulseWidth(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the minimum pulse width setting for the channel.
        /// </summary>
        public void ResetCISemiPeriodDigFltrMinPulseWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrMinPulseWidth(handle, channelArray),logger);
        }

        /// <summary>
        /// Uses the same size-query loop as GetCISemiPeriodTerm, here for the filter timebase
        /// source string.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // The builder is rebuilt at the current arraySize on each pass, starting from an
                // empty one on the query pass.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCISemiPeriodDigFltrTimebaseSrc(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // The two listed codes restart with a size query, a positive code on a query pass
                // becomes the size, and anything else exits the loop.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // data is assigned from the final buffer before the error check below can throw.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Converts both the channel and the timebase source string to UTF-8 and hands them to the
        /// native setter.
        /// </summary>
        public void SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrTimebaseSrc(handle, channelArray, dataArray),logger);
        }

        /// <summary>
        /// Resets the timebase source for the channel.
        /// </summary>
        public void ResetCISemiPeriodDigFltrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrTimebaseSrc(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the timebase rate as a double, filled by reference after a 0 seed.
        /// </summary>
        public void GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrTimebaseRate(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Forwards the rate as is; range checking, if any, is left to the native call.
        /// </summary>
        public void SetCISemiPeriodDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrTimebaseRate(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the timebase rate for the channel.
        /// </summary>
        public void ResetCISemiPeriodDigFltrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrTimebaseRate(handle, channelArray),logger);
        }

        /// <summary>
        /// The synchronization-enable setting is an Int32 like the filter-enable setting, read by
        /// reference after a 0 seed.
        /// </summary>
        public void GetCISemiPeriodDigSyncEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigSyncEnable(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Passes the Int32 flag value unchanged to native code.
        /// </summary>
        public void SetCISemiPeriodDigSyncEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigSyncEnable(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the synchronization-enable setting for the channel.
        /// </summary>
        public void ResetCISemiPeriodDigSyncEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigSyncEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the starting edge as Edge1, the same enum used by the two-edge getter at the top
        /// of the file.
        /// </summary>
        public void GetCISemiPeriodStartingEdge(string channel, out Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodStartingEdge(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Writes the starting edge enum by value.
        /// </summary>
        public void SetCISemiPeriodStartingEdge(string channel, Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodStartingEdge(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the starting edge for the channel.
        /// </summary>
        public void ResetCISemiPeriodStartingEdge(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodStartingEdge(handle, channelArray),logger);
        }

        /// <summary>
        /// Starts the pulse-frequency group, which repeats the semi-period set of accessors; its
        /// units use FrequencyUnits2 instead of a time unit enum.
        /// </summary>
        public void GetCIPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Seeds the frequency-unit enum so it can be passed by ref.
            data = default(FrequencyUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqUnits(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The frequency unit is forwarded without validation.
        /// </summary>
        public void SetCIPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqUnits(handle, channelArray, data),logger);
        }

        /// <summary>
        /// Resets the frequency units for the channel.
        /// </summary>
        public void ResetCIPulseFreqUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqUnits(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-frequency terminal string through the same size-query loop used for the
        /// other string getters.
        /// </summary>
        public void GetCIPulseFreqTerm(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // The buffer is empty on the first pass and sized from the reported length on the
                // next pass.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCIPulseFreqTerm(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // Both listed codes drop back to a size query; a positive reply to a query sets
                // the buffer size; every other return ends the loop.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // Decoding happens before the error check, so data is set even if an exception
            // follows.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Sends both strings as UTF-8 arrays to the native setter.
        /// </summary>
        public void SetCIPulseFreqTerm(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqTerm(handle, channelArray, dataArray),logger);
        }

        /// <summary>
        /// Resets the pulse-frequency terminal for the channel.
        /// </summary>
        public void ResetCIPulseFreqTerm(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqTerm(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the terminal configuration as InputTermCfg2 through a seeded ref variable.
        /// </summary>
        public void GetCIPulseFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqTermCfg(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Forwards the configuration value unchanged.
        /// </summary>
        public void SetCIPulseFreqTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqTermCfg(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqTermCfg(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqTermCfg(handle, channelArray),logger);
        }

        /// <summary>
        /// Logic-level behavior for the pulse-frequency group follows the same get pattern as the
        /// semi-period version.
        /// </summary>
        public void GetCIPulseFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqLogicLvlBehavior(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqLogicLvlBehavior(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqLogicLvlBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqLogicLvlBehavior(handle, channelArray),logger);
        }

        /// <summary>
        /// Filter enable is again a raw Int32 here, filled by reference after a 0 seed.
        /// </summary>
        public void GetCIPulseFreqDigFltrEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrEnable(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseFreqDigFltrEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrEnable(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the minimum pulse width double by reference; no unit conversion happens here.
        /// </summary>
        public void GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrMinPulseWidth(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The width is passed straight through to the native setter.
        /// </summary>
        public void SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrMinPulseWidth(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqDigFltrMinPulseWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrMinPulseWidth(handle, channelArray),logger);
        }

        /// <summary>
        /// Timebase source string for the pulse-frequency group, fetched with the size-query loop.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // A builder of the current size is created on every pass.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCIPulseFreqDigFltrTimebaseSrc(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // Retry on either listed code, take a positive query reply as the size, otherwise
                // exit and check the code.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // The final buffer is decoded before ThrowOnError runs.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Converts the channel and the source name to UTF-8 arrays for the native setter.
        /// </summary>
        public void SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrTimebaseSrc(handle, channelArray, dataArray),logger);
        }

        public void ResetCIPulseFreqDigFltrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrTimebaseSrc(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the timebase rate double by reference.
        /// </summary>
        public void GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrTimebaseRate(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// The rate value is forwarded unchanged.
        /// </summary>
        public void SetCIPulseFreqDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrTimebaseRate(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqDigFltrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrTimebaseRate(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the synchronization-enable Int32 by reference.
        /// </summary>
        public void GetCIPulseFreqDigSyncEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigSyncEnable(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseFreqDigSyncEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigSyncEnable(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqDigSyncEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigSyncEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the start edge as Edge1 through a seeded ref variable.
        /// </summary>
        public void GetCIPulseFreqStartEdge(string channel, out Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqStartEdge(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Writes the start edge enum as given.
        /// </summary>
        public void SetCIPulseFreqStartEdge(string channel, Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqStartEdge(handle, channelArray, data),logger);
        }

        public void ResetCIPulseFreqStartEdge(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqStartEdge(handle, channelArray),logger);
        }

        /// <summary>
        /// Starts the pulse-time group; its units use TimeUnits2, a different enum from the
        /// TimeUnits3 used by the semi-period units, so values are not interchangeable between the
        /// two without conversion.
        /// </summary>
        public void GetCIPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(TimeUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeUnits(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Forwards the TimeUnits2 value without checking it.
        /// </summary>
        public void SetCIPulseTimeUnits(string channel, TimeUnits2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeUnits(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeUnits(handle, channelArray),logger);
        }

        /// <summary>
        /// Pulse-time terminal string, read with the same two-step size query and read loop.
        /// </summary>
        public void GetCIPulseTimeTerm(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // Each pass allocates a builder sized by the current arraySize, empty on the first
                // pass.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCIPulseTimeTerm(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // The listed codes restart the query, a positive reply on a query pass sizes the
                // buffer, and any other result breaks out.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // data is set from the last buffer even when the code checked next is an error.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Sends the channel and the terminal name as UTF-8 arrays.
        /// </summary>
        public void SetCIPulseTimeTerm(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeTerm(handle, channelArray, dataArray),logger);
        }

        public void ResetCIPulseTimeTerm(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeTerm(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-time terminal configuration by reference.
        /// </summary>
        public void GetCIPulseTimeTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeTermCfg(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeTermCfg(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeTermCfg(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeTermCfg(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-time logic-level behavior enum by reference.
        /// </summary>
        public void GetCIPulseTimeLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeLogicLvlBehavior(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeLogicLvlBehavior(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeLogicLvlBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeLogicLvlBehavior(handle, channelArray),logger);
        }

        /// <summary>
        /// The filter-enable flag is an Int32 in this group as well.
        /// </summary>
        public void GetCIPulseTimeDigFltrEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrEnable(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeDigFltrEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrEnable(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the minimum pulse width for the pulse-time group as a double.
        /// </summary>
        public void GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrMinPulseWidth(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrMinPulseWidth(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeDigFltrMinPulseWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrMinPulseWidth(handle, channelArray),logger);
        }

        /// <summary>
        /// Timebase source string for pulse time, fetched with the retry loop shared by the other
        /// string getters.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // The builder is recreated at the current size on every pass.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCIPulseTimeDigFltrTimebaseSrc(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // Either listed code forces a new size query; a positive reply on a query pass
                // gives the size; other codes end the loop.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // The string is decoded before the final code is checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Converts the channel and the source string before the native call.
        /// </summary>
        public void SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrTimebaseSrc(handle, channelArray, dataArray),logger);
        }

        public void ResetCIPulseTimeDigFltrTimebaseSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrTimebaseSrc(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-time timebase rate double by reference.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrTimebaseRate(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrTimebaseRate(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeDigFltrTimebaseRate(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrTimebaseRate(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-time synchronization-enable Int32 by reference.
        /// </summary>
        public void GetCIPulseTimeDigSyncEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigSyncEnable(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeDigSyncEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigSyncEnable(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeDigSyncEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigSyncEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-time start edge as Edge1.
        /// </summary>
        public void GetCIPulseTimeStartEdge(string channel, out Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeStartEdge(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTimeStartEdge(string channel, Edge1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeStartEdge(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTimeStartEdge(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeStartEdge(handle, channelArray),logger);
        }

        /// <summary>
        /// Starts the pulse-ticks group with its terminal string, read with the size-query loop;
        /// this group has no units accessor.
        /// </summary>
        public void GetCIPulseTicksTerm(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel); int arraySize = 0;
            Utf8.Builder dataBuilder;
            int error;
            do
            {
                // The buffer is empty on the query pass and sized from the reply afterwards.
                dataBuilder = new Utf8.Builder(arraySize);
                error = Native.DAQmxGetCIPulseTicksTerm(handle, channelArray, dataBuilder.Bytes, (uint)arraySize);
                // Same branch rules as the other string loops: reset on the listed codes, size
                // from a positive query reply, otherwise stop.
                if( error == -200234 || error == 200026)
                    { arraySize = 0; }
                else if( error > 0 && arraySize == 0 )
                    { arraySize = error; }
                else { break; }
            }
            while( true );
            // Decodes the final buffer, then lets ThrowOnError check the last code.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Sends the channel and terminal name as UTF-8 arrays.
        /// </summary>
        public void SetCIPulseTicksTerm(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksTerm(handle, channelArray, dataArray),logger);
        }

        public void ResetCIPulseTicksTerm(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksTerm(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-ticks terminal configuration as InputTermCfg2 by reference.
        /// </summary>
        public void GetCIPulseTicksTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksTermCfg(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTicksTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksTermCfg(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTicksTermCfg(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksTermCfg(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-ticks logic-level behavior enum by reference.
        /// </summary>
        public void GetCIPulseTicksLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksLogicLvlBehavior(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTicksLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksLogicLvlBehavior(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTicksLogicLvlBehavior(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksLogicLvlBehavior(handle, channelArray),logger);
        }

        /// <summary>
        /// The pulse-ticks filter-enable flag is an Int32, read after a 0 seed.
        /// </summary>
        public void GetCIPulseTicksDigFltrEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrEnable(handle, channelArray, ref data),logger);
        }

        public void SetCIPulseTicksDigFltrEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrEnable(handle, channelArray, data),logger);
        }

        public void ResetCIPulseTicksDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrEnable(handle, channelArray),logger);
        }

        /// <summary>
        /// Reads the pulse-ticks minimum pulse width as a double by reference.
        /// </summary>
        public void GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrMinPulseWidth(handle, channelArray, ref data),logger);
        }

        /// <summary>
        /// Forwards the width unchanged; any rejection comes back only as the native return code.
        /// </summary>
        public void SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Like every setter in this file, this one reports failure only by throwing from
            // ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrMinPulseWidth(handle, channelArray, data),logger);
        }

        #endregion public functions end here
    }
}
#pragma warning restore 1591
