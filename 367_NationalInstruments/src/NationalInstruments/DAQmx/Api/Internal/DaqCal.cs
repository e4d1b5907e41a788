/*
 * Wraps one native external-calibration session handle and forwards each calibration step to a
 * matching Native.DAQmx* entry point, turning string arguments into byte arrays with
 * Utf8.ConvertString and handing every returned status, with the logger, to
 * DaqException.ThrowOnError. InitExtCal fills the shared handle field by reference, and every
 * Setup, Get, Adjust and SetCalTemp method then passes that same field, so a session has to be
 * opened first. CloseExtCal closes with an action chosen by the caller and clears the handle.
 * Dispose closes any handle still set with Action.Cancel and ignores that call's status. The
 * Get…AdjustPoints methods share a two-pass buffer loop: they call first with an empty array and a
 * count of 0, take a positive return as the element count, and call again with an array of that
 * length.
 */
using System;
using NationalInstruments;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Implements IDaqCal by keeping exactly one native session handle per instance. The handle,
    /// the disposed flag and the logger are the only state the members share, and every public
    /// method reads the handle field at call time, so they all act on whichever session InitExtCal
    /// last stored.
    /// </summary>
    internal class DaqCal : IDaqCal, IDisposable
    {
        /// <summary>
        /// The code for defining a null handle.
        /// </summary>
        public static readonly uint NullHandle = 0;

        /// <summary>
        /// The error code on which the adjustment points are queried again with a fresh size.
        /// </summary>
        private const int SizeChangedErrorCode = -200234;

        /// <summary>
        /// Written by Native.DAQmxInitExtCal through a ref argument and read by every other call.
        /// It holds NullHandle before InitExtCal, after CloseExtCal succeeds and after disposal,
        /// and DisposeImpl uses that value to decide whether a native close is still owed.
        /// </summary>
        private uint handle;

        /// <summary>
        /// Guards DisposeImpl so that the native close and the field reset run at most once per
        /// instance, however many times Dispose is called.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Passed to every DaqException.ThrowOnError call in this class. This class only drops its
        /// reference during disposal and never disposes the logger itself, which is why the CA2213
        /// warning is suppressed on Dispose(bool).
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// Constructs a new <see cref="DaqCal" />.
        /// </summary>
        public DaqCal(ILogger logger)
        {
            // Starting at NullHandle lets DisposeImpl skip the native close for an instance whose
            // InitExtCal was never called or never succeeded in writing a handle.
            this.handle = NullHandle;
            this.disposed = false;
            this.logger = logger;
        }

        /// <summary>
        /// Disposes all resources allocated by this object.
        /// </summary>
        public void Dispose()
        {
            // Takes the same path that a derived override of Dispose(bool) would hook into, so
            // subclasses see explicit disposal through that one method.
            this.Dispose(true);
            // Tells the runtime that no finalizer needs to run for this object, since its handle
            // has already been released on this path.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method operates as <see cref="IDisposable.Dispose" /> when the <paramref name="disposing" /> parameter is true.
        /// </summary>
        /// <param name="disposing">
        /// If <c>true</c>, this method leads to disposal.  Otherwise, it leads to finalization.
        /// </param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "logger")]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
        {
            // The disposing flag is not consulted, so explicit disposal and any finalizer-driven
            // call run the identical cleanup in DisposeImpl.
            this.DisposeImpl();
        }

        /// <summary>
        /// The method that actually frees the resources.
        /// </summary>
        private void DisposeImpl()
        {
            // Checking the flag first makes a second or later Dispose a no-op, so this method
            // issues the native close at most once for an instance.
            if (!this.disposed)
            {
                try
                {
                    // Copying the field into a local reads it once, so the null check and the
                    // close act on the same value.
                    uint myHandle = this.handle;
                    // A NullHandle means there is nothing to close: InitExtCal never stored a
                    // session, or CloseExtCal already cleared the field after a successful close.
                    if (myHandle != DaqCal.NullHandle)
                    {
                        // deliberately throw away error information
                        Native.DAQmxCloseExtCal(myHandle, Action.Cancel);
                    }
                }
                finally
                {
                    // Runs in a finally block, so the handle is cleared even if the native close
                    // throws; the status returned by DAQmxCloseExtCal is not inspected at all.
                    this.handle = DaqCal.NullHandle;
                    // After this, any further call on the instance hands a null logger to
                    // ThrowOnError.
                    this.logger = null;
                    // Set last, but inside the finally, so even a throw from the native close
                    // leaves the instance marked disposed and a repeated Dispose does not try the
                    // close again.
                    this.disposed = true;
                }
            }
        }

        /// <summary>
        /// Opens the external calibration session that every other method in this class relies on;
        /// until it succeeds the handle field still holds NullHandle and the other calls pass that
        /// value to native.
        /// </summary>
        public virtual void InitExtCal(string deviceName, string password)
        {
            // The native entry point takes byte arrays rather than managed strings, so both the
            // device name and the password are converted before the call.
            byte[] deviceNameAsBytes = Utf8.ConvertString(deviceName);
            byte[] passwordAsBytes = Utf8.ConvertString(password);
            // The handle field is passed by reference so the native call can write the new session
            // handle straight into it; each later call on this instance then reads that stored
            // value.
            DaqException.ThrowOnError(Native.DAQmxInitExtCal(deviceNameAsBytes, passwordAsBytes, ref this.handle), this.logger);
        }
        /// <summary>
        /// Ends the session with an action the caller chooses, whereas DisposeImpl always uses
        /// Action.Cancel and discards the result.
        /// </summary>
        public virtual void CloseExtCal(Action action)
        {
            // The status is checked before the field is cleared, so if ThrowOnError throws, the
            // handle stays set and a later Dispose still attempts a Cancel close on it.
            DaqException.ThrowOnError(Native.DAQmxCloseExtCal(this.handle, action), this.logger);
            // Clearing the handle only after a successful close makes DisposeImpl skip its own
            // close for this session, so the session is not closed twice.
            this.handle = DaqCal.NullHandle;
        }

        /// <summary>
        /// Passes the open handle and the reference voltage straight to the native adjust call; the
        /// managed side does no range checking on the voltage.
        /// </summary>
        public virtual void ESeriesCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxESeriesCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Same single-call shape as ESeriesCalAdjust: handle and reference voltage in, status out
        /// to ThrowOnError.
        /// </summary>
        public virtual void MSeriesCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxMSeriesCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Forwards the reference voltage unchanged; any validation of it happens only in the
        /// native call.
        /// </summary>
        public virtual void SSeriesCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxSSeriesCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Another one-step adjust: the handle comes from the field and only the voltage comes from
        /// the caller.
        /// </summary>
        public virtual void SCBaseboardCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxSCBaseboardCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Reads the shared handle at call time, so it acts on whatever session InitExtCal last
        /// stored.
        /// </summary>
        public virtual void AOSeriesCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAOSeriesCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Single native call with the handle and reference voltage; nothing is cached on the
        /// managed side between adjust calls.
        /// </summary>
        public virtual void XSeriesCalAdjust(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxXSeriesCalAdjust(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Forwards the reference voltage for this device family; the status goes to ThrowOnError
        /// with the current logger.
        /// </summary>
        public virtual void Adjust64xxCal(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust64xxCal(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Sends a temperature instead of a voltage, but is otherwise the same pass-through: handle
        /// plus value, status checked.
        /// </summary>
        public virtual void DSASetCalTemp(double temperature)
        {
            DaqException.ThrowOnError(Native.DAQmxDSASetCalTemp(this.handle, temperature), this.logger);
        }
        /// <summary>
        /// Reference-voltage-only form of the DSA analog input adjust; the Ex and
        /// WithGainAndCoupling variants below add more inputs.
        /// </summary>
        public virtual void AdjustDSAAICal(double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICal(this.handle, referenceVoltage), this.logger);
        }
        /// <summary>
        /// inputsShorted travels as an int rather than a bool, so the caller supplies the exact
        /// integer the native call expects.
        /// </summary>
        public virtual void AdjustDSAAICalEx(double referenceVoltage, int inputsShorted)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICalEx(this.handle, referenceVoltage, inputsShorted), this.logger);
        }
        /// <summary>
        /// Only the handle is prepended; coupling, gain and reference voltage reach the native call
        /// in the same order as this signature.
        /// </summary>
        public virtual void AdjustDSAAICalWithGainAndCoupling(Coupling1 coupling, double gain, double referenceVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICalWithGainAndCoupling(this.handle, coupling, gain, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Carries a requested and an actual value for both a low and a high point, plus a gain
        /// setting; all six go to native after the handle and channel number in the order shown.
        /// </summary>
        public virtual void AdjustDSAAOCal(uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustDSAAOCal(this.handle, channel, requestedLowVoltage, actualLowVoltage, requestedHighVoltage, actualHighVoltage, gainSetting), this.logger);
        }
        /// <summary>
        /// Converts the single channel name to bytes once; gain and offset are passed through
        /// untouched.
        /// </summary>
        public virtual void Adjust4610Cal(string channelName, double gain, double offset)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxAdjust4610Cal(this.handle, channelNameAsBytes, gain, offset), this.logger);
        }
        /// <summary>
        /// Takes a reference frequency rather than a voltage; the value goes to native unchanged.
        /// </summary>
        public virtual void AdjustDSATimebaseCal(double referenceFrequency)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustDSATimebaseCal(this.handle, referenceFrequency), this.logger);
        }
        /// <summary>
        /// Returns completion as an int through calComplete, which the native call fills by
        /// reference.
        /// </summary>
        public virtual void AdjustDSAAOTimebaseCal(double measuredFrequency, out int calComplete)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so it
            // starts at 0; if the native call writes nothing and ThrowOnError does not throw, the
            // caller receives 0.
            calComplete = 0;
            DaqException.ThrowOnError(Native.DAQmxAdjustDSAAOTimebaseCal(this.handle, measuredFrequency, ref calComplete), this.logger);
        }
        /// <summary>
        /// Gets the frequency expected by the device through an out value filled by the native
        /// call.
        /// </summary>
        public virtual void SetupDSAAOTimebaseCal(out double expectedFrequency)
        {
            // Zero-initialized so it can be passed by ref; 0 is what the caller sees if the native
            // call does not write the value.
            expectedFrequency = 0;
            DaqException.ThrowOnError(Native.DAQmxSetupDSAAOTimebaseCal(this.handle, ref expectedFrequency), this.logger);
        }
        /// <summary>
        /// Fetches the adjustment points for one terminal configuration and gain with a size-query
        /// loop: the first native call gets an empty array and a count of 0, a positive return is
        /// taken as the number of points, and a second call fills an array of that length. Whatever
        /// status ends the loop, whether 0, a second positive count or a negative code, is handed
        /// to ThrowOnError.
        /// </summary>
        public virtual void Get4463AdjustPoints(CalibrationTerminalConfig terminalConfig, double gain, out double[] adjustmentPoints)
        {
            // Starting at 0 makes the first native call a pure size query with no room for data.
            int size = 0;
            // Declared outside the loop so the last status survives every break and reaches
            // ThrowOnError.
            int error;
            while (true)
            {
                // A fresh array is allocated on every pass, so a retry never reuses a buffer of a
                // stale length; with size 0 it is an empty array, not null.
                double[] arPoints = new double[size];
                // Assigning the out parameter on every pass, before any break, keeps it definitely
                // assigned and makes it the array last handed to native, even when the loop ends
                // on an error.
                adjustmentPoints = arPoints;
                // The int count is cast to uint for the native parameter; size only ever holds 0
                // or a positive return value, so the cast never sees a negative number.
                error = Native.DAQmxGet4463AdjustPoints(this.handle, terminalConfig, gain, arPoints, (uint)size);
                // Zero means the array passed in was accepted; if that happens on the very first
                // pass, the caller gets an empty array.
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Resetting to 0 makes the next pass query the size again from scratch; this
                    // repeats for as long as the native call keeps returning the size-changed
                    // code.
                    size = 0;
                }
                else if (error > 0)
                {
                    // Only a positive return from the size query is trusted as a count; a positive
                    // return from the filling pass ends the loop instead of growing the buffer a
                    // second time.
                    if (size == 0)
                    {
                        // Worked example: the query returns 12, size becomes 12, the next pass
                        // allocates 12 doubles and passes 12 as the count, and a 0 return then
                        // breaks out with those 12 points.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Reached with 0 on success, with the positive count if the filling pass returned one,
            // or with a negative code; ThrowOnError receives whichever of these it is.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The channel list is one string, encoded to bytes before the call; the reference voltage
        /// is forwarded as given.
        /// </summary>
        public virtual void Adjust4463Cal(string channelNames, double referenceVoltage)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4463Cal(this.handle, channelNamesAsBytes, referenceVoltage), this.logger);
        }
        /// <summary>
        /// Passes the encoded channel names together with terminal configuration, gain and output
        /// voltage; the enum value goes to native unchanged.
        /// </summary>
        public virtual void Setup4463Cal(string channelNames, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4463Cal(this.handle, channelNamesAsBytes, terminalConfig, gain, outputVoltage), this.logger);
        }
        /// <summary>
        /// Forwards the calibration mode enum along with the encoded channel names; nothing is
        /// stored on the managed side.
        /// </summary>
        public virtual void Setup4480Cal(string channelNames, CalibrationMode2 calMode)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4480Cal(this.handle, channelNamesAsBytes, calMode), this.logger);
        }
        /// <summary>
        /// Timebase adjust driven by a reference frequency against the open handle.
        /// </summary>
        public virtual void AdjustTIOTimebaseCal(double referenceFrequency)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjustTIOTimebaseCal(this.handle, referenceFrequency), this.logger);
        }
        /// <summary>
        /// trackHoldEnabled is an int flag passed through as is; lowPassFreq, the flag and inputVal
        /// reach native in the order of this signature.
        /// </summary>
        public virtual void Adjust4204Cal(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4204Cal(this.handle, channelNamesAsBytes, lowPassFreq, trackHoldEnabled, inputVal), this.logger);
        }
        /// <summary>
        /// Channel names are encoded, then gain and input value are forwarded; the same shape
        /// repeats for the 4224 and 4225 calls below.
        /// </summary>
        public virtual void Adjust4220Cal(string channelNames, double gain, double inputVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4220Cal(this.handle, channelNamesAsBytes, gain, inputVal), this.logger);
        }
        /// <summary>
        /// Identical argument pattern to Adjust4220Cal, aimed at a different native entry point.
        /// </summary>
        public virtual void Adjust4224Cal(string channelNames, double gain, double inputVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4224Cal(this.handle, channelNamesAsBytes, gain, inputVal), this.logger);
        }
        /// <summary>
        /// Same encoded-names, gain and input-value pattern as the two calls above.
        /// </summary>
        public virtual void Adjust4225Cal(string channelNames, double gain, double inputVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4225Cal(this.handle, channelNamesAsBytes, gain, inputVal), this.logger);
        }
        /// <summary>
        /// Unlike Adjust433xCal, this call carries the channel names; the excitation voltage is
        /// forwarded as given.
        /// </summary>
        public virtual void Setup433xCal(string channelNames, double excitationVoltage)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup433xCal(this.handle, channelNamesAsBytes, excitationVoltage), this.logger);
        }
        /// <summary>
        /// Takes reference voltage, reference excitation and a shunt location enum, but no channel
        /// list; it works on the handle alone.
        /// </summary>
        public virtual void Adjust433xCal(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust433xCal(this.handle, refVoltage, refExcitation, shuntLocation), this.logger);
        }
        /// <summary>
        /// Note the argument order: rangeMax comes before rangeMin here, and native receives them
        /// in that same order, unlike the Setup430x calls which take rangeMin first.
        /// </summary>
        public virtual void Setup4339Cal(string channelNames, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4339Cal(this.handle, channelNamesAsBytes, calMode, rangeMax, rangeMin, excitationVoltage), this.logger);
        }
        /// <summary>
        /// Single reference voltage against the open handle, with no channel selection in this
        /// call.
        /// </summary>
        public virtual void Adjust4339Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4339Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Same size-query loop as Get4463AdjustPoints, but the native call gets nothing besides
        /// the handle and the buffer.
        /// </summary>
        public virtual void Get4339CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // With size 0 this hands native an empty array, which is how the first pass asks
                // for the count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // Each pass passes the array it just allocated together with its length, so the
                // buffer and the count always agree.
                error = Native.DAQmxGet4339CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query at 0 rather than reusing the old
                    // count.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: a query returning 4 leads to a second pass with a four-element
                        // array and a count of 4.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // If the filling pass returned another positive number, that number reaches
            // ThrowOnError here and adjustmentPoints still holds the array from that pass.
            DaqException.ThrowOnError(error, this.logger);
        }
        public virtual void Adjust4300Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4300Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// rangeMin precedes rangeMax here, the opposite of Setup4339Cal; both are passed to native
        /// in the order shown.
        /// </summary>
        public virtual void Setup4302Cal(string channelNames, double rangeMin, double rangeMax)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4302Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Fetches the 4302 points with the shared two-pass loop; no arguments besides the handle
        /// shape the query.
        /// </summary>
        public virtual void Get4302CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // A new array each pass; on the first pass it is zero-length.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // Native sees the current array and its length cast to uint.
                error = Native.DAQmxGet4302CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Size-changed code: go back to a zero-length query.
                    size = 0;
                }
                else if (error > 0)
                {
                    // A positive count is accepted only while size is still 0.
                    if (size == 0)
                    {
                        // For instance, a return of 6 makes the next pass allocate six doubles.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The final status, success or not, goes to ThrowOnError with the logger.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards one reference voltage for the open session.
        /// </summary>
        public virtual void Adjust4302Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4302Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards rangeMin then rangeMax.
        /// </summary>
        public virtual void Setup4303Cal(string channelNames, double rangeMin, double rangeMax)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4303Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Same two-pass retrieval for the 4303 points.
        /// </summary>
        public virtual void Get4303CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length on the first pass, sized to the reported count on the next.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The array and its uint length go to native together.
                error = Native.DAQmxGet4303CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Returning to 0 makes the next pass re-query the count.
                    size = 0;
                }
                else if (error > 0)
                {
                    // A second positive return, after size was set, ends the loop.
                    if (size == 0)
                    {
                        // Example: 8 returned from the query means an eight-element buffer next
                        // time.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Hands the status that ended the loop to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards one reference voltage; no channel names are involved.
        /// </summary>
        public virtual void Adjust4303Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4303Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Channel names are encoded, and rangeMin and rangeMax follow in that order.
        /// </summary>
        public virtual void Setup4304Cal(string channelNames, double rangeMin, double rangeMax)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4304Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval for the 4304 points, identical in control flow to the ones above.
        /// </summary>
        public virtual void Get4304CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Allocated fresh on each iteration so the length matches the count passed
                // alongside it.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // Passes the buffer with its length as uint.
                error = Native.DAQmxGet4304CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Restarting at 0 covers the case where the native side reports the size
                    // changed.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the next allocation size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The status that ended the loop decides what ThrowOnError does.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards one reference voltage.
        /// </summary>
        public virtual void Adjust4304Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4304Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Same rangeMin, rangeMax order as the other Setup430x calls.
        /// </summary>
        public virtual void Setup4305Cal(string channelNames, double rangeMin, double rangeMax)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4305Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Two-pass point retrieval for the 4305 device.
        /// </summary>
        public virtual void Get4305CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass, then sized by the reported count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The count handed to native is the array length, cast to uint.
                error = Native.DAQmxGet4305CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code resets to a fresh size query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: a return of 3 makes the next pass allocate three doubles.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Success or failure is decided by ThrowOnError with the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards one reference voltage.
        /// </summary>
        public virtual void Adjust4305Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4305Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Single-value adjust with no channel list.
        /// </summary>
        public virtual void Adjust4309Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4309Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Single-value adjust with no channel list, same shape as Adjust4309Cal.
        /// </summary>
        public virtual void Adjust4310Cal(double refVoltage)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust4310Cal(this.handle, refVoltage), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one reference value.
        /// </summary>
        public virtual void Adjust4353Cal(string channelNames, double refVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4353Cal(this.handle, channelNamesAsBytes, refVal), this.logger);
        }
        /// <summary>
        /// Passes an array of reference values together with an explicit element count taken from
        /// the array.
        /// </summary>
        public virtual void Adjust4357Cal(string channelNames, double[] refVals)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            // A null array yields a count of 0; the null reference itself is still passed on to
            // native.
            int refValsArraySizeElements = (refVals != null) ? refVals.Length : 0;
            // The count is cast to uint; Length is never negative, so the cast keeps its value,
            // for example a three-element array gives 3.
            DaqException.ThrowOnError(Native.DAQmxAdjust4357Cal(this.handle, channelNamesAsBytes, refVals, (uint)refValsArraySizeElements), this.logger);
        }
        /// <summary>
        /// Forwards the encoded channel names, the output channel type enum and an output value.
        /// </summary>
        public virtual void Setup4322Cal(string channelNames, CalibrationOutputChannelType outputType, double outputVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup4322Cal(this.handle, channelNamesAsBytes, outputType, outputVal), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one reference value.
        /// </summary>
        public virtual void Adjust4322Cal(string channelNames, double refVal)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust4322Cal(this.handle, channelNamesAsBytes, refVal), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval whose result depends on the output channel type, which is passed on
        /// both the query and the filling call.
        /// </summary>
        public virtual void Get4322CalAdjustPoints(CalibrationOutputChannelType outputType, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length on the query pass, count-sized afterwards.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // outputType is passed on every pass, so the size query and the fill use the same
                // type.
                error = Native.DAQmxGet4322CalAdjustPoints(this.handle, outputType, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return becomes the buffer length for the next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The final status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Converts two strings, the channel names and the connection, in one declaration before
        /// the call.
        /// </summary>
        public virtual void ConnectSCExpressCalAccChans(string channelNames, string connection)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames), connectionAsBytes = Utf8.ConvertString(connection);
            DaqException.ThrowOnError(Native.DAQmxConnectSCExpressCalAccChans(this.handle, channelNamesAsBytes, connectionAsBytes), this.logger);
        }
        /// <summary>
        /// Takes no arguments besides the handle; it only forwards the call and checks the status.
        /// </summary>
        public virtual void DisconnectSCExpressCalAccChans()
        {
            DaqException.ThrowOnError(Native.DAQmxDisconnectSCExpressCalAccChans(this.handle), this.logger);
        }
        /// <summary>
        /// Forwards a volts-per-volt ratio as a plain double.
        /// </summary>
        public virtual void SetSCExpressCalAccBridgeOutput(double voltsPerVolt)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSCExpressCalAccBridgeOutput(this.handle, voltsPerVolt), this.logger);
        }
        /// <summary>
        /// Forwards a temperature value against the open handle.
        /// </summary>
        public virtual void FieldDAQSetCalTemp(double temperature)
        {
            DaqException.ThrowOnError(Native.DAQmxFieldDAQSetCalTemp(this.handle, temperature), this.logger);
        }
        /// <summary>
        /// Two-pass point retrieval with only the handle as input.
        /// </summary>
        public virtual void Get11601CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // The array starts empty and is re-created with the reported size.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // Array and uint count go to native together.
                error = Native.DAQmxGet11601CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code resets the count to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: a count of 5 means a five-element array on the next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets whichever status ended the loop.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11601Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11601Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Same two-pass loop for the 11603 points.
        /// </summary>
        public virtual void Get11603CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh allocation each pass keeps the array and the count in step.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet11603CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query after a size-changed report.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The status that ended the loop reaches ThrowOnError here.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11603Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11603Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Takes only a range, rangeMin then rangeMax, with no channel names.
        /// </summary>
        public virtual void Setup11605Cal(double rangeMin, double rangeMax)
        {
            DaqException.ThrowOnError(Native.DAQmxSetup11605Cal(this.handle, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Two-pass point retrieval; no range is passed here, so only the handle and the buffer
        /// reach native.
        /// </summary>
        public virtual void Get11605CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty first, then sized by the returned count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet11605CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // A size-changed report restarts the count at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return sets the next allocation length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Forwards the final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11605Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11605Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Same two-pass loop for the 11613 points.
        /// </summary>
        public virtual void Get11613CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // A zero-length array makes the first call a size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet11613CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 2 returned gives a two-element buffer next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError sees the last status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11613Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11613Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 11614 points.
        /// </summary>
        public virtual void Get11614CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created every pass at the current size.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet11614CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code starts the query over.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Reported count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Passes the final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11614Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11614Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Like Setup11605Cal, takes a range with no channel list.
        /// </summary>
        public virtual void Setup11634Cal(double rangeMin, double rangeMax)
        {
            DaqException.ThrowOnError(Native.DAQmxSetup11634Cal(this.handle, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 11634 points.
        /// </summary>
        public virtual void Get11634CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Allocated per pass to match the count sent with it.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet11634CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The final status reaches ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust11634Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust11634Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Forwards the encoded channel names, a bridge configuration enum and an excitation
        /// voltage.
        /// </summary>
        public virtual void Setup11637Cal(string channelNames, BridgeConfiguration2 bridgeConfig, double voltageExcitation)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup11637Cal(this.handle, channelNamesAsBytes, bridgeConfig, voltageExcitation), this.logger);
        }
        /// <summary>
        /// Returns three measured values through out parameters that the native call fills by
        /// reference.
        /// </summary>
        public virtual void Adjust11637Cal(double value, out double actualReading, out double asFoundGainError, out double asFoundOffsetError)
        {
            // All three outs start at 0 because they must be assigned before being passed by ref;
            // any the native call leaves untouched come back as 0.
            actualReading = 0;
            asFoundGainError = 0;
            asFoundOffsetError = 0;
            DaqException.ThrowOnError(Native.DAQmxAdjust11637Cal(this.handle, value, ref actualReading, ref asFoundGainError, ref asFoundOffsetError), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9201 points.
        /// </summary>
        public virtual void Get9201CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length query array first, then sized.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9201CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code resets to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: a count of 10 yields a ten-element array next time.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards a temperature against the open handle.
        /// </summary>
        public virtual void CSeriesSetCalTemp(double temperature)
        {
            DaqException.ThrowOnError(Native.DAQmxCSeriesSetCalTemp(this.handle, temperature), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9201Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9201Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9202 points.
        /// </summary>
        public virtual void Get9202CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9202CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Reported count sets the next length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the status that ended the loop.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9202Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9202Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval whose query and fill both receive the same rangeMin and rangeMax, so
        /// the count and the data refer to one range.
        /// </summary>
        public virtual void Get9203CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the query pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The range goes to native on every pass, ahead of the buffer and its count.
                error = Native.DAQmxGet9203CalAdjustPoints(this.handle, rangeMin, rangeMax, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // A size-changed report starts over at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Gain adjust carries the range and a value, in the order rangeMin, rangeMax, value.
        /// </summary>
        public virtual void Adjust9203GainCal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9203GainCal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, value), this.logger);
        }
        /// <summary>
        /// Offset adjust takes the range but no value.
        /// </summary>
        public virtual void Adjust9203OffsetCal(string channelNames, double rangeMin, double rangeMax)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9203OffsetCal(this.handle, channelNamesAsBytes, rangeMin, rangeMax), this.logger);
        }
        /// <summary>
        /// Single value against the handle, with no channel names.
        /// </summary>
        public virtual void Adjust9204Cal(double value)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust9204Cal(this.handle, value), this.logger);
        }
        /// <summary>
        /// Same shape as Adjust9204Cal.
        /// </summary>
        public virtual void Adjust9205Cal(double value)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust9205Cal(this.handle, value), this.logger);
        }
        /// <summary>
        /// Same shape as Adjust9204Cal.
        /// </summary>
        public virtual void Adjust9206Cal(double value)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust9206Cal(this.handle, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval that also takes channel names, encoded once before the loop and
        /// reused on every pass.
        /// </summary>
        public virtual void Get9207CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Encoding outside the loop means a size-changed retry does not convert the string
            // again.
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass, count-sized afterwards.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The same encoded names go with each pass, so the query and the fill target the
                // same channels.
                error = Native.DAQmxGet9207CalAdjustPoints(this.handle, channelNamesAsBytes, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 7 returned means a seven-element buffer next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Gain adjust with encoded channel names and a value.
        /// </summary>
        public virtual void Adjust9207GainCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9207GainCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Offset adjust takes only the channel names.
        /// </summary>
        public virtual void Adjust9207OffsetCal(string channelNames)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9207OffsetCal(this.handle, channelNamesAsBytes), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9208 points.
        /// </summary>
        public virtual void Get9208CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array on each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9208CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // A size-changed report resets to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The final status decides what ThrowOnError does.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Gain adjust with encoded channel names and a value.
        /// </summary>
        public virtual void Adjust9208GainCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9208GainCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Offset adjust takes only the channel names.
        /// </summary>
        public virtual void Adjust9208OffsetCal(string channelNames)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9208OffsetCal(this.handle, channelNamesAsBytes), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9209 points.
        /// </summary>
        public virtual void Get9209CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length array for the size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9209CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Count becomes the next allocation size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The terminal configuration enum sits between the channel names and the value, both here
        /// and in the native call.
        /// </summary>
        public virtual void Adjust9209GainCal(string channelNames, InputTermCfg2 terminalConfig, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9209GainCal(this.handle, channelNamesAsBytes, terminalConfig, value), this.logger);
        }
        /// <summary>
        /// Offset adjust with only the channel names.
        /// </summary>
        public virtual void Adjust9209OffsetCal(string channelNames)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9209OffsetCal(this.handle, channelNamesAsBytes), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9210Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9210Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9211Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9211Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval scoped to channel names, which are encoded once before the loop.
        /// </summary>
        public virtual void Get9212CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Converted once and reused on every pass.
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The same channel bytes accompany the query and the fill.
                error = Native.DAQmxGet9212CalAdjustPoints(this.handle, channelNamesAsBytes, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // A size-changed report restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9212Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9212Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval with a range passed on each pass, like Get9203CalAdjustPoints.
        /// </summary>
        public virtual void Get9213CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Sized 0 first, then the reported count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9213CalAdjustPoints(this.handle, rangeMin, rangeMax, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 4 returned gives four doubles next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Channel names, range and value reach native in the order of this signature.
        /// </summary>
        public virtual void Adjust9213Cal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9213Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval with channel names encoded once before the loop.
        /// </summary>
        public virtual void Get9214CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
        {
            // Converting here keeps the bytes identical across retries.
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9214CalAdjustPoints(this.handle, channelNamesAsBytes, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Size-changed code resets to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the last status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9214Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9214Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9215 points.
        /// </summary>
        public virtual void Get9215CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty array on the query pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9215CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9215Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9215Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9216 points.
        /// </summary>
        public virtual void Get9216CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created each pass at the current size.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9216CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Reported count becomes the next length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9216Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9216Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9217 points.
        /// </summary>
        public virtual void Get9217CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length first, count-sized afterwards.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9217CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 9 returned yields nine doubles on the next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9217Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9217Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Channel names, range and measurement type enum reach native in the order of this
        /// signature.
        /// </summary>
        public virtual void Setup9218Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9218Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, measType), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval; it takes no range or type, only the handle and the buffer.
        /// </summary>
        public virtual void Get9218CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty array for the size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9218CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // A size-changed report restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Count becomes the next buffer size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9218Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9218Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Adds a bridge configuration enum after the measurement type; all arguments keep the
        /// order of this signature.
        /// </summary>
        public virtual void Setup9219Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9219Cal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, measType, bridgeConfig), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9219 points.
        /// </summary>
        public virtual void Get9219CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9219CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the next length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9219Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9219Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9220 points.
        /// </summary>
        public virtual void Get9220CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Starts empty so the first call only asks for the count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9220CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 when native reports the size changed.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9220Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9220Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9221 points.
        /// </summary>
        public virtual void Get9221CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Allocated per pass to match the count sent.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9221CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 2 returned means a two-element array next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9221Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9221Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9222 points.
        /// </summary>
        public virtual void Get9222CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty first, sized by the returned count after.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9222CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9222Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9222Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9223 points.
        /// </summary>
        public virtual void Get9223CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9223CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9223Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9223Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9224 points.
        /// </summary>
        public virtual void Get9224CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length array for the query pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9224CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9224Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9224Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9225 points.
        /// </summary>
        public virtual void Get9225CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created at the current size each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9225CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code resets to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: a count of 6 gives six doubles next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9225Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9225Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9226 points.
        /// </summary>
        public virtual void Get9226CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9226CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9226Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9226Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9227 points.
        /// </summary>
        public virtual void Get9227CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9227CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Restart at 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9227Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9227Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9228 points.
        /// </summary>
        public virtual void Get9228CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length array makes the first call a size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9228CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the next allocation length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9228Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9228Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9229 points.
        /// </summary>
        public virtual void Get9229CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Allocated per pass to match its count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9229CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 3 returned yields three doubles next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9229Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9229Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9230 points.
        /// </summary>
        public virtual void Get9230CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty first, sized afterwards.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9230CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9230Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9230Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9231 points.
        /// </summary>
        public virtual void Get9231CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9231CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9231Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9231Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9232 points.
        /// </summary>
        public virtual void Get9232CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length for the query pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9232CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9232Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9232Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9234 points.
        /// </summary>
        public virtual void Get9234CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created each pass at the current size.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9234CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 5 returned gives a five-element array next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Gain adjust with encoded channel names and a value.
        /// </summary>
        public virtual void Adjust9234GainCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9234GainCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Offset adjust with only the channel names.
        /// </summary>
        public virtual void Adjust9234OffsetCal(string channelNames)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9234OffsetCal(this.handle, channelNamesAsBytes), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9238 points.
        /// </summary>
        public virtual void Get9238CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9238CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9238Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9238Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9239 points.
        /// </summary>
        public virtual void Get9239CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9239CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9239Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9239Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9242 points.
        /// </summary>
        public virtual void Get9242CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length array for the size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9242CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup takes a double here, the same type as the matching adjust call, unlike the 926x
        /// Setup calls which take an int.
        /// </summary>
        public virtual void Setup9242Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9242Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9242Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9242Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9244 points.
        /// </summary>
        public virtual void Get9244CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Allocated per pass to match its count.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9244CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 8 returned yields eight doubles next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and a double value, like Setup9242Cal.
        /// </summary>
        public virtual void Setup9244Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9244Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9244Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9244Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9246 points.
        /// </summary>
        public virtual void Get9246CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty first, count-sized afterwards.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9246CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts the query.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9246Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9246Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9247 points.
        /// </summary>
        public virtual void Get9247CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9247CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9247Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9247Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9250 points.
        /// </summary>
        public virtual void Get9250CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length for the query pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9250CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the next allocation length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9250Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9250Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9251 points.
        /// </summary>
        public virtual void Get9251CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created at the current size each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9251CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code resets to 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 4 returned gives four doubles next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9251Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9251Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9252 points.
        /// </summary>
        public virtual void Get9252CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty on the first pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9252CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9252Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9252Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval of the 9253 points.
        /// </summary>
        public virtual void Get9253CalAdjustPoints(out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh buffer each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9253CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one value.
        /// </summary>
        public virtual void Adjust9253Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9253Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Same two-pass loop, but the points come back as an int array rather than doubles; the
        /// positive return is still read as an element count, not a byte count.
        /// </summary>
        public virtual void Get9260CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // The int buffer is sized the same way: empty first, then the reported count.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                // The count passed is the number of ints in the array, cast to uint.
                error = Native.DAQmxGet9260CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 3 returned means an int array of length 3 on the next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup takes an int value while Adjust9260Cal takes a double, so the two calls do not
        /// share a value type.
        /// </summary>
        public virtual void Setup9260Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9260Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9260Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9260Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9262 points.
        /// </summary>
        public virtual void Get9262CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty int array for the size query.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9262CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the int array length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9262Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9262Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9262Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9262Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9263 points.
        /// </summary>
        public virtual void Get9263CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh int buffer each pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9263CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count sets the next int array size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9263Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9263Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9263Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9263Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9264 points.
        /// </summary>
        public virtual void Get9264CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length int array for the query pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9264CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 2 returned gives a two-element int array next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9264Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9264Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9264Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9264Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9265 points.
        /// </summary>
        public virtual void Get9265CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created each pass at the current size.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9265CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The positive return becomes the int array length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9265Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9265Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9265Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9265Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9266 points.
        /// </summary>
        public virtual void Get9266CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty first, count-sized afterwards.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9266CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9266Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9266Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9266Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9266Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 9269 points.
        /// </summary>
        public virtual void Get9269CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh int buffer each pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9269CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the int array length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9269Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9269Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust9269Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9269Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Double-array two-pass retrieval for analog input, with rangeMin and rangeMax passed on
        /// both the query and the fill.
        /// </summary>
        public virtual void Get9628AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty for the size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The range is sent on every pass, ahead of the buffer and its count.
                error = Native.DAQmxGet9628AICalAdjustPoints(this.handle, rangeMin, rangeMax, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 5 returned yields five doubles next pass.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Channel names, range and value reach native in the order of this signature.
        /// </summary>
        public virtual void Adjust9628AICal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9628AICal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, value), this.logger);
        }
        /// <summary>
        /// Same ranged two-pass retrieval as Get9628AICalAdjustPoints.
        /// </summary>
        public virtual void Get9629AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9629AICalAdjustPoints(this.handle, rangeMin, rangeMax, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the buffer length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError receives the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Channel names, range and value reach native in the order of this signature.
        /// </summary>
        public virtual void Adjust9629AICal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9629AICal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, value), this.logger);
        }
        /// <summary>
        /// Ranged two-pass retrieval of the analog input points for this device.
        /// </summary>
        public virtual void Get9638AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length first, then sized.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9638AICalAdjustPoints(this.handle, rangeMin, rangeMax, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count sets the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Channel names, range and value reach native in the order of this signature.
        /// </summary>
        public virtual void Adjust9638AICal(string channelNames, double rangeMin, double rangeMax, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9638AICal(this.handle, channelNamesAsBytes, rangeMin, rangeMax, value), this.logger);
        }
        /// <summary>
        /// The analog output counterpart returns ints, not doubles, and takes no range.
        /// </summary>
        public virtual void Get9628AOCalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty int array for the query pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9628AOCalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the int array length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// AO setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9628AOCal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9628AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// AO adjust with encoded channel names and a double value.
        /// </summary>
        public virtual void Adjust9628AOCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9628AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the analog output points.
        /// </summary>
        public virtual void Get9629AOCalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh int buffer each pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9629AOCalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 4 returned gives a four-element int array next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// AO setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9629AOCal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9629AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// AO adjust with encoded channel names and a double value.
        /// </summary>
        public virtual void Adjust9629AOCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9629AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the analog output points for this device.
        /// </summary>
        public virtual void Get9638AOCalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Re-created at the current size each pass.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet9638AOCalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count sets the next int array size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // ThrowOnError gets the final status.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// AO setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup9638AOCal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup9638AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// AO adjust with encoded channel names and a double value.
        /// </summary>
        public virtual void Adjust9638AOCal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9638AOCal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval whose points depend on the coupling enum, passed on both the query
        /// and the fill.
        /// </summary>
        public virtual void Get9775CalAdjustPoints(Coupling2 coupling, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Empty for the size query.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // coupling precedes the buffer on every pass, so the count and the data match one
                // coupling.
                error = Native.DAQmxGet9775CalAdjustPoints(this.handle, coupling, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Reset to 0 on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The reported count becomes the next size.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// coupling comes after the value, here and in the native call; the encoded channel names
        /// come first.
        /// </summary>
        public virtual void Adjust9775Cal(string channelNames, double value, Coupling2 coupling)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust9775Cal(this.handle, channelNamesAsBytes, value, coupling), this.logger);
        }
        /// <summary>
        /// Int-array two-pass retrieval of the 15110 points.
        /// </summary>
        public virtual void Get15110CalAdjustPoints(out int[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Zero-length int array first.
                int[] arPoints = new int[size];
                adjustmentPoints = arPoints;
                error = Native.DAQmxGet15110CalAdjustPoints(this.handle, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // Re-query on the size-changed code.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // The count becomes the int array length.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // The last status goes to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Setup with encoded channel names and an int value.
        /// </summary>
        public virtual void Setup15110Cal(string channelNames, int value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup15110Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Encodes the channel names and forwards one double value.
        /// </summary>
        public virtual void Adjust15110Cal(string channelNames, double value)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust15110Cal(this.handle, channelNamesAsBytes, value), this.logger);
        }
        /// <summary>
        /// Single value against the handle, with no channel list.
        /// </summary>
        public virtual void Adjust15100Cal(double value)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust15100Cal(this.handle, value), this.logger);
        }
        /// <summary>
        /// Two-pass retrieval keyed by the power calibration type, passed on both the query and the
        /// fill.
        /// </summary>
        public virtual void Get15200CalAdjustPoints(PowerCalibrationType powerCalibrationType, out double[] adjustmentPoints)
        {
            int size = 0;
            int error;
            while (true)
            {
                // Fresh array each pass.
                double[] arPoints = new double[size];
                adjustmentPoints = arPoints;
                // The same type accompanies each pass, so the size and the data refer to one
                // calibration type.
                error = Native.DAQmxGet15200CalAdjustPoints(this.handle, powerCalibrationType, arPoints, (uint)size);
                if (error == 0)
                {
                    // nothing to do
                    break;
                }
                else if (error == SizeChangedErrorCode)
                {
                    // The size-changed code restarts at 0.
                    size = 0;
                }
                else if (error > 0)
                {
                    if (size == 0)
                    {
                        // Example: 6 returned yields six doubles next.
                        size = error;
                    }
                    else
                    {
                        // already varied size
                        break;
                    }
                }
                else
                {
                    // break for any other error
                    break;
                }
            }
            // Final status to ThrowOnError.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// Forwards the encoded channel names, one adjustment point and the power calibration type.
        /// </summary>
        public virtual void Setup15200Cal(string channelNames, double adjustmentPoint, PowerCalibrationType powerCalibrationType)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxSetup15200Cal(this.handle, channelNamesAsBytes, adjustmentPoint, powerCalibrationType), this.logger);
        }
        /// <summary>
        /// Forwards the encoded channel names, a reference value and the power calibration type in
        /// the order of this signature.
        /// </summary>
        public virtual void Adjust15200Cal(string channelNames, double referenceValue, PowerCalibrationType powerCalibrationType)
        {
            byte[] channelNamesAsBytes = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAdjust15200Cal(this.handle, channelNamesAsBytes, referenceValue, powerCalibrationType), this.logger);
        }
        /// <summary>
        /// Takes a single channel name and a gain; the matching adjust call takes no channel name
        /// at all.
        /// </summary>
        public virtual void Setup1102Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1102Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Passes a reference voltage and a measured output with the handle only, so it has no
        /// channel argument of its own.
        /// </summary>
        public virtual void Adjust1102Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1102Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Setup with only a channel name, encoded before the call.
        /// </summary>
        public virtual void Setup1104Cal(string channelName)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1104Cal(this.handle, channelNameAsBytes), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1104Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1104Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Setup with only a channel name.
        /// </summary>
        public virtual void Setup1112Cal(string channelName)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1112Cal(this.handle, channelNameAsBytes), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1112Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1112Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain, like Setup1102Cal.
        /// </summary>
        public virtual void Setup1122Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1122Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1122Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1122Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Adds a range enum and an unsigned DAC value; all reach native after the encoded channel
        /// name in the order shown.
        /// </summary>
        public virtual void Setup1124Cal(string channelName, SCXI1124Range range, uint dacValue)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1124Cal(this.handle, channelNameAsBytes, range, dacValue), this.logger);
        }
        /// <summary>
        /// Takes only a measured output, with no reference voltage.
        /// </summary>
        public virtual void Adjust1124Cal(double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1124Cal(this.handle, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1125Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1125Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1125Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1125Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Takes an upper frequency limit instead of a gain.
        /// </summary>
        public virtual void Setup1126Cal(string channelName, double upperFreqLimit)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1126Cal(this.handle, channelNameAsBytes, upperFreqLimit), this.logger);
        }
        /// <summary>
        /// Uses a reference frequency where most adjust calls here take a reference voltage.
        /// </summary>
        public virtual void Adjust1126Cal(double refFreq, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1126Cal(this.handle, refFreq, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1141Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1141Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1141Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1141Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1142Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1142Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1142Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1142Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1143Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1143Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1143Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1143Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1502Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1502Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1502Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1502Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1503Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1503Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1503Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1503Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Unlike Adjust1503Cal, this carries a channel name and a measured current.
        /// </summary>
        public virtual void Adjust1503CurrentCal(string channelName, double measCurrent)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxAdjust1503CurrentCal(this.handle, channelNameAsBytes, measCurrent), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup1520Cal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1520Cal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1520Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1520Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Setup with only a channel name.
        /// </summary>
        public virtual void Setup1521Cal(string channelName)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1521Cal(this.handle, channelNameAsBytes), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust1521Cal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1521Cal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Channel name plus gain.
        /// </summary>
        public virtual void Setup153xCal(string channelName, double gain)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup153xCal(this.handle, channelNameAsBytes, gain), this.logger);
        }
        /// <summary>
        /// Reference voltage and measured output, with no channel argument.
        /// </summary>
        public virtual void Adjust153xCal(double refVoltage, double measOutput)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust153xCal(this.handle, refVoltage, measOutput), this.logger);
        }
        /// <summary>
        /// Forwards excitation voltage and excitation frequency after the encoded channel name.
        /// </summary>
        public virtual void Setup1540Cal(string channelName, double excitationVoltage, double excitationFreq)
        {
            byte[] channelNameAsBytes = Utf8.ConvertString(channelName);
            DaqException.ThrowOnError(Native.DAQmxSetup1540Cal(this.handle, channelNameAsBytes, excitationVoltage, excitationFreq), this.logger);
        }
        /// <summary>
        /// Adds an input calibration source enum after the reference voltage and measured output.
        /// </summary>
        public virtual void Adjust1540Cal(double refVoltage, double measOutput, InputCalSource inputCalSource)
        {
            DaqException.ThrowOnError(Native.DAQmxAdjust1540Cal(this.handle, refVoltage, measOutput, inputCalSource), this.logger);
        }
    }
}
