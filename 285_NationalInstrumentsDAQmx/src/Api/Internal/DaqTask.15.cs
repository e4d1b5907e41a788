/*
 * Exposes one group of DAQmx task trigger properties as Get, Set and Reset methods on DaqTask:
 * reference-trigger window and timestamp settings, delay and retrigger settings, advance,
 * handshake and pause triggers. Every method passes the shared handle field to a matching Native
 * entry point. It then hands the returned status code, with the shared logger field, to
 * DaqException.ThrowOnError. Scalar getters preset their out value to zero and let the native call
 * overwrite it by reference. String getters size a UTF-8 buffer in a query-then-fill loop before
 * decoding it, and string setters encode their argument to UTF-8 bytes first. The methods share no
 * state beyond the handle and logger fields.
 */
using NationalInstruments.DAQmx;
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Reads a double property: the native call writes straight into data through a reference,
        /// and only afterwards is the status examined.
        /// </summary>
        public void GetAnlgWinRefTrigBtm(out double data)
        {
            // C# forbids passing an unassigned out parameter by ref, so data gets 0.0 first; that
            // zero is what remains if the native call writes nothing.
            data = 0.0;
            // The status is checked only after the native call has had its chance to write data;
            // ThrowOnError receives the logger alongside the code.
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigBtm(handle, ref data), logger);
        }
        /// <summary>
        /// The double goes through unchanged; this method does no range check of its own, so the
        /// native status alone decides the outcome via ThrowOnError.
        /// </summary>
        public void SetAnlgWinRefTrigBtm(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigBtm(handle, data), logger);
        }
        /// <summary>
        /// Reset passes only the handle, so the value the property returns to is chosen on the
        /// native side, not here.
        /// </summary>
        public void ResetAnlgWinRefTrigBtm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigBtm(handle), logger);
        }
        /// <summary>
        /// Coupling2 is an enum; data is preset with the literal 0, the one integer constant C#
        /// converts to any enum type without a cast, so any enum type works the same way here.
        /// </summary>
        public void GetAnlgWinRefTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigCoupling(handle, ref data), logger);
        }
        public void SetAnlgWinRefTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigCoupling(handle, data), logger);
        }
        public void ResetAnlgWinRefTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigCoupling(handle), logger);
        }
        /// <summary>
        /// The enable flag travels as an int rather than a bool to match the native signature; no
        /// mapping happens here, so callers see whatever integer the native call writes.
        /// </summary>
        public void GetAnlgWinRefTrigDigFltrEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrEnable(handle, ref data), logger);
        }
        /// <summary>
        /// The int is forwarded as given; nothing here restricts it to zero and one.
        /// </summary>
        public void SetAnlgWinRefTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrEnable(handle, data), logger);
        }
        public void ResetAnlgWinRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrEnable(handle), logger);
        }
        public void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        public void SetAnlgWinRefTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        public void ResetAnlgWinRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Strings of unknown length are read in two native calls: first a zero-size query that
        /// returns the needed length, then a call with a buffer of that length that fills it.
        /// </summary>
        public void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
        {
            // buffer and rv live outside the loop so that the last buffer built and the last
            // status returned both survive the break, for decoding and checking below.
            Utf8.Builder buffer;
            int rv;
            // The loop starts with size 0, which makes the first native call a length query with
            // an empty Builder; the loop has no exit other than the break below.
            for (var size = 0;;) {
                // A fresh Builder is allocated on each pass, sized by the length learned on the
                // previous pass, and the earlier buffer is dropped.
                buffer = new Utf8.Builder(size);
                // The capacity is passed as uint, so the size the native side is told always
                // matches the Builder just created.
                rv = Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseSrc(handle, buffer.Bytes, (uint)size);
                // On either of these two status codes the length learned so far is discarded and
                // the whole probe restarts from a zero-size query; there is no retry limit, so the
                // loop keeps going for as long as the native call returns one of them.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // The loop exits when the status is zero or negative, or once a sized call has
                // been made, whatever that call returned. Example: the query returns 17, so size
                // becomes 17; the next pass builds a 17-byte buffer, and that call returns 0, so
                // the loop breaks.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                // A positive status from a zero-size query is taken as the buffer length for the
                // next pass.
                size = rv;
            }
            // The buffer is decoded before the status is checked, so data is assigned on every
            // path that reaches ThrowOnError, even one where the loop broke on a negative query
            // result.
            data = buffer.ToString();
            // rv is the status of the last call made: the fill call on the normal path, or the
            // query itself when the query returned zero or less.
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// The string is encoded to a UTF-8 byte array by Utf8.ConvertString before it crosses to
        /// native code; the argument itself is not checked here.
        /// </summary>
        public void SetAnlgWinRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseSrc(handle, encodedString), logger);
        }
        public void ResetAnlgWinRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseSrc(handle), logger);
        }
        /// <summary>
        /// Same pattern as the other double getters: preset to zero, filled by reference, then
        /// checked.
        /// </summary>
        public void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        public void SetAnlgWinRefTrigDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseRate(handle, data), logger);
        }
        public void ResetAnlgWinRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// The synchronization flag is read as a raw int, like the filter enable flags.
        /// </summary>
        public void GetAnlgWinRefTrigDigSyncEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigSyncEnable(handle, ref data), logger);
        }
        public void SetAnlgWinRefTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigSyncEnable(handle, data), logger);
        }
        public void ResetAnlgWinRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// Reads the auto-trigger enable flag as an int preset to zero.
        /// </summary>
        public void GetRefTrigAutoTrigEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTrigEnable(handle, ref data), logger);
        }
        public void SetRefTrigAutoTrigEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigAutoTrigEnable(handle, data), logger);
        }
        public void ResetRefTrigAutoTrigEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigAutoTrigEnable(handle), logger);
        }
        /// <summary>
        /// Reads an int flag that the native call writes by reference.
        /// </summary>
        public void GetRefTrigAutoTriggered(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTriggered(handle, ref data), logger);
        }
        /// <summary>
        /// The timestamp enable flag uses the same int convention as the other enable properties.
        /// </summary>
        public void GetRefTrigTimestampEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampEnable(handle, ref data), logger);
        }
        public void SetRefTrigTimestampEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampEnable(handle, data), logger);
        }
        public void ResetRefTrigTimestampEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampEnable(handle), logger);
        }
        /// <summary>
        /// Timescale2 is preset with 0, which converts implicitly to the enum, before the native
        /// call overwrites it.
        /// </summary>
        public void GetRefTrigTimestampTimescale(out Timescale2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampTimescale(handle, ref data), logger);
        }
        public void SetRefTrigTimestampTimescale(Timescale2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampTimescale(handle, data), logger);
        }
        public void ResetRefTrigTimestampTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampTimescale(handle), logger);
        }
        /// <summary>
        /// The timestamp comes back as a native CVITime struct and is turned into a System.DateTime
        /// by DaqTypeConversion.CVITimeToDateTime.
        /// </summary>
        public void GetRefTrigTimestampVal(out System.DateTime data)
        {
            // No preset is needed: the native call takes cviTime as an out argument, so the
            // compiler treats it as assigned after the call.
            CVITime cviTime;
            // The status is kept in err rather than checked at once, so the conversion runs first
            // and data is assigned before ThrowOnError sees the code.
            var err = Native.DAQmxGetRefTrigTimestampVal(handle, out cviTime);
            // The conversion runs on whatever the native call left in cviTime, whatever the status
            // was.
            data = DaqTypeConversion.CVITimeToDateTime(cviTime);
            DaqException.ThrowOnError(err, logger);
        }
        /// <summary>
        /// The delay is read as a double, preset to zero like the other scalar getters.
        /// </summary>
        public void GetRefTrigDelay(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigDelay(handle, ref data), logger);
        }
        public void SetRefTrigDelay(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigDelay(handle, data), logger);
        }
        public void ResetRefTrigDelay()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigDelay(handle), logger);
        }
        /// <summary>
        /// The retriggerable flag follows the int enable convention: preset to zero, written by
        /// reference.
        /// </summary>
        public void GetRefTrigRetriggerable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerable(handle, ref data), logger);
        }
        public void SetRefTrigRetriggerable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerable(handle, data), logger);
        }
        public void ResetRefTrigRetriggerable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerable(handle), logger);
        }
        /// <summary>
        /// The window value is read as a double through the same preset-then-fill steps.
        /// </summary>
        public void GetRefTrigTrigWin(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigTrigWin(handle, ref data), logger);
        }
        public void SetRefTrigTrigWin(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigTrigWin(handle, data), logger);
        }
        public void ResetRefTrigTrigWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigTrigWin(handle), logger);
        }
        /// <summary>
        /// Same double getter steps as the trigger window above.
        /// </summary>
        public void GetRefTrigRetriggerWin(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerWin(handle, ref data), logger);
        }
        public void SetRefTrigRetriggerWin(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerWin(handle, data), logger);
        }
        public void ResetRefTrigRetriggerWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerWin(handle), logger);
        }
        /// <summary>
        /// The count is a uint preset to 0, so a negative value cannot be represented on this path.
        /// </summary>
        public void GetRefTrigMaxNumTrigsToDetect(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigMaxNumTrigsToDetect(handle, ref data), logger);
        }
        /// <summary>
        /// The uint is forwarded as given; zero is passed through like any other value.
        /// </summary>
        public void SetRefTrigMaxNumTrigsToDetect(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigMaxNumTrigsToDetect(handle, data), logger);
        }
        public void ResetRefTrigMaxNumTrigsToDetect()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigMaxNumTrigsToDetect(handle), logger);
        }
        /// <summary>
        /// TriggerType5 selects the trigger kind; like the other enum getters it is preset to 0
        /// before the native call writes it.
        /// </summary>
        public void GetAdvTrigType(out TriggerType5 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAdvTrigType(handle, ref data), logger);
        }
        public void SetAdvTrigType(TriggerType5 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAdvTrigType(handle, data), logger);
        }
        public void ResetAdvTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAdvTrigType(handle), logger);
        }
        /// <summary>
        /// Reads the source string with the same query-then-fill loop: the first pass asks for the
        /// length, the second fills a buffer of that length.
        /// </summary>
        public void GetDigEdgeAdvTrigSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                // On the first pass size is 0, so this Builder carries no room for text and the
                // call only reports a length.
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetDigEdgeAdvTrigSrc(handle, buffer.Bytes, (uint)size);
                // Example of a restart: the query returns 20 and size becomes 20, but the fill
                // call returns one of these two codes, so size goes back to 0 and the next pass
                // queries again.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // Example of an early exit: a negative status from the very first query breaks at
                // once, leaving the zero-size buffer to be decoded and the negative code for
                // ThrowOnError.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // Decoding happens even when rv reports a failure, so data always holds what the final
            // buffer decodes to.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// The source string is encoded to UTF-8 bytes before the native call.
        /// </summary>
        public void SetDigEdgeAdvTrigSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigSrc(handle, encodedString), logger);
        }
        public void ResetDigEdgeAdvTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigSrc(handle), logger);
        }
        /// <summary>
        /// Edge1 is preset with the implicitly convertible literal 0 and filled by reference.
        /// </summary>
        public void GetDigEdgeAdvTrigEdge(out Edge1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigEdge(handle, ref data), logger);
        }
        public void SetDigEdgeAdvTrigEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigEdge(handle, data), logger);
        }
        public void ResetDigEdgeAdvTrigEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigEdge(handle), logger);
        }
        /// <summary>
        /// Reads the digital filter enable flag as a raw int.
        /// </summary>
        public void GetDigEdgeAdvTrigDigFltrEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigDigFltrEnable(handle, ref data), logger);
        }
        public void SetDigEdgeAdvTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigDigFltrEnable(handle, data), logger);
        }
        public void ResetDigEdgeAdvTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// TriggerType9 is preset to 0 and overwritten by the native call.
        /// </summary>
        public void GetHshkTrigType(out TriggerType9 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetHshkTrigType(handle, ref data), logger);
        }
        public void SetHshkTrigType(TriggerType9 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkTrigType(handle, data), logger);
        }
        public void ResetHshkTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkTrigType(handle), logger);
        }
        /// <summary>
        /// Same two-pass sizing loop, here for the handshake trigger source string.
        /// </summary>
        public void GetInterlockedHshkTrigSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                // Each pass replaces buffer, so only the Builder from the final pass is decoded.
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetInterlockedHshkTrigSrc(handle, buffer.Bytes, (uint)size);
                // Any of the restart codes sends the loop back to a length query, even after a
                // sized fill has already been tried.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // A sized pass always ends the loop unless the restart branch above has already
                // fired, so at most one fill follows each query.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // data is set from the final buffer before the status is examined.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// The UTF-8 byte array, not the managed string, is what the native setter receives.
        /// </summary>
        public void SetInterlockedHshkTrigSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigSrc(handle, encodedString), logger);
        }
        public void ResetInterlockedHshkTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigSrc(handle), logger);
        }
        /// <summary>
        /// Level1 is preset with 0 and written by the native call.
        /// </summary>
        public void GetInterlockedHshkTrigAssertedLvl(out Level1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetInterlockedHshkTrigAssertedLvl(handle, ref data), logger);
        }
        public void SetInterlockedHshkTrigAssertedLvl(Level1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigAssertedLvl(handle, data), logger);
        }
        public void ResetInterlockedHshkTrigAssertedLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigAssertedLvl(handle), logger);
        }
        /// <summary>
        /// TriggerType6 is preset to 0 before the native call fills it.
        /// </summary>
        public void GetPauseTrigType(out TriggerType6 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetPauseTrigType(handle, ref data), logger);
        }
        public void SetPauseTrigType(TriggerType6 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetPauseTrigType(handle, data), logger);
        }
        public void ResetPauseTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetPauseTrigType(handle), logger);
        }
        /// <summary>
        /// Reads the terminal name string with the same query-then-fill loop as the other string
        /// getters.
        /// </summary>
        public void GetPauseTrigTerm(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetPauseTrigTerm(handle, buffer.Bytes, (uint)size);
                // A restart code on either pass resets size to 0, so the next iteration starts
                // with a fresh length query.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // Example: a query returning 0 leaves size at 0 but still exits here, because rv
                // is not positive; the zero-size buffer is then decoded.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // Decoding precedes the status check, as in every string getter here.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// Reads the analog level pause source with the same two-pass loop.
        /// </summary>
        public void GetAnlgLvlPauseTrigSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetAnlgLvlPauseTrigSrc(handle, buffer.Bytes, (uint)size);
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // A positive rv keeps the loop going only after a zero-size query; after a sized
                // call the loop ends whatever rv is.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// The string is converted to UTF-8 bytes, then passed to the native setter with the
        /// handle.
        /// </summary>
        public void SetAnlgLvlPauseTrigSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigSrc(handle, encodedString), logger);
        }
        public void ResetAnlgLvlPauseTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigSrc(handle), logger);
        }
        /// <summary>
        /// ActiveLevel is preset with 0 and filled by reference.
        /// </summary>
        public void GetAnlgLvlPauseTrigWhen(out ActiveLevel data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigWhen(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigWhen(ActiveLevel data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigWhen(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigWhen(handle), logger);
        }
        /// <summary>
        /// The level is a double, preset to zero and overwritten by the native call.
        /// </summary>
        public void GetAnlgLvlPauseTrigLvl(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigLvl(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigLvl(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigLvl(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigLvl(handle), logger);
        }
        /// <summary>
        /// The hysteresis is read as a double through the same preset-then-fill steps.
        /// </summary>
        public void GetAnlgLvlPauseTrigHyst(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigHyst(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigHyst(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigHyst(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigHyst()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigHyst(handle), logger);
        }
        /// <summary>
        /// Coupling2 is shared with the window reference trigger getters above; it is preset to 0
        /// the same way.
        /// </summary>
        public void GetAnlgLvlPauseTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigCoupling(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigCoupling(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigCoupling(handle), logger);
        }
        /// <summary>
        /// Reads an int enable flag, preset to zero.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigFltrEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrEnable(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// The minimum pulse width is read as a double.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads the filter timebase source string with the query-then-fill loop.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                // The uint cast of size is always non-negative here, because size only ever takes
                // 0 or a positive rv.
                rv = Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, (uint)size);
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // The loop stops on a non-positive status or after any sized call, as in the other
                // string getters.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // The final buffer is decoded before the status is examined.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// Encodes the timebase source to UTF-8 bytes before the native setter.
        /// </summary>
        public void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle, encodedString), logger);
        }
        public void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        /// <summary>
        /// The timebase rate is read as a double, preset to zero.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// The synchronization flag is read as a raw int.
        /// </summary>
        public void GetAnlgLvlPauseTrigDigSyncEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        public void SetAnlgLvlPauseTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigSyncEnable(handle, data), logger);
        }
        public void ResetAnlgLvlPauseTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// Reads the analog window pause source with the same two-pass sizing loop.
        /// </summary>
        public void GetAnlgWinPauseTrigSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetAnlgWinPauseTrigSrc(handle, buffer.Bytes, (uint)size);
                // A restart code drops the length learned so far and starts over with a zero-size
                // query.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // After at most one sized call, and with no restart code, the loop ends here.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // data gets the decoded text before any status check.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// UTF-8 encoding happens here rather than in native code.
        /// </summary>
        public void SetAnlgWinPauseTrigSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigSrc(handle, encodedString), logger);
        }
        public void ResetAnlgWinPauseTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigSrc(handle), logger);
        }
        /// <summary>
        /// WindowTriggerCondition2 is preset with 0, which converts implicitly to the enum.
        /// </summary>
        public void GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigWhen(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigWhen(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigWhen(handle), logger);
        }
        /// <summary>
        /// The top bound is a double filled by reference.
        /// </summary>
        public void GetAnlgWinPauseTrigTop(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigTop(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigTop(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigTop(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigTop()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigTop(handle), logger);
        }
        /// <summary>
        /// The bottom bound uses the same double getter steps.
        /// </summary>
        public void GetAnlgWinPauseTrigBtm(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigBtm(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigBtm(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigBtm(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigBtm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigBtm(handle), logger);
        }
        /// <summary>
        /// Coupling2 is preset to 0 and overwritten by the native call.
        /// </summary>
        public void GetAnlgWinPauseTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigCoupling(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigCoupling(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigCoupling(handle), logger);
        }
        /// <summary>
        /// The enable flag is an int preset to zero.
        /// </summary>
        public void GetAnlgWinPauseTrigDigFltrEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrEnable(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// The pulse width is read as a double.
        /// </summary>
        public void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads the window pause filter timebase source with the query-then-fill loop.
        /// </summary>
        public void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, (uint)size);
                // Either restart code resets the size to 0 and repeats the length query.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // The loop ends on a non-positive status or once a sized call has been made.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // Decoding before the status check leaves data assigned on every path.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// The string is encoded to UTF-8 bytes before it reaches native code.
        /// </summary>
        public void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseSrc(handle, encodedString), logger);
        }
        public void ResetAnlgWinPauseTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        /// <summary>
        /// The timebase rate is a double preset to zero.
        /// </summary>
        public void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// The synchronization flag is read as an int.
        /// </summary>
        public void GetAnlgWinPauseTrigDigSyncEnable(out int data)
        {
            data = (int)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        public void SetAnlgWinPauseTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigSyncEnable(handle, data), logger);
        }
        public void ResetAnlgWinPauseTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// Reads the digital level pause source with the two-pass loop used by every string getter
        /// here.
        /// </summary>
        public void GetDigLvlPauseTrigSrc(out string data)
        {
            Utf8.Builder buffer;
            int rv;
            for (var size = 0;;) {
                buffer = new Utf8.Builder(size);
                rv = Native.DAQmxGetDigLvlPauseTrigSrc(handle, buffer.Bytes, (uint)size);
                // A restart code drops the current size, so the next pass starts again with a
                // length query.
                if (rv == -200234 || rv == 200026) {
                    size = 0;
                    continue;
                }
                // Example: a query returns 9, the fill with a 9-byte buffer returns 0, and the
                // loop exits here on the non-positive status.
                if ((rv <= 0) || (size != 0)) {
                    break;
                }
                size = rv;
            }
            // The final buffer is decoded before ThrowOnError examines rv.
            data = buffer.ToString();
            DaqException.ThrowOnError(rv, logger);
        }
        /// <summary>
        /// UTF-8 bytes from Utf8.ConvertString are what the native setter receives.
        /// </summary>
        public void SetDigLvlPauseTrigSrc(string data)
        {
            byte[] encodedString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigSrc(handle, encodedString), logger);
        }
        public void ResetDigLvlPauseTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigSrc(handle), logger);
        }
        /// <summary>
        /// Level1 is preset with 0, as in the handshake asserted-level getter.
        /// </summary>
        public void GetDigLvlPauseTrigWhen(out Level1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigWhen(handle, ref data), logger);
        }
        public void SetDigLvlPauseTrigWhen(Level1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigWhen(handle, data), logger);
        }
        /// <summary>
        /// Reset passes only the handle, like every reset method here.
        /// </summary>
        public void ResetDigLvlPauseTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigWhen(handle), logger);
        }
    }
}
