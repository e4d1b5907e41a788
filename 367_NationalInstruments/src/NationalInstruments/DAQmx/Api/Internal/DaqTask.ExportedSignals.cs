/*
 * Wraps the native DAQmx properties that control exported signals for one task. Each public method
 * passes this.handle to the matching Native entry point and hands the returned status code,
 * together with this.logger, to DaqException.ThrowOnError. Most properties come as Get, Set and
 * Reset methods. Value getters preset their out argument so it can travel by ref, setters pass the
 * value straight through, and string setters convert text with Utf8.ConvertString first. String
 * getters run a loop: a call with a zero-size buffer yields the needed size, a second call fills a
 * buffer of that size, and two specific status codes restart the sizing.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
  internal partial class DaqTask : IDaqTask, IDisposable
  {
    /// <summary>
    /// Reset methods take only the handle. The native status goes to ThrowOnError with the logger,
    /// so no status ever reaches the caller as a return value.
    /// </summary>
    public virtual void ResetExported20MHzTimebaseOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExported20MHzTimebaseOutputTerm(this.handle), this.logger);

    public virtual void GetExportedSampClkOutputBehavior(out ExportActions3 data)
    {
      // Preset to the enum's default only because the native call takes the argument by ref, and
      // C# requires a ref argument to be definitely assigned before the call; the native getter
      // supplies the real value.
      data = default(ExportActions3);
      DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkOutputBehavior(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The enum goes by value straight to the native setter. This wrapper does no range check, so
    /// any ExportActions3 value, defined or not, reaches the driver, and a rejection can only come
    /// back through the status code.
    /// </summary>
    public virtual void SetExportedSampClkOutputBehavior(ExportActions3 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkOutputBehavior(this.handle, data), this.logger);

    public virtual void ResetExportedSampClkOutputBehavior() => DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkOutputBehavior(this.handle), this.logger);

    public virtual void GetExportedSampClkOutputTerm(out string data)
    {
      // Starting at zero makes the first native call a size query: with an empty buffer, a
      // positive return is read as the byte count to allocate.
      int bufferSize = 0;
      while (true)
      {
        // A fresh builder is made on each pass and sized by bufferSize. The first pass therefore
        // hands over a zero-length buffer, and later passes hand over one of the reported size.
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        // The cast to uint cannot wrap, because bufferSize only ever holds 0 or a positive status
        // taken from an earlier call.
        int error = Native.DAQmxGetExportedSampClkOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        // These two status codes restart the whole exchange: the else branch sets bufferSize back
        // to 0, so the next pass asks for the size again instead of reporting the code. The loop
        // leaves only through the break below or an exception from ThrowOnError.
        if (error != -200234 && error != 200026)
        {
          // A positive result counts as a size only while bufferSize is still 0. On a sized pass,
          // a positive result falls through to the else branch and goes to ThrowOnError like any
          // other status.
          if (0 < error && bufferSize == 0)
          {
            // Example: the size query returns 20, bufferSize becomes 20, and the next pass builds
            // a 20-sized builder and repeats the call to fill it.
            bufferSize = error;
          }
          else
          {
            // The string is read from the builder before the status is checked, so data is
            // assigned on every path that reaches ThrowOnError. If the size query itself returns
            // 0, this reads the zero-sized builder and no second call is made.
            data = buffer.ToString();
            // Zero and negative results end here, as do positive results on a sized pass.
            // ThrowOnError decides whether the status becomes an exception; otherwise the break
            // ends the loop.
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    /// <summary>
    /// Utf8.ConvertString converts the terminal name into the form the native setter takes before
    /// the call. A null or unknown name is not checked here, so the native status is the only
    /// report of a bad value.
    /// </summary>
    public virtual void SetExportedSampClkOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedSampClkOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkOutputTerm(this.handle), this.logger);

    public virtual void GetExportedSampClkDelayOffset(out double data)
    {
      // The 0.0 start value exists only to satisfy the ref argument. It is what the caller's
      // variable holds if the native call leaves it untouched.
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkDelayOffset(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The double goes through unvalidated, so negative, NaN or infinite offsets reach the driver
    /// as given, and any refusal arrives as a status for ThrowOnError.
    /// </summary>
    public virtual void SetExportedSampClkDelayOffset(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkDelayOffset(this.handle, data), this.logger);

    public virtual void ResetExportedSampClkDelayOffset() => DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkDelayOffset(this.handle), this.logger);

    public virtual void GetExportedSampClkPulsePolarity(out Polarity2 data)
    {
      // Same by-ref preset as the other enum getters; default(Polarity2) carries no meaning of its
      // own here.
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedSampClkPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedSampClkPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedSampClkPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// Uses the same two-pass sizing loop as the sample clock output terminal getter, here for the
    /// sample clock timebase terminal. The restart codes and the size-query rule are repeated in
    /// each string getter, so a change to the protocol has to be made in every copy.
    /// </summary>
    public virtual void GetExportedSampClkTimebaseOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedSampClkTimebaseOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        // Trace: the size query returns 15 and the sized call then returns one of these two codes.
        // bufferSize drops to 0, and the next pass queries the size afresh rather than reusing 15.
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            // Data comes from the builder of the last pass only; builders from earlier passes are
            // simply dropped.
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    /// <summary>
    /// The string is converted once per call, and the setter passes nothing about its length, so
    /// the converted form must carry its own end.
    /// </summary>
    public virtual void SetExportedSampClkTimebaseOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedSampClkTimebaseOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedSampClkTimebaseOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedSampClkTimebaseOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Reads the divided sample clock timebase terminal with the same size-then-fill loop. The
    /// first iteration always passes a zero size, so a value is never read without a preceding size
    /// query.
    /// </summary>
    public virtual void GetExportedDividedSampClkTimebaseOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedDividedSampClkTimebaseOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        // A restart here costs a full extra round, one size query and one sized call, before data
        // can be produced.
        if (error != -200234 && error != 200026)
        {
          // If the size query returns 0 or a negative status, no allocation happens and the else
          // branch reports that status at once.
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedDividedSampClkTimebaseOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedDividedSampClkTimebaseOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedDividedSampClkTimebaseOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedDividedSampClkTimebaseOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Uses the same size-then-fill loop for the advance trigger output terminal; only the Native
    /// entry point differs from the other string getters.
    /// </summary>
    public virtual void GetExportedAdvTrigOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedAdvTrigOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // The size taken from this status fixes the capacity of every builder until one of the
            // two restart codes resets it to 0.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedAdvTrigOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedAdvTrigOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Preset for the by-ref call; the polarity comes from the native getter.
    /// </summary>
    public virtual void GetExportedAdvTrigPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulsePolarity(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The units value is read independently of the width below; this wrapper keeps no link between
    /// them, and the driver decides how the stored width is read in these units.
    /// </summary>
    public virtual void GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data)
    {
      data = default(DigitalWidthUnits3);
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulseWidthUnits(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// Changing the units does not touch the stored width value in this wrapper; both are separate
    /// native properties on the same handle.
    /// </summary>
    public virtual void SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigPulseWidthUnits(this.handle, data), this.logger);

    public virtual void ResetExportedAdvTrigPulseWidthUnits() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigPulseWidthUnits(this.handle), this.logger);

    public virtual void GetExportedAdvTrigPulseWidth(out double data)
    {
      // Preset only to satisfy ref; the width is whatever the native getter writes, in the units
      // reported by the units getter.
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvTrigPulseWidth(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The width is passed as given; its meaning depends on the units property set separately on
    /// the same handle.
    /// </summary>
    public virtual void SetExportedAdvTrigPulseWidth(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvTrigPulseWidth(this.handle, data), this.logger);

    public virtual void ResetExportedAdvTrigPulseWidth() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvTrigPulseWidth(this.handle), this.logger);

    /// <summary>
    /// Reads the pause trigger output terminal with the shared sizing loop; the out string is set
    /// only in the final branch, right before the status check.
    /// </summary>
    public virtual void GetExportedPauseTrigOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedPauseTrigOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // Only the very first positive status of a round becomes the size. A second positive
            // status on a sized pass is treated as a result, not as a new size.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedPauseTrigOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedPauseTrigOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedPauseTrigOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedPauseTrigOutputTerm(this.handle), this.logger);

    /// <summary>
    /// The active level is typed as Polarity2, the same enum the pulse polarity properties use, and
    /// is preset to its default for the ref call.
    /// </summary>
    public virtual void GetExportedPauseTrigLvlActiveLvl(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedPauseTrigLvlActiveLvl(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// Sets the active level for the pause trigger; values go through unchecked, as for the other
    /// enum setters.
    /// </summary>
    public virtual void SetExportedPauseTrigLvlActiveLvl(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedPauseTrigLvlActiveLvl(this.handle, data), this.logger);

    public virtual void ResetExportedPauseTrigLvlActiveLvl() => DaqException.ThrowOnError(Native.DAQmxResetExportedPauseTrigLvlActiveLvl(this.handle), this.logger);

    /// <summary>
    /// Reference trigger terminal getter, built on the same loop. Because of the two restart codes,
    /// a value can take more than two native calls to read.
    /// </summary>
    public virtual void GetExportedRefTrigOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedRefTrigOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            // Reaching this line means either a sized pass or a size query that gave no positive
            // size; in both cases the builder content is what is returned.
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedRefTrigOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRefTrigOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedRefTrigOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedRefTrigOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Preset to the enum default because the value is passed by ref.
    /// </summary>
    public virtual void GetExportedRefTrigPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedRefTrigPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedRefTrigPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRefTrigPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedRefTrigPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedRefTrigPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// Start trigger output terminal getter, built on the shared loop. The handle and logger are
    /// the only instance state it touches.
    /// </summary>
    public virtual void GetExportedStartTrigOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedStartTrigOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // Example: a size query that returns 1 still leads to a one-sized builder and a second
            // call; there is no shortcut for small sizes.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedStartTrigOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedStartTrigOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedStartTrigOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedStartTrigOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Same by-ref preset pattern as the other polarity getters.
    /// </summary>
    public virtual void GetExportedStartTrigPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedStartTrigPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedStartTrigPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedStartTrigPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedStartTrigPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedStartTrigPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// Advance complete event output terminal getter, built on the same size-then-fill loop with
    /// the same two restart codes.
    /// </summary>
    public virtual void GetExportedAdvCmpltEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedAdvCmpltEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        // Any status other than the two listed codes moves the loop forward, either to allocation
        // or to the final check.
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedAdvCmpltEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedAdvCmpltEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// The delay is read into a preset 0.0 through ref; the wrapper does no unit conversion, so the
    /// value arrives as the driver stores it.
    /// </summary>
    public virtual void GetExportedAdvCmpltEventDelay(out double data)
    {
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventDelay(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The delay goes through unchanged; any range limits are enforced only by the driver through
    /// the status code.
    /// </summary>
    public virtual void SetExportedAdvCmpltEventDelay(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventDelay(this.handle, data), this.logger);

    public virtual void ResetExportedAdvCmpltEventDelay() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventDelay(this.handle), this.logger);

    public virtual void GetExportedAdvCmpltEventPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedAdvCmpltEventPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedAdvCmpltEventPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// The pulse width for the advance complete event is read like the delay, through a preset
    /// double passed by ref.
    /// </summary>
    public virtual void GetExportedAdvCmpltEventPulseWidth(out double data)
    {
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedAdvCmpltEventPulseWidth(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedAdvCmpltEventPulseWidth(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAdvCmpltEventPulseWidth(this.handle, data), this.logger);

    public virtual void ResetExportedAdvCmpltEventPulseWidth() => DaqException.ThrowOnError(Native.DAQmxResetExportedAdvCmpltEventPulseWidth(this.handle), this.logger);

    /// <summary>
    /// AI hold complete event output terminal getter, built on the shared loop; data is written
    /// only once, after the last native call.
    /// </summary>
    public virtual void GetExportedAIHoldCmpltEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedAIHoldCmpltEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // bufferSize stays at this size for every further pass until one of the restart codes
            // sets it back to 0.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedAIHoldCmpltEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAIHoldCmpltEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedAIHoldCmpltEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedAIHoldCmpltEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Preset for the ref argument; the native getter overwrites it on success.
    /// </summary>
    public virtual void GetExportedAIHoldCmpltEventPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedAIHoldCmpltEventPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedAIHoldCmpltEventPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedAIHoldCmpltEventPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedAIHoldCmpltEventPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedAIHoldCmpltEventPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// Change detection event output terminal getter, built on the same two-pass loop; the protocol
    /// matches the other string getters exactly.
    /// </summary>
    public virtual void GetExportedChangeDetectEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedChangeDetectEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            // The string is built from the buffer the last native call filled, even when that
            // call's status is about to be raised as an exception.
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedChangeDetectEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedChangeDetectEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedChangeDetectEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedChangeDetectEventOutputTerm(this.handle), this.logger);

    public virtual void GetExportedChangeDetectEventPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedChangeDetectEventPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedChangeDetectEventPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedChangeDetectEventPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedChangeDetectEventPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedChangeDetectEventPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// Counter output event terminal getter, built on the shared loop; only the Native entry point
    /// differs.
    /// </summary>
    public virtual void GetExportedCtrOutEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedCtrOutEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        // If the native call keeps returning one of these two codes, the loop keeps querying,
        // because no retry limit is applied.
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedCtrOutEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedCtrOutEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Unlike the sample clock behaviour, which uses ExportActions3, this property is typed
    /// ExportActions2, so the two behaviour values cannot be swapped without conversion.
    /// </summary>
    public virtual void GetExportedCtrOutEventOutputBehavior(out ExportActions2 data)
    {
      data = default(ExportActions2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventOutputBehavior(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedCtrOutEventOutputBehavior(ExportActions2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventOutputBehavior(this.handle, data), this.logger);

    public virtual void ResetExportedCtrOutEventOutputBehavior() => DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventOutputBehavior(this.handle), this.logger);

    public virtual void GetExportedCtrOutEventPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedCtrOutEventPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedCtrOutEventPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// The toggle idle state uses Level1 rather than Polarity2, the enum type of the pulse polarity
    /// property of the same event.
    /// </summary>
    public virtual void GetExportedCtrOutEventToggleIdleState(out Level1 data)
    {
      data = default(Level1);
      DaqException.ThrowOnError(Native.DAQmxGetExportedCtrOutEventToggleIdleState(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedCtrOutEventToggleIdleState(Level1 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedCtrOutEventToggleIdleState(this.handle, data), this.logger);

    public virtual void ResetExportedCtrOutEventToggleIdleState() => DaqException.ThrowOnError(Native.DAQmxResetExportedCtrOutEventToggleIdleState(this.handle), this.logger);

    /// <summary>
    /// Handshake event output terminal getter, built on the same size-then-fill loop as every other
    /// string getter here.
    /// </summary>
    public virtual void GetExportedHshkEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedHshkEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // The first positive status becomes the allocation size; a zero status at this point
            // goes to the else branch instead.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedHshkEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedHshkEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// The handshake behaviour uses a third behaviour type, ExportActions5, preset to its default
    /// for the ref call.
    /// </summary>
    public virtual void GetExportedHshkEventOutputBehavior(out ExportActions5 data)
    {
      data = default(ExportActions5);
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventOutputBehavior(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventOutputBehavior(ExportActions5 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventOutputBehavior(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventOutputBehavior() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventOutputBehavior(this.handle), this.logger);

    /// <summary>
    /// The delay is read through ref into a preset 0.0, with no conversion in the wrapper.
    /// </summary>
    public virtual void GetExportedHshkEventDelay(out double data)
    {
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventDelay(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventDelay(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventDelay(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventDelay() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventDelay(this.handle), this.logger);

    /// <summary>
    /// The interlocked asserted level is a Level1 value, read the same way as the counter output
    /// idle state.
    /// </summary>
    public virtual void GetExportedHshkEventInterlockedAssertedLvl(out Level1 data)
    {
      data = default(Level1);
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedAssertedLvl(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventInterlockedAssertedLvl(Level1 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedAssertedLvl(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventInterlockedAssertedLvl() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedAssertedLvl(this.handle), this.logger);

    /// <summary>
    /// This flag travels as a plain int, not a bool, so any nonzero value the driver stores comes
    /// back unchanged.
    /// </summary>
    public virtual void GetExportedHshkEventInterlockedAssertOnStart(out int data)
    {
      data = 0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedAssertOnStart(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// Any int is passed through; the wrapper does not limit it to 0 and 1.
    /// </summary>
    public virtual void SetExportedHshkEventInterlockedAssertOnStart(int data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedAssertOnStart(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventInterlockedAssertOnStart() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedAssertOnStart(this.handle), this.logger);

    /// <summary>
    /// The deassert delay is read as a double through a preset ref argument.
    /// </summary>
    public virtual void GetExportedHshkEventInterlockedDeassertDelay(out double data)
    {
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventInterlockedDeassertDelay(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventInterlockedDeassertDelay(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventInterlockedDeassertDelay(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventInterlockedDeassertDelay() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventInterlockedDeassertDelay(this.handle), this.logger);

    public virtual void GetExportedHshkEventPulsePolarity(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventPulsePolarity(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventPulsePolarity(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventPulsePolarity(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventPulsePolarity() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventPulsePolarity(this.handle), this.logger);

    /// <summary>
    /// The pulse width is read like the other doubles; its units are not converted here.
    /// </summary>
    public virtual void GetExportedHshkEventPulseWidth(out double data)
    {
      data = 0.0;
      DaqException.ThrowOnError(Native.DAQmxGetExportedHshkEventPulseWidth(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedHshkEventPulseWidth(double data) => DaqException.ThrowOnError(Native.DAQmxSetExportedHshkEventPulseWidth(this.handle, data), this.logger);

    public virtual void ResetExportedHshkEventPulseWidth() => DaqException.ThrowOnError(Native.DAQmxResetExportedHshkEventPulseWidth(this.handle), this.logger);

    /// <summary>
    /// Ready-for-transfer event output terminal getter, built on the shared loop with identical
    /// restart handling.
    /// </summary>
    public virtual void GetExportedRdyForXferEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedRdyForXferEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            // The size is taken as returned, so the buffer is exactly as large as the size query
            // reported.
            bufferSize = error;
          }
          else
          {
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedRdyForXferEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedRdyForXferEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// The active level is typed Polarity2, like the pause trigger active level.
    /// </summary>
    public virtual void GetExportedRdyForXferEventLvlActiveLvl(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventLvlActiveLvl(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedRdyForXferEventLvlActiveLvl(Polarity2 data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventLvlActiveLvl(this.handle, data), this.logger);

    public virtual void ResetExportedRdyForXferEventLvlActiveLvl() => DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventLvlActiveLvl(this.handle), this.logger);

    /// <summary>
    /// The deassert condition is an enum preset to its default for the by-ref native call.
    /// </summary>
    public virtual void GetExportedRdyForXferEventDeassertCond(out DeassertCondition data)
    {
      data = default(DeassertCondition);
      DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCond(this.handle, ref data), this.logger);
    }

    public virtual void SetExportedRdyForXferEventDeassertCond(DeassertCondition data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCond(this.handle, data), this.logger);

    public virtual void ResetExportedRdyForXferEventDeassertCond() => DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCond(this.handle), this.logger);

    /// <summary>
    /// The custom threshold is an unsigned count preset to 0U, so negative thresholds cannot be
    /// expressed through this property.
    /// </summary>
    public virtual void GetExportedRdyForXferEventDeassertCondCustomThreshold(out uint data)
    {
      data = 0U;
      DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForXferEventDeassertCondCustomThreshold(this.handle, ref data), this.logger);
    }

    /// <summary>
    /// The uint goes straight to the native setter; whether it applies depends on the deassert
    /// condition, which this wrapper does not check.
    /// </summary>
    public virtual void SetExportedRdyForXferEventDeassertCondCustomThreshold(uint data) => DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForXferEventDeassertCondCustomThreshold(this.handle, data), this.logger);

    public virtual void ResetExportedRdyForXferEventDeassertCondCustomThreshold() => DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForXferEventDeassertCondCustomThreshold(this.handle), this.logger);

    /// <summary>
    /// Data active event output terminal getter, using the same two-pass sizing loop as the other
    /// string getters.
    /// </summary>
    public virtual void GetExportedDataActiveEventOutputTerm(out string data)
    {
      int bufferSize = 0;
      while (true)
      {
        Utf8.Builder buffer = new Utf8.Builder(bufferSize);
        int error = Native.DAQmxGetExportedDataActiveEventOutputTerm(this.handle, buffer.Bytes, (uint) bufferSize);
        if (error != -200234 && error != 200026)
        {
          if (0 < error && bufferSize == 0)
          {
            bufferSize = error;
          }
          else
          {
            // Data is read from the buffer just before the status check, as in every string getter
            // here.
            data = buffer.ToString();
            DaqException.ThrowOnError(error, this.logger);
            break;
          }
        }
        else
          bufferSize = 0;
      }
    }

    public virtual void SetExportedDataActiveEventOutputTerm(string data) => DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventOutputTerm(this.handle, Utf8.ConvertString(data)), this.logger);

    public virtual void ResetExportedDataActiveEventOutputTerm() => DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventOutputTerm(this.handle), this.logger);

    /// <summary>
    /// Reads the data active event level as Polarity2 through a by-ref argument preset to its
    /// default.
    /// </summary>
    public virtual void GetExportedDataActiveEventLvlActiveLvl(out Polarity2 data)
    {
      data = default(Polarity2);
      DaqException.ThrowOnError(Native.DAQmxGetExportedDataActiveEventLvlActiveLvl(this.handle, ref data), this.logger);
    }
  }
}
