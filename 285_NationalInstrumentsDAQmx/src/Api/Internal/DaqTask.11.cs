/*
 * Exposes one task's native DAQmx settings as Get, Set and Reset methods: the exported trigger and
 * event signals, the read settings, and the logging settings. Each method passes the task's handle
 * to the matching Native function and hands the returned status code, with the logger, to
 * DaqException.ThrowOnError. Numeric and enum getters give the out value a default first and let
 * the native call fill it by reference. String getters use a sizing loop: they ask for the length
 * with an empty buffer, allocate a Utf8.Builder of that length, and call again. String setters
 * first turn the managed string into bytes with Utf8.ConvertString.
 */
using System;
using NationalInstruments.DAQmx.Experimental.Internal;
using NationalInstruments.DAQmx.Generated;

namespace NationalInstruments.DAQmx.Api.Internal {
    internal sealed partial class DaqTask : IDisposable, IDaqTask {

        #region Trigger

        /// <summary>
        /// Sizing loop. The first pass allocates an empty builder and passes size 0. A positive
        /// code on that pass becomes the new size, and the loop calls again with a buffer of that
        /// many bytes. For example, if the first call returns 12, size becomes 12 and a 12-byte
        /// builder is passed; if that call returns 0, the loop breaks. A zero or negative code on
        /// any pass breaks at once. The two listed codes are tested first and reset size to 0, so
        /// the loop queries the length again. The string is converted before ThrowOnError sees the
        /// final code.
        /// </summary>
        public void GetExportedRefTrigOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedRefTrigOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// Utf8.ConvertString turns the managed string into the byte form the native setter takes.
        /// Any rejection comes back as a status code, not from a check here.
        /// </summary>
        public void SetExportedRefTrigOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedRefTrigOutputTerm (handle, bytes), logger); }

        /// <summary>
        /// Takes no value; the native reset acts on the task handle alone, and its status goes
        /// through the same ThrowOnError path as the getters and setters.
        /// </summary>
        public void ResetExportedRefTrigOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedRefTrigOutputTerm (handle), logger); }

        /// <summary>
        /// data must be definitely assigned before it can be passed by ref, so it starts as
        /// default(Polarity2). The native call overwrites it when it succeeds.
        /// </summary>
        public void GetExportedRefTrigPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedRefTrigPulsePolarity (handle, ref data), logger); }

        /// <summary>
        /// The enum value is passed straight through with no managed-side check, so any
        /// out-of-range value is judged only by the native call's status code.
        /// </summary>
        public void SetExportedRefTrigPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedRefTrigPulsePolarity (handle, data), logger); }

        public void ResetExportedRefTrigPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedRefTrigPulsePolarity (handle), logger); }

        /// <summary>
        /// Same two-pass loop as the reference-trigger terminal getter. The builder is replaced on
        /// every pass, so only the buffer from the last native call is turned into data.
        /// </summary>
        public void GetExportedStartTrigOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedStartTrigOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// A string set here is what GetExportedStartTrigOutputTerm later reads back through its
        /// sizing loop, provided the native side keeps it.
        /// </summary>
        public void SetExportedStartTrigOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedStartTrigOutputTerm (handle, bytes), logger); }

        public void ResetExportedStartTrigOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedStartTrigOutputTerm (handle), logger); }

        /// <summary>
        /// Starts from default(Polarity2) because the ref argument needs an initial value, even
        /// though the native side is expected to write it.
        /// </summary>
        public void GetExportedStartTrigPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedStartTrigPulsePolarity (handle, ref data), logger); }

        public void SetExportedStartTrigPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedStartTrigPulsePolarity (handle, data), logger); }

        public void ResetExportedStartTrigPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedStartTrigPulsePolarity (handle), logger); }

        #endregion

        #region Events

        /// <summary>
        /// size only ever holds 0 or a positive code, so the unchecked cast to UInt32 never changes
        /// its value. unchecked only stops the conversion from throwing if the project builds with
        /// overflow checking on.
        /// </summary>
        public void GetExportedAdvCmpltEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedAdvCmpltEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedAdvCmpltEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedAdvCmpltEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventOutputTerm (handle), logger); }

        /// <summary>
        /// data starts at 0 so the ref argument is definitely assigned; the native call writes the
        /// stored delay into it.
        /// </summary>
        public void GetExportedAdvCmpltEventDelay (out Double data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventDelay (handle, ref data), logger); }

        /// <summary>
        /// The Double goes to the native setter as-is. Negative, NaN or out-of-range delays are
        /// reported only through the returned code.
        /// </summary>
        public void SetExportedAdvCmpltEventDelay (Double data) { DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventDelay (handle, data), logger); }

        public void ResetExportedAdvCmpltEventDelay () { DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventDelay (handle), logger); }

        /// <summary>
        /// Same default-then-ref pattern as the other Polarity2 getters, here for the
        /// advance-complete event pulse.
        /// </summary>
        public void GetExportedAdvCmpltEventPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventPulsePolarity (handle, ref data), logger); }

        public void SetExportedAdvCmpltEventPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventPulsePolarity (handle, data), logger); }

        public void ResetExportedAdvCmpltEventPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventPulsePolarity (handle), logger); }

        /// <summary>
        /// Like the delay getter, this reads a Double through a ref argument that starts at 0.
        /// </summary>
        public void GetExportedAdvCmpltEventPulseWidth (out Double data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventPulseWidth (handle, ref data), logger); }

        /// <summary>
        /// The pulse width is passed unchanged; the managed side neither validates nor converts
        /// units.
        /// </summary>
        public void SetExportedAdvCmpltEventPulseWidth (Double data) { DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventPulseWidth (handle, data), logger); }

        public void ResetExportedAdvCmpltEventPulseWidth () { DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventPulseWidth (handle), logger); }

        /// <summary>
        /// If the second pass returns a positive code, the loop breaks because size is no longer 0,
        /// and that positive code reaches ThrowOnError. Whether a positive code raises an exception
        /// is decided there, not here.
        /// </summary>
        public void GetExportedAIHoldCmpltEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedAIHoldCmpltEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// Converted to bytes before the native call; the conversion result is not kept after the
        /// call returns.
        /// </summary>
        public void SetExportedAIHoldCmpltEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedAIHoldCmpltEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedAIHoldCmpltEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedAIHoldCmpltEventOutputTerm (handle), logger); }

        /// <summary>
        /// Reads through a ref argument that starts at default(Polarity2), so the caller gets a
        /// value even when ThrowOnError does not throw.
        /// </summary>
        public void GetExportedAIHoldCmpltEventPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedAIHoldCmpltEventPulsePolarity (handle, ref data), logger); }

        public void SetExportedAIHoldCmpltEventPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedAIHoldCmpltEventPulsePolarity (handle, data), logger); }

        public void ResetExportedAIHoldCmpltEventPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedAIHoldCmpltEventPulsePolarity (handle), logger); }

        /// <summary>
        /// The check for the two listed codes comes before the positive-code branch. So if the
        /// sizing call returns 200026, that number is never used as a buffer size; the loop simply
        /// queries again with size 0.
        /// </summary>
        public void GetExportedChangeDetectEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedChangeDetectEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// Setter for the change-detection terminal, using the same UTF-8 conversion as the other
        /// terminal setters.
        /// </summary>
        public void SetExportedChangeDetectEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedChangeDetectEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedChangeDetectEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedChangeDetectEventOutputTerm (handle), logger); }

        /// <summary>
        /// Follows the same Polarity2 get pattern as the other event pulse getters.
        /// </summary>
        public void GetExportedChangeDetectEventPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedChangeDetectEventPulsePolarity (handle, ref data), logger); }

        public void SetExportedChangeDetectEventPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedChangeDetectEventPulsePolarity (handle, data), logger); }

        public void ResetExportedChangeDetectEventPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedChangeDetectEventPulsePolarity (handle), logger); }

        /// <summary>
        /// Example of a retry: the first call returns 20, so size becomes 20. If the second call
        /// then returns -200234, size drops back to 0, a new empty builder is created, and the
        /// length is queried again before a buffer is allocated.
        /// </summary>
        public void GetExportedCtrOutEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedCtrOutEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedCtrOutEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedCtrOutEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventOutputTerm (handle), logger); }

        /// <summary>
        /// Uses ExportActions2, passed by ref, so the enum's underlying size must match what the
        /// native getter writes.
        /// </summary>
        public void GetExportedCtrOutEventOutputBehavior (out ExportActions2 data) { data = default(ExportActions2); DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventOutputBehavior (handle, ref data), logger); }

        /// <summary>
        /// Takes the same ExportActions2 type that the getter returns, so a value read can be
        /// written back unchanged.
        /// </summary>
        public void SetExportedCtrOutEventOutputBehavior (ExportActions2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventOutputBehavior (handle, data), logger); }

        public void ResetExportedCtrOutEventOutputBehavior () { DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventOutputBehavior (handle), logger); }

        public void GetExportedCtrOutEventPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventPulsePolarity (handle, ref data), logger); }

        public void SetExportedCtrOutEventPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventPulsePolarity (handle, data), logger); }

        public void ResetExportedCtrOutEventPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventPulsePolarity (handle), logger); }

        /// <summary>
        /// The idle state is typed as Level1 rather than Polarity2; the getter and setter of this
        /// pair both use Level1.
        /// </summary>
        public void GetExportedCtrOutEventToggleIdleState (out Level1 data) { data = default(Level1); DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventToggleIdleState (handle, ref data), logger); }

        /// <summary>
        /// Passes the Level1 value directly to the native setter.
        /// </summary>
        public void SetExportedCtrOutEventToggleIdleState (Level1 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventToggleIdleState (handle, data), logger); }

        public void ResetExportedCtrOutEventToggleIdleState () { DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventToggleIdleState (handle), logger); }

        /// <summary>
        /// Handshake-event terminal getter. The builder variable starts as null but is always
        /// assigned at the top of the loop before use, so ToString never runs on a null builder.
        /// </summary>
        public void GetExportedHshkEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedHshkEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedHshkEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedHshkEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventOutputTerm (handle), logger); }

        /// <summary>
        /// The handshake event uses ExportActions5, a different enum from the counter-output
        /// event's ExportActions2. Values of the two types are not interchangeable.
        /// </summary>
        public void GetExportedHshkEventOutputBehavior (out ExportActions5 data) { data = default(ExportActions5); DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventOutputBehavior (handle, ref data), logger); }

        public void SetExportedHshkEventOutputBehavior (ExportActions5 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventOutputBehavior (handle, data), logger); }

        public void ResetExportedHshkEventOutputBehavior () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventOutputBehavior (handle), logger); }

        /// <summary>
        /// A Double read by ref from an initial 0, like the advance-complete delay.
        /// </summary>
        public void GetExportedHshkEventDelay (out Double data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventDelay (handle, ref data), logger); }

        public void SetExportedHshkEventDelay (Double data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventDelay (handle, data), logger); }

        public void ResetExportedHshkEventDelay () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventDelay (handle), logger); }

        /// <summary>
        /// Reads a Level1 through ref, initialised to default(Level1) for definite assignment.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertedLvl (out Level1 data) { data = default(Level1); DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedAssertedLvl (handle, ref data), logger); }

        public void SetExportedHshkEventInterlockedAssertedLvl (Level1 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedAssertedLvl (handle, data), logger); }

        public void ResetExportedHshkEventInterlockedAssertedLvl () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedAssertedLvl (handle), logger); }

        /// <summary>
        /// This value is carried as a raw Int32 with no mapping to bool, so the caller sees exactly
        /// the integer the native side stores.
        /// </summary>
        public void GetExportedHshkEventInterlockedAssertOnStart (out Int32 data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedAssertOnStart (handle, ref data), logger); }

        /// <summary>
        /// Any Int32 is passed unchanged; whether a value other than 0 or 1 is accepted is left to
        /// the native call.
        /// </summary>
        public void SetExportedHshkEventInterlockedAssertOnStart (Int32 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedAssertOnStart (handle, data), logger); }

        public void ResetExportedHshkEventInterlockedAssertOnStart () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedAssertOnStart (handle), logger); }

        /// <summary>
        /// Same Double-by-ref pattern, here for the interlocked deassert delay.
        /// </summary>
        public void GetExportedHshkEventInterlockedDeassertDelay (out Double data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedDeassertDelay (handle, ref data), logger); }

        /// <summary>
        /// The delay is forwarded without validation; errors come only from the returned code.
        /// </summary>
        public void SetExportedHshkEventInterlockedDeassertDelay (Double data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedDeassertDelay (handle, data), logger); }

        public void ResetExportedHshkEventInterlockedDeassertDelay () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedDeassertDelay (handle), logger); }

        /// <summary>
        /// Polarity2 read for the handshake event pulse, starting from the default value.
        /// </summary>
        public void GetExportedHshkEventPulsePolarity (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventPulsePolarity (handle, ref data), logger); }

        public void SetExportedHshkEventPulsePolarity (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventPulsePolarity (handle, data), logger); }

        public void ResetExportedHshkEventPulsePolarity () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventPulsePolarity (handle), logger); }

        /// <summary>
        /// Reads the handshake pulse width into a Double that starts at 0.
        /// </summary>
        public void GetExportedHshkEventPulseWidth (out Double data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventPulseWidth (handle, ref data), logger); }

        public void SetExportedHshkEventPulseWidth (Double data) { DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventPulseWidth (handle, data), logger); }

        public void ResetExportedHshkEventPulseWidth () { DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventPulseWidth (handle), logger); }

        /// <summary>
        /// Same sizing loop for the ready-for-transfer event terminal. data is assigned before the
        /// error check, so the conversion runs even on a failing final code.
        /// </summary>
        public void GetExportedRdyForXferEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedRdyForXferEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedRdyForXferEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedRdyForXferEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventOutputTerm (handle), logger); }

        /// <summary>
        /// This active-level getter uses Polarity2 rather than Level1, and so does its setter.
        /// </summary>
        public void GetExportedRdyForXferEventLvlActiveLvl (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventLvlActiveLvl (handle, ref data), logger); }

        public void SetExportedRdyForXferEventLvlActiveLvl (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventLvlActiveLvl (handle, data), logger); }

        public void ResetExportedRdyForXferEventLvlActiveLvl () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventLvlActiveLvl (handle), logger); }

        /// <summary>
        /// DeassertCondition is read by ref from its default value. The numeric threshold below is
        /// a separate setting with its own get, set and reset.
        /// </summary>
        public void GetExportedRdyForXferEventDeassertCond (out DeassertCondition data) { data = default(DeassertCondition); DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCond (handle, ref data), logger); }

        public void SetExportedRdyForXferEventDeassertCond (DeassertCondition data) { DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCond (handle, data), logger); }

        public void ResetExportedRdyForXferEventDeassertCond () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCond (handle), logger); }

        /// <summary>
        /// The threshold is an unsigned 32-bit value, initialised to 0 so the ref argument is
        /// definitely assigned.
        /// </summary>
        public void GetExportedRdyForXferEventDeassertCondCustomThreshold (out UInt32 data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCondCustomThreshold (handle, ref data), logger); }

        /// <summary>
        /// Being UInt32, a negative threshold cannot be passed, and the value reaches the native
        /// setter unchanged.
        /// </summary>
        public void SetExportedRdyForXferEventDeassertCondCustomThreshold (UInt32 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCondCustomThreshold (handle, data), logger); }

        public void ResetExportedRdyForXferEventDeassertCondCustomThreshold () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCondCustomThreshold (handle), logger); }

        /// <summary>
        /// Data-active event terminal getter; follows the same retry rules on the two listed codes
        /// as every other string getter here.
        /// </summary>
        public void GetExportedDataActiveEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedDataActiveEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedDataActiveEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedDataActiveEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventOutputTerm (handle), logger); }

        /// <summary>
        /// Polarity2 active level, read through a ref argument that starts at its default.
        /// </summary>
        public void GetExportedDataActiveEventLvlActiveLvl (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedDataActiveEventLvlActiveLvl (handle, ref data), logger); }

        public void SetExportedDataActiveEventLvlActiveLvl (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventLvlActiveLvl (handle, data), logger); }

        public void ResetExportedDataActiveEventLvlActiveLvl () { DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventLvlActiveLvl (handle), logger); }

        /// <summary>
        /// Sizing-loop getter for the ready-for-start event terminal; a non-positive first result
        /// ends the loop with an empty builder.
        /// </summary>
        public void GetExportedRdyForStartEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedRdyForStartEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedRdyForStartEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedRdyForStartEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventOutputTerm (handle), logger); }

        /// <summary>
        /// Reads the ready-for-start active level through the same default-then-ref pattern.
        /// </summary>
        public void GetExportedRdyForStartEventLvlActiveLvl (out Polarity2 data) { data = default(Polarity2); DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForStartEventLvlActiveLvl (handle, ref data), logger); }

        public void SetExportedRdyForStartEventLvlActiveLvl (Polarity2 data) { DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventLvlActiveLvl (handle, data), logger); }

        public void ResetExportedRdyForStartEventLvlActiveLvl () { DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventLvlActiveLvl (handle), logger); }

        /// <summary>
        /// Sync-pulse terminal getter. No other settings for this event appear in this region, only
        /// the terminal's get, set and reset.
        /// </summary>
        public void GetExportedSyncPulseEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedSyncPulseEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedSyncPulseEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedSyncPulseEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedSyncPulseEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedSyncPulseEventOutputTerm (handle), logger); }

        /// <summary>
        /// Watchdog-expired terminal getter. It also has only a terminal get, set and reset here,
        /// and uses the same two-pass string loop.
        /// </summary>
        public void GetExportedWatchdogExpiredEventOutputTerm (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetExportedWatchdogExpiredEventOutputTerm (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetExportedWatchdogExpiredEventOutputTerm (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetExportedWatchdogExpiredEventOutputTerm (handle, bytes), logger); }

        public void ResetExportedWatchdogExpiredEventOutputTerm () { DaqException.ThrowOnError(Native.DAQmxResetExportedWatchdogExpiredEventOutputTerm (handle), logger); }

        #endregion

        #region Read

        /// <summary>
        /// Reads the ReadRelativeTo enum by ref. Together with the read offset below, it is read
        /// and set through separate native calls.
        /// </summary>
        public void GetReadRelativeTo (out ReadRelativeTo data) { data = default(ReadRelativeTo); DaqException.ThrowOnError(Native.DAQmxGetReadRelativeTo (handle, ref data), logger); }

        public void SetReadRelativeTo (ReadRelativeTo data) { DaqException.ThrowOnError(Native.DAQmxSetReadRelativeTo (handle, data), logger); }

        public void ResetReadRelativeTo () { DaqException.ThrowOnError(Native.DAQmxResetReadRelativeTo (handle), logger); }

        /// <summary>
        /// The offset is a signed Int32 starting at 0, so negative values the native side stores
        /// come back unchanged.
        /// </summary>
        public void GetReadOffset (out Int32 data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetReadOffset (handle, ref data), logger); }

        /// <summary>
        /// Any Int32, including negative values, is passed without managed-side range checks.
        /// </summary>
        public void SetReadOffset (Int32 data) { DaqException.ThrowOnError(Native.DAQmxSetReadOffset (handle, data), logger); }

        public void ResetReadOffset () { DaqException.ThrowOnError(Native.DAQmxResetReadOffset (handle), logger); }

        /// <summary>
        /// The channel list is returned as a string through the sizing loop, so its length is
        /// whatever the first native call reports.
        /// </summary>
        public void GetReadChannelsToRead (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetReadChannelsToRead (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// The channel list string is converted to UTF-8 bytes and passed as a single argument; no
        /// parsing happens on the managed side.
        /// </summary>
        public void SetReadChannelsToRead (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetReadChannelsToRead (handle, bytes), logger); }

        public void ResetReadChannelsToRead () { DaqException.ThrowOnError(Native.DAQmxResetReadChannelsToRead (handle), logger); }

        /// <summary>
        /// Carried as a raw Int32, like the other integer flags in this file.
        /// </summary>
        public void GetReadReadAllAvailSamp (out Int32 data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetReadReadAllAvailSamp (handle, ref data), logger); }

        public void SetReadReadAllAvailSamp (Int32 data) { DaqException.ThrowOnError(Native.DAQmxSetReadReadAllAvailSamp (handle, data), logger); }

        public void ResetReadReadAllAvailSamp () { DaqException.ThrowOnError(Native.DAQmxResetReadReadAllAvailSamp (handle), logger); }

        /// <summary>
        /// Same raw Int32 handling as ReadAllAvailSamp; there is no bool conversion on either the
        /// get or the set path.
        /// </summary>
        public void GetReadAutoStart (out Int32 data) { data = 0; DaqException.ThrowOnError(Native.DAQmxGetReadAutoStart (handle, ref data), logger); }

        public void SetReadAutoStart (Int32 data) { DaqException.ThrowOnError(Native.DAQmxSetReadAutoStart (handle, data), logger); }

        public void ResetReadAutoStart () { DaqException.ThrowOnError(Native.DAQmxResetReadAutoStart (handle), logger); }

        /// <summary>
        /// OverwriteMode1 is read by ref from its default value.
        /// </summary>
        public void GetReadOverWrite (out OverwriteMode1 data) { data = default(OverwriteMode1); DaqException.ThrowOnError(Native.DAQmxGetReadOverWrite (handle, ref data), logger); }

        public void SetReadOverWrite (OverwriteMode1 data) { DaqException.ThrowOnError(Native.DAQmxSetReadOverWrite (handle, data), logger); }

        public void ResetReadOverWrite () { DaqException.ThrowOnError(Native.DAQmxResetReadOverWrite (handle), logger); }

        #endregion

        #region Logging

        /// <summary>
        /// Logging path getter. The buffer is sized from the first call's positive code, so the
        /// path is not cut to any fixed managed limit.
        /// </summary>
        public void GetLoggingFilePath (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetLoggingFilePath (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        /// <summary>
        /// The path string becomes UTF-8 bytes before the native call, so non-ASCII characters are
        /// passed as multibyte sequences.
        /// </summary>
        public void SetLoggingFilePath (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePath (handle, bytes), logger); }

        public void ResetLoggingFilePath () { DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePath (handle), logger); }

        /// <summary>
        /// Reads the LoggingMode enum through a ref argument set to its default.
        /// </summary>
        public void GetLoggingMode (out LoggingMode data) { data = default(LoggingMode); DaqException.ThrowOnError(Native.DAQmxGetLoggingMode (handle, ref data), logger); }

        public void SetLoggingMode (LoggingMode data) { DaqException.ThrowOnError(Native.DAQmxSetLoggingMode (handle, data), logger); }

        public void ResetLoggingMode () { DaqException.ThrowOnError(Native.DAQmxResetLoggingMode (handle), logger); }

        /// <summary>
        /// TDMS group name getter, using the same sizing loop and retry on the two listed codes as
        /// every other string getter here.
        /// </summary>
        public void GetLoggingTDMSGroupName (out String data) { Int32 size = 0; Utf8.Builder builder = null; Int32 code; do { builder = new Utf8.Builder(size); code = Native.DAQmxGetLoggingTDMSGroupName (handle, builder.Bytes, unchecked((UInt32)size)); if (code == -200234 || code == 200026) { size = 0; } else if (code <= 0) { break; } else if (size != 0) { break; } else { size = (int)code; } } while (true); data = builder.ToString(); DaqException.ThrowOnError(code, logger); }

        public void SetLoggingTDMSGroupName (String data) { var bytes = Utf8.ConvertString(data); DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSGroupName (handle, bytes), logger); }

        public void ResetLoggingTDMSGroupName () { DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSGroupName (handle), logger); }

        /// <summary>
        /// Reads the LoggingOperation enum by ref from its default value, with the status passed to
        /// ThrowOnError like every other accessor.
        /// </summary>
        public void GetLoggingTDMSOperation (out LoggingOperation data) { data = default(LoggingOperation); DaqException.ThrowOnError(Native.DAQmxGetLoggingTDMSOperation (handle, ref data), logger); }

        #endregion

    }
}
