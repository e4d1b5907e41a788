/*
 * Wraps one native function-generator driver session behind managed methods. Each wrapper passes
 * the session handle, converts managed arguments such as enums, booleans, time spans and arrays
 * into native forms, and hands the returned status to CheckStatus. CheckStatus turns any negative
 * status into a typed exception, taking the text from the session's stored error or from the
 * driver's message lookup. Variable-length strings and arrays are read in two calls: the first
 * asks for the size and the second fills a buffer of that size. One constructor opens a session
 * and the other adopts one, and every call reaches the handle through a property that throws once
 * the object is disposed.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Text;
using Ivi.Driver;
using Ivi.Fgen;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// Internal session object around one native handle; the two suppressions silence
    /// maintainability analysis for its many type dependencies and its inheritance depth.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = GenerateCodeFilesUtility.DoNotDocumentInternalMembers)]
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = GenerateCodeFilesUtility.DoNotDocumentInternalMembers)]
    internal class FgenImpl : IDisposable
    {
        /// <summary>
        /// Wrapped native session handle, set once in a constructor; read it through Handle or
        /// HandleValue so that use after Dispose throws instead of passing a released handle to the
        /// driver.
        /// </summary>
        private readonly FgenHandle _handle;
        /// <summary>
        /// Set by Dispose(bool); once true, Handle throws ObjectDisposedException, which stops
        /// every wrapper before it reaches native code.
        /// </summary>
        private bool _isDisposed;

        #region Wrapped Helpers

        /// <summary>
        /// The script trigger named by triggerId fires on the given edge of source; the edge enum
        /// is passed as its integer value, so its numbering must match what the native function
        /// expects.
        /// </summary>
        internal void ConfigureDigitalEdgeScriptTrigger(string triggerId, string source, DigitalEdge edge)
        {
            int status = FgenNativeMethods.ConfigureDigitalEdgeScriptTrigger(HandleValue, triggerId, source, (int)edge);
            CheckStatus(status);
        }

        /// <summary>
        /// Same edge configuration as the script-trigger form, applied to the single start trigger,
        /// so no trigger identifier is passed.
        /// </summary>
        internal void ConfigureDigitalEdgeStartTrigger(string source, DigitalEdge edge)
        {
            int status = FgenNativeMethods.ConfigureDigitalEdgeStartTrigger(HandleValue, source, (int)edge);
            CheckStatus(status);
        }

        /// <summary>
        /// Level rather than edge triggering for the named script trigger; the logic level enum is
        /// passed as its integer value.
        /// </summary>
        internal void ConfigureDigitalLevelScriptTrigger(string triggerId, string source, LogicLevel level)
        {
            int status = FgenNativeMethods.ConfigureDigitalLevelScriptTrigger(HandleValue, triggerId, source, (int)level);
            CheckStatus(status);
        }

        /// <summary>
        /// A null coefficient array is sent as a count of zero with a null pointer instead of
        /// failing on Length, leaving the driver to decide what an empty filter means; otherwise
        /// the count is the array length, e.g. 63 coefficients pass 63.
        /// </summary>
        internal void ConfigureCustomFirFilterCoefficients(string channelName, double[] coefficients)
        {
            int numberOfCoefficients = (coefficients == null) ? 0 : coefficients.Length;
            int status = FgenNativeMethods.ConfigureCustomFIRFilterCoefficients(HandleValue, channelName, numberOfCoefficients, coefficients);
            CheckStatus(status);
        }

        /// <summary>
        /// Reads the custom FIR coefficients in two native calls because the count is not known
        /// beforehand; a failing status in either call throws before any array is returned.
        /// </summary>
        internal double[] GetFirFilterCoefficients(string channelName)
        {
            double[] firFilterCoefficients = null;
            int actualNumberOfCoefficients = 0;
            // Get the number of FIR filter coefficients
            int status = FgenNativeMethods.GetFIRFilterCoefficients(HandleValue, channelName, 0, firFilterCoefficients, out actualNumberOfCoefficients);
            CheckStatus(status);

            // Allocate the array.
            firFilterCoefficients = new double[actualNumberOfCoefficients];

            // Let IviFgen give back the FIR filter coefficients.
            status = FgenNativeMethods.GetFIRFilterCoefficients(HandleValue, channelName, firFilterCoefficients.Length, firFilterCoefficients, out actualNumberOfCoefficients);
            CheckStatus(status);
            return firFilterCoefficients;
        }

        /// <summary>
        /// Builds a frequency list on the device and returns its integer handle, which
        /// ConfigureFrequencyList and ClearFrequencyList take later; a null frequencies or
        /// durations array throws NullReferenceException before any native call.
        /// </summary>
        internal int CreateFrequencyList(StandardWaveform waveform, double[] frequencies, Ivi.Driver.PrecisionTimeSpan[] durations)
        {
            int frequencyListHandle;
            // convert durations
            double[] durationsInSeconds = new double[durations.Length];
            // The native call takes plain seconds, so each PrecisionTimeSpan is converted keeping
            // its position; e.g. 2.5 ms becomes 0.0025.
            for (int i = 0; i < durations.Length; i++)
            {
                durationsInSeconds[i] = durations[i].TotalSeconds;
            }

            // The element count sent is frequencies.Length, and the converted durations go beside
            // it as a parallel array read at that count.
            var status = FgenNativeMethods.CreateFreqList(HandleValue, (int)waveform, frequencies.Length, frequencies, durationsInSeconds, out frequencyListHandle);
            CheckStatus(status);
            return frequencyListHandle;
        }

        /// <summary>
        /// Applies a list from CreateFrequencyList to one channel with the given amplitude, DC
        /// offset and start phase.
        /// </summary>
        internal void ConfigureFrequencyList(string channelName, int frequencyListHandle, double amplitue, double dcOffset, double startPhase)
        {
            int status = FgenNativeMethods.ConfigureFreqList(HandleValue, channelName, frequencyListHandle, amplitue, dcOffset, startPhase);
            CheckStatus(status);
        }

        /// <summary>
        /// Frees the device-side frequency list named by a handle from CreateFrequencyList.
        /// </summary>
        internal void ClearFrequencyList(int frequencyListHandle)
        {
            int status = FgenNativeMethods.ClearFreqList(HandleValue, frequencyListHandle);
            CheckStatus(status);
        }
        #endregion

        #region Named Waveform Wrapped Functions

        /// <summary>
        /// Named waveforms are addressed by a string name instead of an integer handle; this
        /// reserves numberOfSamples samples under that name for the WriteNamedWaveform overloads to
        /// fill.
        /// </summary>
        public void AllocateNamedWaveform(string channelName, string waveformName, int numberOfSamples)
        {
            int status = FgenNativeMethods.AllocateNamedWaveform(HandleValue, channelName, waveformName, numberOfSamples);
            CheckStatus(status);
        }

        /// <summary>
        /// Removes the named waveform from the channel, using the same name given to
        /// AllocateNamedWaveform.
        /// </summary>
        public void DeleteNamedWaveform(string channelName, string waveformName)
        {
            int status = FgenNativeMethods.DeleteNamedWaveform(HandleValue, channelName, waveformName);
            CheckStatus(status);
        }

        /// <summary>
        /// Moves the write position of a named waveform; relativeTo is a raw integer here, unlike
        /// SetNextWritePosition, which takes the WaveformWritePosition enum.
        /// </summary>
        public void SetNamedWaveformNextWritePosition(string channelName, string waveformName, int relativeTo, int offset)
        {
            int status = FgenNativeMethods.SetNamedWaveformNextWritePosition(HandleValue, channelName, waveformName, relativeTo, offset);
            CheckStatus(status);
        }

        /// <summary>
        /// The four WriteNamedWaveform overloads differ only in sample type: each picks the native
        /// entry point for that type and passes the array length as the count, and a null array
        /// throws NullReferenceException on Length. This one writes double samples.
        /// </summary>
        public void WriteNamedWaveform(string channelName, string waveformName, double[] waveform)
        {
            int status = FgenNativeMethods.WriteNamedWaveformF64(HandleValue, channelName, waveformName, waveform.Length, waveform);
            CheckStatus(status);
        }

        /// <summary>
        /// 16-bit integer samples, sent through the I16 entry point.
        /// </summary>
        public void WriteNamedWaveform(string channelName, string waveformName, short[] waveform)
        {
            int status = FgenNativeMethods.WriteNamedWaveformI16(HandleValue, channelName, waveformName, waveform.Length, waveform);
            CheckStatus(status);
        }

        /// <summary>
        /// Complex double samples; the count is the number of complex elements, not the number of
        /// doubles inside them.
        /// </summary>
        public void WriteNamedWaveform(string channelName, string waveformName, ComplexDouble[] waveform)
        {
            int status = FgenNativeMethods.WriteNamedWaveformComplexF64(HandleValue, channelName, waveformName, waveform.Length, waveform);
            CheckStatus(status);
        }

        /// <summary>
        /// Complex 16-bit samples, also counted as complex elements.
        /// </summary>
        public void WriteNamedWaveform(string channelName, string waveformName, ComplexInt16[] waveform)
        {
            int status = FgenNativeMethods.WriteNamedWaveformComplexI16(HandleValue, channelName, waveformName, waveform.Length, waveform);
            CheckStatus(status);
        }
        #endregion

        /// <summary>
        /// Sets the reference clock source and its frequency for the whole session; no channel name
        /// is involved.
        /// </summary>
        public void ConfigureReferenceClock(string source, double frequency)
        {
            int status = FgenNativeMethods.ConfigureReferenceClock(HandleValue, source, frequency);
            CheckStatus(status);
        }

        /// <summary>
        /// The whole script text goes to the channel as one string; a failing status from the
        /// driver becomes an exception through CheckStatus.
        /// </summary>
        public void WriteScript(string channelName, string script)
        {
            int status = FgenNativeMethods.WriteScript(HandleValue, channelName, script);
            CheckStatus(status);
        }

        /// <summary>
        /// Removes a script from the channel by its name.
        /// </summary>
        public void DeleteScript(string channelName, string scriptName)
        {
            int status = FgenNativeMethods.DeleteScript(HandleValue, channelName, scriptName);
            CheckStatus(status);
        }

        #region ScriptTrigger and StartTrigger

        /// <summary>
        /// Turns off the script trigger named by triggerId.
        /// </summary>
        internal void DisableScriptTrigger(string triggerId)
        {
            int status = FgenNativeMethods.DisableScriptTrigger(HandleValue, triggerId);
            CheckStatus(status);
        }

        /// <summary>
        /// Sets the named script trigger to respond to software edges, which
        /// SendSoftwareEdgeTrigger delivers later.
        /// </summary>
        internal void ConfigureSoftwareEdgeScriptTrigger(string triggerId)
        {
            int status = FgenNativeMethods.ConfigureSoftwareEdgeScriptTrigger(HandleValue, triggerId);
            CheckStatus(status);
        }

        /// <summary>
        /// Sets the start trigger to fire on a software edge, which SendSoftwareEdgeTrigger can
        /// then send.
        /// </summary>
        public void ConfigureSoftwareEdgeStartTrigger()
        {
            int status = FgenNativeMethods.ConfigureSoftwareEdgeStartTrigger(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Turns off the start trigger for the session.
        /// </summary>
        internal void DisableStartTrigger()
        {
            int status = FgenNativeMethods.DisableStartTrigger(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// trigger is passed as a raw integer selecting which trigger to fire and triggerIdentifier
        /// names it; neither is checked before the native call.
        /// </summary>
        internal void SendSoftwareEdgeTrigger(int trigger, string triggerIdentifier)
        {
            int status = FgenNativeMethods.SendSoftwareEdgeTrigger(HandleValue, trigger, triggerIdentifier);
            CheckStatus(status);
        }
        #endregion

        #region Arbitrary Waveform Wrapped Helpers

        /// <summary>
        /// Session-wide: the call takes only the session handle, with no channel or waveform
        /// handle.
        /// </summary>
        internal void ClearArbitraryMemory()
        {
            int status = FgenNativeMethods.ClearArbMemory(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Frees one sequence by the handle returned from CreateArbitrarySequence.
        /// </summary>
        internal void ClearArbitrarySequence(int handle)
        {
            int status = FgenNativeMethods.ClearArbSequence(HandleValue, handle);
            CheckStatus(status);
        }

        /// <summary>
        /// Selects a sequence for the channel and applies the given gain and offset to its output.
        /// </summary>
        internal void ConfigureArbitrarySequence(string channelName, int handle, double gain, double offset)
        {
            int status = FgenNativeMethods.ConfigureArbSequence(HandleValue, channelName, handle, gain, offset);
            CheckStatus(status);
        }

        /// <summary>
        /// Builds a sequence from parallel arrays of waveform handles and loop counts and returns
        /// its handle; the count comes only from waveformHandle, so loopCount is read at that
        /// length.
        /// </summary>
        internal int CreateArbitrarySequence(int[] waveformHandle, int[] loopCount)
        {
            int sequenceHandle = 0;
            // A null waveform array becomes a count of zero with a null pointer, leaving the
            // driver to accept or reject an empty sequence.
            int length = (waveformHandle == null) ? 0 : waveformHandle.Length;

            int status = FgenNativeMethods.CreateArbSequence(HandleValue, length, waveformHandle, loopCount, out sequenceHandle);
            CheckStatus(status);
            return sequenceHandle;
        }

        /// <summary>
        /// Advanced form that also passes per-step sample counts and markers; all four input arrays
        /// are read at the length of waveformHandle.
        /// </summary>
        internal int CreateArbitrarySequence(int[] waveformHandle, int[] loopCount, int[] sampleCounts, int[] markers, out int[] coercedMarkers)
        {
            int sequenceHandle;
            int length = (waveformHandle == null) ? 0 : waveformHandle.Length;
            // The native side fills a buffer the caller owns, so it is allocated here with one
            // slot per step, e.g. three steps give three coerced markers; with a null waveform
            // array it is empty.
            coercedMarkers = new int[length];

            int status = FgenNativeMethods.CreateAdvancedArbSequence(HandleValue, length, waveformHandle, loopCount, sampleCounts, markers, coercedMarkers, out sequenceHandle);
            CheckStatus(status);
            return sequenceHandle;
        }

        /// <summary>
        /// Reserves numberOfSamples samples on the channel and returns the waveform handle used by
        /// Write, SetNextWritePosition and ConfigureArbitraryWaveform.
        /// </summary>
        internal int AllocateArbitraryWaveform(string channelName, int numberOfSamples)
        {
            int waveformHandle;
            int status = FgenNativeMethods.AllocateWaveform(HandleValue, channelName, numberOfSamples, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// Frees one waveform by its handle.
        /// </summary>
        internal void ClearArbitraryWaveform(int handle)
        {
            int status = FgenNativeMethods.ClearArbWaveform(HandleValue, handle);
            CheckStatus(status);
        }

        /// <summary>
        /// Selects a waveform for the channel and applies the given gain and offset.
        /// </summary>
        internal void ConfigureArbitraryWaveform(string channelName, int handle, double gain, double offset)
        {
            int status = FgenNativeMethods.ConfigureArbWaveform(HandleValue, channelName, handle, gain, offset);
            CheckStatus(status);
        }

        /// <summary>
        /// Creates and fills a waveform in one call from 16-bit samples, returning its handle; the
        /// count is the array length.
        /// </summary>
        internal int CreateChannelWaveform(string channelName, short[] waveform)
        {
            int waveformHandle;
            int status = FgenNativeMethods.CreateWaveformI16(HandleValue, channelName, waveform.Length, waveform, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// As above for complex double samples, counted as complex elements.
        /// </summary>
        internal int CreateChannelWaveform(string channelName, ComplexDouble[] waveform)
        {
            int waveformHandle;
            int status = FgenNativeMethods.CreateWaveformComplexF64(HandleValue, channelName, waveform.Length, waveform, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// As above for double samples.
        /// </summary>
        internal int CreateChannelWaveform(string channelName, double[] waveform)
        {
            int waveformHandle;
            int status;

            status = FgenNativeMethods.CreateWaveformF64(HandleValue, channelName, waveform.Length, waveform, out waveformHandle);
            CheckStatus(status);

            return waveformHandle;
        }

        /// <summary>
        /// The driver reads the doubles from the file itself; byteOrder is passed as its integer
        /// enum value and tells it how the file's bytes are ordered.
        /// </summary>
        internal int CreateChannelWaveformDoubleFromFile(string channelName, string fileName, ByteOrder byteOrder)
        {
            int waveformHandle;

            int status = FgenNativeMethods.CreateWaveformFromFileF64(HandleValue, channelName, fileName, (int)byteOrder, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// Same file-based flow for 16-bit integer samples.
        /// </summary>
        internal int CreateChannelWaveformInt16FromFile(string channelName, string fileName, ByteOrder byteOrder)
        {
            int waveformHandle;

            int status = FgenNativeMethods.CreateWaveformFromFileI16(HandleValue, channelName, fileName, (int)byteOrder, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// Creates a waveform from an analog waveform's scaled samples and also changes the
        /// session's arbitrary sample rate to match that waveform's timing.
        /// </summary>
        internal int CreateChannelWaveform<T>(string channelName, AnalogWaveform<T> waveform)
        {
            int waveformHandle;

            // Scaled data is fetched before the sample-interval check, so a zero interval is only
            // rejected after this work is done.
            double[] scaledData = waveform.GetScaledData();
            // Guards the division below, which would give an infinite rate for a zero interval.
            if (waveform.Timing.SampleInterval.TotalSeconds == 0)
            {
                throw ExceptionBuilderBase.InvalidArgument("waveform", "The sample interval of the waveform cannot be zero.");
            }

            // The rate is the inverse of the interval, e.g. 1 µs gives 1,000,000 samples per
            // second and 4 ms gives 250.
            double sampleRate = 1.0 / waveform.Timing.SampleInterval.TotalSeconds;
            // An empty channel name applies the rate to the session, and it is set before the
            // waveform is created, so it stays changed even if creation then fails.
            SetAttributeDouble(string.Empty, FgenPropertyId.ArbSampleRate, sampleRate);
            // The count comes from SampleCount rather than scaledData.Length, so the two have to
            // agree.
            int status = FgenNativeMethods.CreateWaveformF64(HandleValue, channelName, waveform.SampleCount, scaledData, out waveformHandle);
            CheckStatus(status);

            return waveformHandle;
        }

        /// <summary>
        /// Creates a waveform from any IWaveform by converting all its elements to scaled doubles;
        /// unlike the AnalogWaveform overload it leaves the sample rate untouched.
        /// </summary>
        internal int CreateChannelWaveform<T>(string channelName, IWaveform<T> waveform)
        {
            // The empty initial value only satisfies definite assignment; the try block either
            // replaces it or throws.
            T[] preScaledData = new T[0];
            try
            {
                // Raw elements are read here only to learn the sample count.
                preScaledData = waveform.GetAllElements();
            }
            catch (ArgumentNullException)
            {
                // A null data buffer inside the waveform surfaces from GetAllElements as
                // ArgumentNullException and is rethrown as an invalid-argument error on the
                // waveform parameter.
                throw ExceptionBuilderBase.InvalidArgument("waveform", "The data inside the waveform is null.");
            }

            int numberOfSamples = preScaledData.Length;

            int waveformHandle;

            // Asks for scaled values from index 0 for the count found above, e.g. 1000 elements
            // cover indices 0 through 999.
            double[] scaledData = waveform.GetScaled(0, numberOfSamples);

            int status = FgenNativeMethods.CreateWaveformF64(HandleValue, channelName, numberOfSamples, scaledData, out waveformHandle);
            CheckStatus(status);
            return waveformHandle;
        }

        /// <summary>
        /// Moves the write position of a handle-based waveform so the next Write starts at offset
        /// from the enum-selected reference, which is passed as its integer value.
        /// </summary>
        internal void SetNextWritePosition(string channelName, int handle, WaveformWritePosition relativeTo, int offset)
        {
            int status = FgenNativeMethods.SetWaveformNextWritePosition(HandleValue, channelName, handle, (int)relativeTo, offset);
            CheckStatus(status);
        }

        /// <summary>
        /// Each Write overload sends the whole array to the waveform named by handle, choosing the
        /// native entry point by sample type and using the array length as the count. This one
        /// writes 16-bit samples.
        /// </summary>
        internal void Write(string channelName, int handle, short[] waveform)
        {
            int status = FgenNativeMethods.WriteBinary16Waveform(HandleValue, channelName, handle, waveform.Length, waveform);
            CheckStatus(status);
        }

        /// <summary>
        /// The argument order differs here, with the handle after the samples; it has to stay
        /// matched to this native function's parameter order.
        /// </summary>
        internal void Write(string channelName, int handle, ComplexDouble[] waveform)
        {
            int status = FgenNativeMethods.WriteWaveformComplexF64(HandleValue, channelName, waveform.Length, waveform, handle);
            CheckStatus(status);
        }

        /// <summary>
        /// Complex 16-bit samples, counted as complex elements.
        /// </summary>
        internal void Write(string channelName, int handle, ComplexInt16[] waveform)
        {
            int status = FgenNativeMethods.WriteComplexBinary16Waveform(HandleValue, channelName, handle, waveform.Length, waveform);
            CheckStatus(status);
        }

        /// <summary>
        /// Double samples through the plain WriteWaveform entry point.
        /// </summary>
        internal void Write(string channelName, int handle, double[] waveform)
        {
            int status = FgenNativeMethods.WriteWaveform(HandleValue, channelName, handle, waveform.Length, waveform);
            CheckStatus(status);
        }
        #endregion

        #region Wrapped Private Helpers

        /// <summary>
        /// The driver returns capabilities as one comma-separated string; trimming trailing commas
        /// first avoids an empty last element, e.g. "A,B," gives ["A","B"], while an empty string
        /// still gives one empty element.
        /// </summary>
        internal string[] GetGroupCapabilities()
        {
            return GetAttributeString(string.Empty, FgenPropertyId.GroupCapabilities).TrimEnd(',').Split(',');
        }

        /// <summary>
        /// Same parsing for the comma-separated list of supported instrument models.
        /// </summary>
        internal string[] GetSupportedInstrumentModels()
        {
            return GetAttributeString(string.Empty, FgenPropertyId.SupportedInstrumentModels).TrimEnd(',').Split(',');
        }
        #endregion

        #region Wrapped IIviFgenBase

        /// <summary>
        /// Marks every cached attribute value in the driver as invalid.
        /// </summary>
        internal void InvalidateAllAttributes()
        {
            int status = FgenNativeMethods.InvalidateAllAttributes(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Resets interchangeability checking for the session through a single native call.
        /// </summary>
        internal void ResetInterchangeCheck()
        {
            int status = FgenNativeMethods.ResetInterchangeCheck(HandleValue);
            CheckStatus(status);
        }
        #endregion

        #region Wrapped IIviDriverOperation

        /// <summary>
        /// Single native call on the session with no arguments beyond the handle.
        /// </summary>
        internal void Disable()
        {
            int status = FgenNativeMethods.Disable(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// The message buffer is a fixed 256 characters; the driver fills it along with the numeric
        /// instrument error code, and both go into the returned result.
        /// </summary>
        internal ErrorQueryResult ErrorQuery()
        {
            int errorCode;
            StringBuilder errorMessage = new StringBuilder(256);
            int status = FgenNativeMethods.ErrorQuery(HandleValue, out errorCode, errorMessage);
            CheckStatus(status);

            return new ErrorQueryResult(errorCode, errorMessage.ToString());
        }

        /// <summary>
        /// The integer is cast to the enum with no range check, so an unknown value comes back as
        /// an unnamed HardwareState.
        /// </summary>
        internal HardwareState GetHardwareState()
        {
            int hardwareState;
            int status = FgenNativeMethods.GetHardwareState(HandleValue, out hardwareState);
            CheckStatus(status);
            return (HardwareState)hardwareState;
        }

        /// <summary>
        /// Native booleans are 16-bit integers; any nonzero value becomes true.
        /// </summary>
        internal bool GetSelfCalibrationSupported()
        {
            UInt16 selfCalibrationSupported = 0;
            int status = FgenNativeMethods.GetSelfCalSupported(HandleValue, out selfCalibrationSupported);
            CheckStatus(status);
            return Convert.ToBoolean(selfCalibrationSupported);
        }

        /// <summary>
        /// The driver reports no seconds, so they are fixed at 0; values outside DateTime's ranges,
        /// such as a month of 0, make the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        internal PrecisionDateTime GetSelfCalibrationLastDateAndTime()
        {
            int year;
            int month;
            int day;
            int hour;
            int minute;
            int status = FgenNativeMethods.GetSelfCalLastDateAndTime(HandleValue, out year, out month, out day, out hour, out minute);
            CheckStatus(status);
            return new PrecisionDateTime(new DateTime(year, month, day, hour, minute, 0));
        }

        /// <summary>
        /// Temperature recorded at the last self-calibration, returned exactly as the driver
        /// reports it.
        /// </summary>
        internal double GetSelfCalibrationLastTemperature()
        {
            double temperature;
            int status = FgenNativeMethods.GetSelfCalLastTemp(HandleValue, out temperature);
            CheckStatus(status);
            return temperature;
        }

        /// <summary>
        /// The three reset methods are each one native call on the session and differ only in the
        /// entry point they use.
        /// </summary>
        internal void Reset()
        {
            int status = FgenNativeMethods.Reset(HandleValue);
            CheckStatus(status);
        }

        internal void ResetDevice()
        {
            int status = FgenNativeMethods.ResetDevice(HandleValue);
            CheckStatus(status);
        }

        internal void ResetWithDefaults()
        {
            int status = FgenNativeMethods.ResetWithDefaults(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Runs self-calibration; the call returns once the native function returns a status.
        /// </summary>
        internal void SelfCalibrate()
        {
            int status = FgenNativeMethods.SelfCal(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Same fixed 256-character buffer as ErrorQuery; the 16-bit result code is widened to int
        /// for SelfTestResult.
        /// </summary>
        internal SelfTestResult SelfTest()
        {
            Int16 selfTestResult;
            StringBuilder selfTestMessage = new StringBuilder(256);
            int status = FgenNativeMethods.SelfTest(HandleValue, out selfTestResult, selfTestMessage);
            CheckStatus(status);
            return new SelfTestResult((int)selfTestResult, selfTestMessage.ToString());
        }
        #endregion

        /// <summary>
        /// Opens a new session on resourceName; the handle wrapper is only created after the status
        /// check, so a failed open throws with _handle never set.
        /// </summary>
        internal FgenImpl(string resourceName, bool idQuery, bool reset, string optionString)
        {
            int status;
            uint instrumentHandle;

            // A null, empty or whitespace option string selects the plain Init call; any other
            // string goes through InitWithOptions.
            if (string.IsNullOrWhiteSpace(optionString))
            {
                // Booleans are passed as 16-bit 0 or 1.
                status = FgenNativeMethods.Init(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(reset), out instrumentHandle);
            }
            else
            {
                status = FgenNativeMethods.InitWithOptions(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(reset), optionString, out instrumentHandle);
            }

            // _handle does not exist yet, so the handle returned by the open call is used directly
            // for the error lookup.
            CheckStatus(instrumentHandle, status);

            // The flag here is true, while the adopting constructor below passes false for the
            // same parameter.
            _handle = new FgenHandle(new IntPtr(instrumentHandle), true);
        }

        /// <summary>
        /// Adopts an existing native session instead of opening one, after checking that it belongs
        /// to this driver.
        /// </summary>
        internal FgenImpl(IntPtr instrumentHandle)
        {
            // A zero handle is rejected before any native call.
            if (instrumentHandle.Equals(IntPtr.Zero))
            {
                throw ExceptionBuilderBase.InvalidArgument("instrumentHandle", "Invalid instrument handle.");
            }

            _handle = new FgenHandle(instrumentHandle, false);

            string prefix;
            try
            {
                // Reading the driver prefix serves as the ownership test; any exception from it,
                // of any type, is replaced by the same invalid-handle error.
                prefix = GetAttributeString(string.Empty, FgenPropertyId.SpecificDriverPrefix);
            }
            catch (Exception)
            {
                // GetAttributeString will throw if the session handle doesn't belong to this
                // instrument driver.
                throw ExceptionBuilderBase.InvalidArgument("instrumentHandle", "Invalid instrument handle.");
            }

            // Ordinal comparison is exact and case-sensitive, so a prefix differing only in case
            // is refused.
            if (!string.Equals("drateMex", prefix, StringComparison.Ordinal))
            {
                throw ExceptionBuilderBase.InvalidArgument("instrumentHandle", "This instrument handle does not belong to an DrateMex session.");
            }
        }

        #region Public Properties

        /// <summary>
        /// Every native call reaches the handle through this getter, so any call after Dispose
        /// throws ObjectDisposedException.
        /// </summary>
        internal FgenHandle Handle
        {
            get
            {
                ThrowIfDisposed();
                return _handle;
            }
        }
        #endregion

        #region Private Properties

        /// <summary>
        /// Converted on each read to the unsigned 32-bit form the native functions take.
        /// </summary>
        private uint HandleValue
        {
            get { return Handle.ToUInt32(); }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases the handle and suppresses finalization; a second call does nothing because
        /// _isDisposed is already set.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// The exception names "session" as the disposed object, whatever method triggered the
        /// check.
        /// </summary>
        internal void ThrowIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("session");
            }
        }

        /// <summary>
        /// Single native call on the session; a failing status throws through CheckStatus.
        /// </summary>
        internal void Commit()
        {
            int status = FgenNativeMethods.Commit(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Passes the channel list string to the driver unchanged.
        /// </summary>
        internal void ConfigureChannels(string channels)
        {
            int status = FgenNativeMethods.ConfigureChannels(HandleValue, channels);
            CheckStatus(status);
        }

        /// <summary>
        /// The native flag is a 16-bit integer; nonzero means done.
        /// </summary>
        internal bool IsDone()
        {
            UInt16 done = 0;
            int status = FgenNativeMethods.IsDone(HandleValue, out done);
            CheckStatus(status);

            return Convert.ToBoolean(done);
        }

        /// <summary>
        /// signalSource goes as its integer enum value; signalIdentifier and outputTerminal are
        /// passed unchanged as strings.
        /// </summary>
        internal void ExportSignal(SignalSource signalSource, string signalIdentifier, string outputTerminal)
        {
            int status = FgenNativeMethods.ExportSignal(HandleValue, (int)signalSource, signalIdentifier, outputTerminal);
            CheckStatus(status);
        }

        /// <summary>
        /// Starts generation with whatever configuration the session holds at this point.
        /// </summary>
        internal void InitiateGeneration()
        {
            int status = FgenNativeMethods.InitiateGeneration(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Stops generation through a single native call.
        /// </summary>
        internal void AbortGeneration()
        {
            int status = FgenNativeMethods.AbortGeneration(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// The limit is sent as whole milliseconds and the cast truncates, e.g. 1.5 s becomes 1500
        /// and 0.9 ms becomes 0.
        /// </summary>
        internal void WaitUntilDone(TimeSpan maxTime)
        {
            int status = FgenNativeMethods.WaitUntilDone(HandleValue, (int)maxTime.TotalMilliseconds);
            CheckStatus(status);
        }

        /// <summary>
        /// The operation mode is passed as its integer enum value for the named channel.
        /// </summary>
        internal void SetOperationMode(string channelName, OperationMode mode)
        {
            int status = FgenNativeMethods.ConfigureOperationMode(HandleValue, channelName, (int)mode);
            CheckStatus(status);
        }
        #endregion

        #region Result/Error Handling
        /// <summary>
        /// Two-call read of the session's stored error: the first call with size 0 and a null
        /// buffer returns the needed size and sets the code, and a positive size triggers a second
        /// call that fills a buffer of that size.
        /// </summary>
        private static void GetError(uint handle, out int errorCode, out string message)
        {
            message = string.Empty;

            int bufferSize = FgenNativeMethods.GetError(handle, out errorCode, 0, null);

            // A size of zero or less leaves message empty, though errorCode is still set by the
            // first call.
            if (bufferSize > 0)
            {
                StringBuilder messageStringBuilder = new StringBuilder(bufferSize);
                FgenNativeMethods.GetError(handle, out errorCode, bufferSize, messageStringBuilder);
                message = messageStringBuilder.ToString();
            }
        }

        /// <summary>
        /// Zero and positive status values return with no action; only negative values build and
        /// throw an exception.
        /// </summary>
        private static void CheckStatus(uint handle, int status)
        {
            if (status >= 0)
            {
            }
            else
            {
                int secondLevelErrorCode;
                string secondLevelErrorMessage;
                // The error stored on the session is tried first, since it can hold more detailed
                // text than the plain code lookup.
                GetError(handle, out secondLevelErrorCode, out secondLevelErrorMessage);

                // If the stored error is for a different code, the text is looked up from status
                // with ErrorMessage into a fixed 256-character buffer; after this block
                // secondLevelErrorCode equals status on both paths.
                if (secondLevelErrorCode != status)
                {
                    StringBuilder message = new StringBuilder(256);
                    FgenNativeMethods.ErrorMessage(handle, status, message);
                    secondLevelErrorMessage = message.ToString();
                    secondLevelErrorCode = status;
                }

                // With no text from either source, a generic driver exception carrying the status
                // is thrown instead.
                if (string.IsNullOrWhiteSpace(secondLevelErrorMessage))
                {
                    throw FgenExceptionBuilder.IviCDriver("Unable to get error message for error code.", status);
                }
                else
                {
                    // Maps listed negative codes to exception kinds such as invalid argument, out
                    // of range, not supported, selector name, format or invalid operation, most of
                    // them wrapping an inner driver exception that keeps the message and code; a
                    // few listed codes throw the driver exception directly.
                    switch (status)
                    {
                        case unchecked((int)0xBFFA0001): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA000C): throw FgenExceptionBuilder.OperationNotSupported(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA000D): throw FgenExceptionBuilder.OperationNotSupported(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0010): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0011): throw FgenExceptionBuilder.OperationNotSupported(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0013): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0020): throw FgenExceptionBuilder.SelectorName(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0044): throw FgenExceptionBuilder.SelectorNameRequired(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0045): throw FgenExceptionBuilder.SelectorName(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA004A): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0050): throw FgenExceptionBuilder.ArgumentOutOfRange(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0051): throw FgenExceptionBuilder.ArgumentOutOfRange(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0054): throw FgenExceptionBuilder.SelectorName(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA0062): throw FgenExceptionBuilder.SimulationSateException(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));

                        case unchecked((int)0xBFFA2001): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA2003): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA2005): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA2007): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA200A): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA200C): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));

                        case unchecked((int)0xBFFA4009): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA400B): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4010): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4013): throw FgenExceptionBuilder.MaxTimeExceeded(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4014): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4018): throw FgenExceptionBuilder.OperationNotSupported(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA406B): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4082): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4083): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4084): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4086): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4089): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA408A): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA408B): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4828): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49A3): throw FgenExceptionBuilder.ArgumentNull(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49B7): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49B8): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49B9): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49CE): throw FgenExceptionBuilder.ArgumentOutOfRange(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49D2): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA49D3): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4A0D): throw ExceptionBuilderBase.Format(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4A24): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4A32): throw FgenExceptionBuilder.SelectorName(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4A3B): throw FgenExceptionBuilder.OperationNotSupported(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4A6F): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4AA5): throw FgenExceptionBuilder.ArgumentOutOfRange(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4AA6): throw FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode);
                        case unchecked((int)0xBFFA4AC8): throw FgenExceptionBuilder.OverflowException(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4AC9): throw ExceptionBuilderBase.InvalidOperation(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4BD7): throw FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode);
                        case unchecked((int)0xBFFA4BDF): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4BE0): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4BE4): throw ExceptionBuilderBase.Format(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));
                        case unchecked((int)0xBFFA4BE8): throw ExceptionBuilderBase.Format(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));

                        case unchecked((int)0xBFFA6B9E): throw FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode);
                        case unchecked((int)0xBFFA6B9F): throw FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode);
                        case unchecked((int)0xBFFA6D3B): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));

                        case unchecked((int)0xBFFF0011): throw FgenExceptionBuilder.InvalidArgument(secondLevelErrorMessage, FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, secondLevelErrorCode));

                        // Codes not listed above become a plain driver exception with the message
                        // and status.
                        default: throw FgenExceptionBuilder.IviCDriver(secondLevelErrorMessage, status);
                    }
                }
            }
        }

        // This function is here so that the arguments don't need to be specified in the actual methods
        private void CheckStatus(int status)
        {
            // Goes through HandleValue, so it also throws ObjectDisposedException if reached after
            // Dispose.
            CheckStatus(this.HandleValue, status);
        }

        /// <summary>
        /// Runs its body only once; the handle wrapper is released only when disposing is true, so
        /// a false call just marks the object disposed.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // Handle is read while _isDisposed is still false, so its guard passes here.
                if (disposing && Handle != null)
                {
                    _handle.Dispose();
                }

                _isDisposed = true;
            }
        }

        #endregion

        #region attribute code

        /// <summary>
        /// Two-call read of the channel name at index: the first call with size 0 returns the
        /// needed buffer size, and the second fills a buffer of that size.
        /// </summary>
        internal string GetChannelName(int index)
        {
            int bufferSize = FgenNativeMethods.GetChannelName(HandleValue, index, 0, null);

            // A negative result is an error code and CheckStatus throws; a result of exactly zero
            // returns an empty string.
            if (bufferSize <= 0)
            {
                CheckStatus(bufferSize);
                return string.Empty;
            }

            StringBuilder channelName = new StringBuilder(bufferSize);
            int status = FgenNativeMethods.GetChannelName(HandleValue, index, bufferSize, channelName);
            CheckStatus(status);

            return channelName.ToString();
        }

        /// <summary>
        /// Enables the channel's analog filter with the given correction frequency.
        /// </summary>
        internal void EnableAnalogFilter(string channelName, double filterCorrectionFrequency)
        {
            int status = FgenNativeMethods.EnableAnalogFilter(HandleValue, channelName, filterCorrectionFrequency);
            CheckStatus(status);
        }

        /// <summary>
        /// Each typed getter reads one attribute by id for channelName, an empty name addressing
        /// the session as a whole as the calls in this class do; this one reads 64-bit integers.
        /// </summary>
        internal Int64 GetAttributeInt64(string channelName, FgenPropertyId attributeId)
        {
            Int64 attributeValue;
            int status = FgenNativeMethods.GetAttributeViInt64(HandleValue, channelName, attributeId, out attributeValue);
            CheckStatus(status);
            return attributeValue;
        }

        internal int GetAttributeInt32(string channelName, FgenPropertyId attributeId)
        {
            int attributeValue;
            int status = FgenNativeMethods.GetAttributeViInt32(HandleValue, channelName, attributeId, out attributeValue);
            CheckStatus(status);
            return attributeValue;
        }

        internal double GetAttributeDouble(string channelName, FgenPropertyId attributeId)
        {
            double attributeValue;
            int status = FgenNativeMethods.GetAttributeViReal64(HandleValue, channelName, attributeId, out attributeValue);
            CheckStatus(status);
            return attributeValue;
        }

        /// <summary>
        /// Same two-call sizing as GetChannelName: a negative size throws, zero gives an empty
        /// string, and a positive size allocates the buffer for the second call.
        /// </summary>
        internal string GetAttributeString(string channelName, FgenPropertyId attributeId)
        {
            int bufferSize = FgenNativeMethods.GetAttributeViString(HandleValue, channelName, attributeId, 0, null);

            if (bufferSize <= 0)
            {
                CheckStatus(bufferSize);
                return string.Empty;
            }

            StringBuilder attributeValue = new StringBuilder(bufferSize);
            int status = FgenNativeMethods.GetAttributeViString(HandleValue, channelName, attributeId, bufferSize, attributeValue);
            CheckStatus(status);

            return attributeValue.ToString();
        }

        /// <summary>
        /// Native booleans are 16-bit integers; any nonzero value becomes true.
        /// </summary>
        internal Boolean GetAttributeBoolean(string channelName, FgenPropertyId attributeId)
        {
            ushort attributeValue;
            int status = FgenNativeMethods.GetAttributeViBoolean(HandleValue, channelName, attributeId, out attributeValue);
            CheckStatus(status);
            return Convert.ToBoolean(attributeValue);
        }

        /// <summary>
        /// Returns the attribute's session value as a raw unsigned integer.
        /// </summary>
        internal uint GetAttributeSession(string channelName, FgenPropertyId attributeId)
        {
            uint attributeValue;
            int status = FgenNativeMethods.GetAttributeViSession(HandleValue, channelName, attributeId, out attributeValue);
            CheckStatus(status);
            return attributeValue;
        }

        /// <summary>
        /// The setters mirror the getters, one native entry point per value type, each passing the
        /// value unchanged.
        /// </summary>
        internal void SetAttributeInt64(string channelName, FgenPropertyId attributeId, Int64 value)
        {
            int status = FgenNativeMethods.SetAttributeViInt64(HandleValue, channelName, attributeId, value);
            CheckStatus(status);
        }

        internal void SetAttributeInt32(string channelName, FgenPropertyId attributeId, int value)
        {
            int status = FgenNativeMethods.SetAttributeViInt32(HandleValue, channelName, attributeId, value);
            CheckStatus(status);
        }

        internal void SetAttributeDouble(string channelName, FgenPropertyId attributeId, double value)
        {
            int status = FgenNativeMethods.SetAttributeViReal64(HandleValue, channelName, attributeId, value);
            CheckStatus(status);
        }

        internal void SetAttributeString(string channelName, FgenPropertyId attributeId, string value)
        {
            int status = FgenNativeMethods.SetAttributeViString(HandleValue, channelName, attributeId, value);
            CheckStatus(status);
        }

        internal void SetAttributeBoolean(string channelName, FgenPropertyId attributeId, bool value)
        {
            // The bool is sent as a 16-bit 1 or 0.
            int status = FgenNativeMethods.SetAttributeViBoolean(HandleValue, channelName, attributeId, Convert.ToUInt16(value));
            CheckStatus(status);
        }

        internal void SetAttributeSession(string channelName, FgenPropertyId attributeId, uint value)
        {
            int status = FgenNativeMethods.SetAttributeViSession(HandleValue, channelName, attributeId, value);
            CheckStatus(status);
        }

        /// <summary>
        /// The delay is sent as seconds in a double, e.g. 10 ns becomes 1e-8, so precision beyond a
        /// double is lost.
        /// </summary>
        public void AdjustRelativeDelay(PrecisionTimeSpan time)
        {
            int status = FgenNativeMethods.AdjustSampleClockRelativeDelay(HandleValue, time.TotalSeconds);
            CheckStatus(status);
        }
        #endregion

        #region standard functions

        /// <summary>
        /// Clears the user-defined standard waveform on the channel.
        /// </summary>
        internal void ClearUserStandardWaveform(string channelName)
        {
            int status = FgenNativeMethods.ClearUserStandardWaveform(HandleValue, channelName);
            CheckStatus(status);
        }

        /// <summary>
        /// The waveform function enum is passed as its integer value together with amplitude, DC
        /// offset, frequency and start phase in that order.
        /// </summary>
        internal void ConfigureStandardWaveform(string channelName, StandardWaveform waveformFunction, double amplitude, double dcOffset, double frequency, double startPhase)
        {
            int status = FgenNativeMethods.ConfigureStandardWaveform(HandleValue, channelName, (int)waveformFunction, amplitude, dcOffset, frequency, startPhase);
            CheckStatus(status);
        }

        /// <summary>
        /// The count is data.Length, so a null array throws NullReferenceException before the
        /// native call.
        /// </summary>
        internal void DefineUserStandardWaveform(string channelName, double[] data)
        {
            int status = FgenNativeMethods.DefineUserStandardWaveform(HandleValue, channelName, data.Length, data);
            CheckStatus(status);
        }
        #endregion
    }
}
