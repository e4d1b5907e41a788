/*
 * Wraps an external-calibration handle in a disposable session object. Each public device method
 * checks that the session is still open and then passes its arguments to one matching call on that
 * handle, converting public enums, bools and 64-bit channel numbers into the forms the handle
 * takes. The Get...AdjustmentPoints methods return whatever array the handle writes to their out
 * parameter. The session ends in one of two ways: SaveChangesAndDispose closes the handle with the
 * Commit action, while Dispose and the finalizer close it with Cancel. A per-instance lock and a
 * disposed flag mean closing is attempted at most once, whichever path gets there first, and each
 * device call made after that throws ObjectDisposedException.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Derives from MarshalByRefObject, so code in another application domain reaches a session
	/// through a proxy rather than a copy. It implements IDisposable with a finalizer as a
	/// backstop. No method keeps calibration state of its own: everything except the disposed flag
	/// lives behind m_handle.
	/// </summary>
	public class ExternalCalibrationSession : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// Runs only if neither Dispose nor SaveChangesAndDispose suppressed finalization. Passing
		/// false still routes to CancelAndCloseHandle, so a session that was never committed has
		/// its adjustments cancelled rather than saved.
		/// </summary>
		~ExternalCalibrationSession()
		{
			Dispose(false);
		}

		/// <summary>
		/// Discards the session's adjustments, because Dispose(true) closes the handle with Cancel.
		/// To keep the adjustments, call SaveChangesAndDispose instead. Once either of them has
		/// run, the other finds the session closed and does nothing.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// Reached only if Dispose(true) returns normally. If closing throws, the finalizer
			// stays registered, but when it later runs it finds m_disposed already set and does
			// nothing.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Set once by the constructor and never reassigned. Every device method forwards through
		/// it, and CloseHandle ends it with either Commit or Cancel. The constructor does not check
		/// it for null.
		/// </summary>
		Api.Internal.IDaqCal m_handle;


		//  Private data.
		private bool m_disposed;
		/// <summary>
		/// Guards the check-then-set of m_disposed in SaveChangesAndDispose and
		/// CancelAndCloseHandle, so two closing paths on different threads cannot both call
		/// CloseHandle. ThrowIfDisposed reads the flag without taking this lock.
		/// </summary>
		private object m_lock;


		//  Constructors.
		internal ExternalCalibrationSession(Api.Internal.IDaqCal h)
		{
			// Once stored, the handle belongs to the session: closing it through CloseExtCal
			// happens only inside this class.
			m_handle = h;

			// A new session starts open. Only the two closing paths set this to true, and nothing
			// sets it back, so a closed session cannot be reused.
			m_disposed = false;
			// Each session gets its own lock object, so closing one session never blocks another.
			m_lock = new object();
		}

		#region DSA AO Timebase

		/// <summary>
		/// Returns the frequency the handle writes to its out parameter, unchanged and with no
		/// range check.
		/// </summary>
		public double SetupDsaAOTimebase()
		{
			ThrowIfDisposed();

			double frequency;
			m_handle.SetupDSAAOTimebaseCal(out frequency);
			return frequency;
		}

		/// <summary>
		/// Forwards the caller's measured frequency and reports, through calibrationComplete,
		/// whether the handle's integer result was nonzero. The method itself does not loop, so any
		/// repetition until completion is up to the caller.
		/// </summary>
		public void AdjustDsaAOTimebase(double measuredFrequency, out bool calibrationComplete)
		{
			ThrowIfDisposed();

			byte bcalibrationComplete;
			Int32 retVal;
			m_handle.AdjustDSAAOTimebaseCal(measuredFrequency, out retVal);
			// Any nonzero result counts as complete. For example, 0 gives byte 0 and false, while
			// 1, 5 or -1 all give byte 1 and true.
			bcalibrationComplete = (retVal != 0) ? (byte)1 : (byte)0;
			calibrationComplete = bcalibrationComplete != 0;
		}


		#endregion DSA AO Timebase

		#region E Series

		/// <summary>
		/// Also the target of AdjustSCBaseboard, so a change here affects both entry points.
		/// </summary>
		public void AdjustESeries(double referenceVoltage)
		{
			ThrowIfDisposed();

			// The reference voltage goes through unchanged; this class does not check its sign or
			// range.
			m_handle.ESeriesCalAdjust(referenceVoltage);
		}


		#endregion E Series

		#region AO Series

		/// <summary>
		/// Takes the same single reference-voltage argument as the series adjustments around it,
		/// but goes to its own handle call, AOSeriesCalAdjust.
		/// </summary>
		public void AdjustAOSeries(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.AOSeriesCalAdjust(referenceVoltage);
		}

		#endregion AO Series

		#region SC Series

		/// <summary>
		/// Has no disposed check of its own. It relies on the check inside AdjustESeries and sends
		/// the reference voltage to the same ESeriesCalAdjust call.
		/// </summary>
		public void AdjustSCBaseboard(double referenceVoltage)
		{
			AdjustESeries(referenceVoltage);
		}

		#endregion SC Series

		#region DSA AI	

		/// <summary>
		/// The public AICoupling value is cast to the handle's coupling type by its number, so the
		/// two enums must keep matching numeric values. An AICoupling value outside the defined
		/// ones passes through the cast unchanged.
		/// </summary>
		public void AdjustDsaAI(AICoupling coupling, double gain, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.AdjustDSAAICalWithGainAndCoupling(
				(Api.Internal.Coupling1)coupling,
				gain,
				referenceVoltage);
		}

		/// <summary>
		/// The handle takes an integer flag, so the bool is sent as 1 when the inputs are shorted
		/// and 0 otherwise.
		/// </summary>
		public void AdjustDsaAI(double referenceVoltage, [MarshalAs(UnmanagedType.U1)] bool inputsShorted)
		{
			ThrowIfDisposed();

			m_handle.AdjustDSAAICalEx(referenceVoltage, inputsShorted ? 1 : 0);
		}

		/// <summary>
		/// Shorthand for the two-argument overload with inputsShorted false, so it sends flag 0 to
		/// AdjustDSAAICalEx. The disposed check happens in that overload.
		/// </summary>
		public void AdjustDsaAI(double referenceVoltage)
		{
			AdjustDsaAI(referenceVoltage, false);
		}

		#endregion DSA AI	

		#region DSA AO

		/// <summary>
		/// channel is accepted as Int64 and narrowed with Convert.ToUInt32, which throws
		/// OverflowException below 0 or above 4294967295. For example, 7 passes as 7u, while -1
		/// throws after the disposed check but before the handle is called. The four voltages and
		/// the gain go through unchanged.
		/// </summary>
		public void AdjustDsaAO(Int64 channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting)
		{
			ThrowIfDisposed();

			m_handle.AdjustDSAAOCal(
				Convert.ToUInt32(channel),
				requestedLowVoltage,
				actualLowVoltage,
				requestedHighVoltage,
				actualHighVoltage,
				gainSetting);
		}

		#endregion DSA AO

		#region DSA -- 4610

		/// <summary>
		/// Passes the channel string, gain and offset straight through. Nothing here validates the
		/// string, so what happens with an empty or null value depends on the handle.
		/// </summary>
		public void AdjustDsa4610(String physicalChannels, double gain, double offset)
		{
			ThrowIfDisposed();

			m_handle.Adjust4610Cal(
				physicalChannels,
				gain,
				offset);
		}

		#endregion DSA -- 4610

		#region DSA Timebase

		/// <summary>
		/// Forwards a single reference frequency with no range or sign check here.
		/// </summary>
		public void AdjustDsaTimebase(double referenceFrequency)
		{
			ThrowIfDisposed();

			m_handle.AdjustDSATimebaseCal(referenceFrequency);
		}

		#endregion DSA Timebase

		#region S Series

		/// <summary>
		/// Each ...SeriesCalAdjust wrapper has the same shape: a disposed check, then one
		/// forwarding call, with no checks on the argument.
		/// </summary>
		public void AdjustSSeries(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.SSeriesCalAdjust(referenceVoltage);
		}

		#endregion S Series

		#region M Series

		/// <summary>
		/// Called directly and also by Adjust9204, Adjust9205, Adjust9206 and Adjust15100, which
		/// all pass their value here unchanged. Its disposed check is the only one those four get.
		/// </summary>
		public void AdjustMSeries(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.MSeriesCalAdjust(referenceVoltage);
		}

		#endregion M Series

		#region X Series

		/// <summary>
		/// No other method in this class delegates to this one, unlike AdjustMSeries and
		/// AdjustESeries.
		/// </summary>
		public void AdjustXSeries(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.XSeriesCalAdjust(referenceVoltage);
		}

		#endregion X Series

		#region 64xx Series

		/// <summary>
		/// Forwards only a reference voltage. Any earlier setup the handle might expect is not
		/// enforced by this class, which keeps no record of previous calls.
		/// </summary>
		public void Adjust64xx(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust64xxCal(referenceVoltage);
		}

		#endregion 64xx Series

		#region 4204

		/// <summary>
		/// sampleAndHoldEnabled is sent to the handle as the integer 1 or 0. The channel string,
		/// cutoff frequency and reference voltage go through in the order they are declared.
		/// </summary>
		public void Adjust4204(String physicalChannels, double lowpassFilterCutoffFrequency, [MarshalAs(UnmanagedType.U1)]bool sampleAndHoldEnabled, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4204Cal(
				physicalChannels,
				lowpassFilterCutoffFrequency,
				sampleAndHoldEnabled ? 1 : 0,
				referenceVoltage);
		}


		#endregion 4204

		#region 4220

		/// <summary>
		/// Three arguments pass through unchanged: the channel string, a gain and a reference
		/// voltage.
		/// </summary>
		public void Adjust4220(String physicalChannels, double gain, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4220Cal(
				physicalChannels,
				gain,
				referenceVoltage);
		}


		#endregion 4220

		#region 4224

		/// <summary>
		/// Same argument shape as Adjust4220 and Adjust4225, but each of the three goes to its own
		/// handle call.
		/// </summary>
		public void Adjust4224(String physicalChannels, double gain, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4224Cal(
				physicalChannels,
				gain,
				referenceVoltage);
		}

		/// <summary>
		/// Callers compiling against this method get a deprecation warning, not an error, because
		/// the attribute sets no error flag. The method still forwards to Adjust4225Cal.
		/// </summary>
		[Obsolete("The Adjust4225 method is deprecated.")]
        public void Adjust4225(String physicalChannels, double gain, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4225Cal(
				physicalChannels,
				gain,
				referenceVoltage);
		}

		#endregion 4224

		#region TIO Timebase

		/// <summary>
		/// Forwards the reference frequency unchanged. AdjustDsaTimebase has the same argument
		/// shape but goes to a different handle call.
		/// </summary>
		public void AdjustTioTimebase(double referenceFrequency)
		{
			ThrowIfDisposed();

			m_handle.AdjustTIOTimebaseCal(referenceFrequency);
		}

		#endregion TIO Timebase

		#region 4339

		/// <summary>
		/// calibrationMode is cast to the handle's mode type by its number. The handle receives the
		/// mode first, then rangeMaximum ahead of rangeMinimum, then excitation, so when editing
		/// this call keep each value in the position it occupies now. The double casts do not
		/// change the values.
		/// </summary>
		public void Setup4339(String physicalChannels, double rangeMinimum, double rangeMaximum, double excitationVoltage, CalibrationMode4339 calibrationMode)
		{
			ThrowIfDisposed();

			m_handle.Setup4339Cal(
				physicalChannels,
				(Api.Internal.CalibrationMode1)calibrationMode,
				(double)rangeMaximum,
				(double)rangeMinimum,
				(double)excitationVoltage);
		}

		/// <summary>
		/// Takes no arguments. The array comes from the handle's out parameter and is returned as
		/// the same reference, with no copy made here.
		/// </summary>
		public double[] Get4339AdjustmentPoints()
		{
			ThrowIfDisposed();

			double[] adjustmentPoints = null;
			m_handle.Get4339CalAdjustPoints(out adjustmentPoints);
			return adjustmentPoints;
		}

		/// <summary>
		/// Sends only the reference voltage. The channels and mode given to Setup4339 are not
		/// stored by this class.
		/// </summary>
		public void Adjust4339(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4339Cal(referenceVoltage);
		}

		#endregion 4339

		#region 4357

		/// <summary>
		/// Unlike the other methods that take arrays or strings, this one checks referenceValues
		/// for null before calling the handle. An empty array is not rejected here, and
		/// physicalChannels is not checked.
		/// </summary>
		public void Adjust4357(string physicalChannels, double[] referenceValues)
		{
			ThrowIfDisposed();

			if (referenceValues == null)
			{
				// The disposed check runs first, so on a closed session a null array produces
				// ObjectDisposedException rather than this null-argument error.
				throw ExceptionBuilder.ArgumentNull("referenceValues");
			}
			m_handle.Adjust4357Cal(
				physicalChannels,
				referenceValues);
		}

		#endregion 4357


		#region 4463

		/// <summary>
		/// Forwards the channel string and reference voltage as given.
		/// </summary>
		public void AdjustDsa4463(string physicalChannels, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4463Cal(
				physicalChannels,
				referenceVoltage);
		}

		#endregion 4463


		#region 4463 Get Calibration Points

		/// <summary>
		/// terminalConfiguration is cast by its number to the handle's terminal-configuration type,
		/// and gain goes through unchanged. The handle's out array is returned as it is.
		/// </summary>
		public double[] GetDsa4463AdjustmentPoints(CalibrationInputTerminalConfiguration4463 terminalConfiguration, double gain)
		{
			ThrowIfDisposed();

			double[] adjustmentPoints = null;
			m_handle.Get4463AdjustPoints(
				(Api.Internal.CalibrationTerminalConfig)terminalConfiguration,
				gain,
				out adjustmentPoints);
			return adjustmentPoints;
		}

		#endregion 4463 Get Calibration Points


		#region 4463 Setup

		/// <summary>
		/// Uses the same enum cast as GetDsa4463AdjustmentPoints, so one
		/// CalibrationInputTerminalConfiguration4463 value reaches the handle as the same number in
		/// both calls.
		/// </summary>
		public void SetupDsa4463(string physicalChannels, CalibrationInputTerminalConfiguration4463 terminalConfiguration, double gain, double outputVoltage)
		{
			ThrowIfDisposed();

			m_handle.Setup4463Cal(
				physicalChannels,
				(Api.Internal.CalibrationTerminalConfig)terminalConfiguration,
				gain,
				outputVoltage);
		}

		#endregion 4463 Setup


		#region DSA 4480 Series calibration

		/// <summary>
		/// This family has only a setup call in this class. The calibrationMode enum is cast by its
		/// number to the handle's second mode type.
		/// </summary>
		public void SetupDsa4480(string physicalChannels, CalibrationMode4480 calibrationMode)
		{
			ThrowIfDisposed();

			m_handle.Setup4480Cal(
				physicalChannels,
				(Api.Internal.CalibrationMode2)calibrationMode);
		}


		#endregion DSA 4480 Series calibration


		#region 1102

		/// <summary>
		/// From here on, most families follow one pattern. A Setup method sends channels and a
		/// setting to the handle, and an Adjust method sends a reference and a measured value. The
		/// class keeps no state between the two calls, so it does not enforce that setup came
		/// first.
		/// </summary>
		public void Setup1102(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1102Cal(
				physicalChannels,
				gain);
		}

		/// <summary>
		/// Both doubles go through unchanged and in declared order: the reference first, then the
		/// measured output.
		/// </summary>
		public void Adjust1102(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1102Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1102


		#region 1104

		/// <summary>
		/// Takes only the channel string, with no gain, unlike Setup1102.
		/// </summary>
		public void Setup1104(String physicalChannels)
		{
			ThrowIfDisposed();

			m_handle.Setup1104Cal(
				physicalChannels);
		}

		/// <summary>
		/// Same reference-and-measured pair as Adjust1102, sent to this family's own handle call.
		/// </summary>
		public void Adjust1104(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1104Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1104


		#region 1112

		/// <summary>
		/// Channel-only setup, like Setup1104.
		/// </summary>
		public void Setup1112(String physicalChannels)
		{
			ThrowIfDisposed();

			m_handle.Setup1112Cal(
				physicalChannels);
		}

		public void Adjust1112(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1112Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1112


		#region 1122

		/// <summary>
		/// Channels and gain go through unchanged.
		/// </summary>
		public void Setup1122(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1122Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1122(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1122Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1122


		#region 1125

		/// <summary>
		/// Same shape as Setup1122, sent to this family's own handle call.
		/// </summary>
		public void Setup1125(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1125Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1125(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1125Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1125


		#region 1520

		/// <summary>
		/// Channels and gain are forwarded, with no check that the gain is positive or nonzero.
		/// </summary>
		public void Setup1520(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1520Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1520(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1520Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1520


		#region 1521

		/// <summary>
		/// Setup with channels only and no gain argument.
		/// </summary>
		public void Setup1521(String physicalChannels)
		{
			ThrowIfDisposed();

			m_handle.Setup1521Cal(
				physicalChannels);
		}

		public void Adjust1521(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1521Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1521


		#region 1124

		/// <summary>
		/// Marked not CLS-compliant because UInt32 is not a CLS type. Callers in languages without
		/// unsigned integers can use the Int64 overload below.
		/// </summary>
		[CLSCompliant(false)]
		public void Setup1124(String physicalChannels, Scxi1124Range range, UInt32 dacValue)
		{
			ThrowIfDisposed();

			// range is cast by its number to the handle's range type, and dacValue goes through
			// unchanged.
			m_handle.Setup1124Cal(
				physicalChannels,
				(Api.Internal.SCXI1124Range)range,
				dacValue);
		}

		/// <summary>
		/// The Int64 overload narrows dacValue with Convert.ToUInt32. Values from 0 through
		/// 4294967295 pass, so 4096 becomes 4096u, and anything else throws OverflowException after
		/// the disposed check but before the handle call.
		/// </summary>
		public void Setup1124(String physicalChannels, Scxi1124Range range, Int64 dacValue)
		{
			ThrowIfDisposed();

			m_handle.Setup1124Cal(
				physicalChannels,
				(Api.Internal.SCXI1124Range)range,
				Convert.ToUInt32(dacValue));
		}

		/// <summary>
		/// Takes only a measured output, without the reference value most other Adjust methods here
		/// send.
		/// </summary>
		public void Adjust1124(double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1124Cal(
				measuredOutput);
		}

		#endregion 1124


		#region 1502

		/// <summary>
		/// Channels and gain are forwarded unchanged.
		/// </summary>
		public void Setup1502(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1502Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1502(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1502Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1502


		#region 1503

		/// <summary>
		/// Same setup shape as Setup1502.
		/// </summary>
		public void Setup1503(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1503Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1503(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1503Cal(
				referenceVoltage,
				measuredOutput);
		}

		/// <summary>
		/// Separate from Adjust1503: it names the channels again and sends one measured current
		/// instead of a reference-and-measured pair.
		/// </summary>
		public void Adjust1503Current(String physicalChannels, double measuredCurrent)
		{
			ThrowIfDisposed();

			m_handle.Adjust1503CurrentCal(
				physicalChannels,
				measuredCurrent);
		}

		#endregion 1503


		#region 153x

		/// <summary>
		/// Channels and gain are forwarded unchanged.
		/// </summary>
		public void Setup153x(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup153xCal(
				physicalChannels,
				gain);
		}

		public void Adjust153x(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust153xCal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 153x


		#region 1540

		/// <summary>
		/// Channels, an RMS excitation value and an excitation frequency are passed in declared
		/// order, with no range checks.
		/// </summary>
		public void Setup1540(String physicalChannels, double excitationRmsValue, double excitationFrequency)
		{
			ThrowIfDisposed();

			m_handle.Setup1540Cal(
				physicalChannels,
				excitationRmsValue,
				excitationFrequency);
		}

		/// <summary>
		/// calibrationSource is cast by its number to the handle's input-source type. The two
		/// doubles go through unchanged.
		/// </summary>
		public void Adjust1540(double referenceVoltage, double measuredOutput, InputCalibrationSource calibrationSource)
		{
			ThrowIfDisposed();

			m_handle.Adjust1540Cal(
				referenceVoltage,
				measuredOutput,
				(Api.Internal.InputCalSource)calibrationSource);
		}


		#endregion 1540


		#region 1126

		/// <summary>
		/// Sends an upper frequency limit rather than a gain.
		/// </summary>
		public void Setup1126(String physicalChannels, double upperFrequencyLimit)
		{
			ThrowIfDisposed();

			m_handle.Setup1126Cal(
				physicalChannels,
				upperFrequencyLimit);
		}

		/// <summary>
		/// Its first argument is a reference frequency, not a voltage; both values go through
		/// unchanged.
		/// </summary>
		public void Adjust1126(double referenceFrequency, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1126Cal(
				referenceFrequency,
				measuredOutput);
		}

		#endregion 1126


		#region 1141

		/// <summary>
		/// Channels and gain are forwarded unchanged.
		/// </summary>
		public void Setup1141(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1141Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1141(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1141Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1141


		#region 1142

		/// <summary>
		/// Same setup shape as Setup1141.
		/// </summary>
		public void Setup1142(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1142Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1142(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1142Cal(
				referenceVoltage,
				measuredOutput);
		}

		#endregion 1142


		#region 1143

		/// <summary>
		/// Same setup shape as Setup1141 and Setup1142, each going to its own handle call.
		/// </summary>
		public void Setup1143(String physicalChannels, double gain)
		{
			ThrowIfDisposed();

			m_handle.Setup1143Cal(
				physicalChannels,
				gain);
		}

		public void Adjust1143(double referenceVoltage, double measuredOutput)
		{
			ThrowIfDisposed();

			m_handle.Adjust1143Cal(
				referenceVoltage,
				measuredOutput);
		}


		#endregion 1143


		#region 433x

		/// <summary>
		/// Channels and an excitation voltage are forwarded unchanged.
		/// </summary>
		public void Setup433x(String physicalChannels, double excitationVoltage)
		{
			ThrowIfDisposed();

			m_handle.Setup433xCal(
				physicalChannels,
				excitationVoltage);
		}

		/// <summary>
		/// shuntLocation is cast by its number to the handle's shunt-location type, after the two
		/// doubles.
		/// </summary>
		public void Adjust433x(double referenceVoltage, double referenceExcitation, ShuntElementLocation shuntLocation)
		{
			ThrowIfDisposed();

			m_handle.Adjust433xCal(
				referenceVoltage,
				referenceExcitation,
				(Api.Internal.ShuntElementLocation)shuntLocation);
		}


		#endregion 433x


		#region 4300

		/// <summary>
		/// Reference voltage only, with no channel argument.
		/// </summary>
		public void Adjust4300(double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4300Cal(
				referenceVoltage);
		}


		#endregion 4300


		#region 4353

		/// <summary>
		/// Channels and reference voltage are forwarded as given.
		/// </summary>
		public void Adjust4353(String physicalChannels, double referenceVoltage)
		{
			ThrowIfDisposed();

			m_handle.Adjust4353Cal(
				physicalChannels,
				referenceVoltage);
		}

		#endregion 4353

		#region 4322

		/// <summary>
		/// outputType is cast by its number to the handle's output-channel type, between the
		/// channels and the output value.
		/// </summary>
		public void Setup4322(String physicalChannels, AOOutputType outputType, double outputValue)
		{
			ThrowIfDisposed();

			m_handle.Setup4322Cal(
				physicalChannels,
				(Api.Internal.CalibrationOutputChannelType)outputType,
				outputValue);
		}

		/// <summary>
		/// The channel string and reference value go through unchanged.
		/// </summary>
		public void Adjust4322(String physicalChannels, double referenceValue)
		{
			ThrowIfDisposed();

			m_handle.Adjust4322Cal(
				physicalChannels,
				referenceValue);
		}

		/// <summary>
		/// Uses the same AOOutputType cast as Setup4322, so one public value reaches the handle as
		/// the same number in both calls.
		/// </summary>
		public double[] Get4322AdjustmentPoints(AOOutputType outputType)
		{
			double[] adjustmentPoints = null;
			ThrowIfDisposed();
			m_handle.Get4322CalAdjustPoints(
				(Api.Internal.CalibrationOutputChannelType)outputType,
				out adjustmentPoints);

			return adjustmentPoints;
		}



		#endregion 4322

		#region CSeries

        /// <summary>
        /// Forwards a temperature with no unit conversion or range check in this class.
        /// </summary>
        public void CSeriesSetCalibrationTemperature(double temperature)
        {
            ThrowIfDisposed();

            m_handle.CSeriesSetCalTemp(temperature);
        }
        #endregion CSeries

        #region DSA

        /// <summary>
        /// Same forwarding as CSeriesSetCalibrationTemperature, but to the DSA handle call.
        /// </summary>
        public void DsaSetCalibrationTemperature(double temperature)
        {
            ThrowIfDisposed();

            m_handle.DSASetCalTemp(temperature);
        }
        #endregion DSA

        #region SCExpress

        /// <summary>
        /// Both strings are forwarded as given. The class does not record which channels were
        /// connected.
        /// </summary>
        public void ConnectSCExpressCalibrationAccessoryChannels(String physicalChannels, String connection)
        {
            ThrowIfDisposed();

            m_handle.ConnectSCExpressCalAccChans(physicalChannels, connection);
        }
		
        /// <summary>
        /// Takes no arguments, so what gets disconnected is decided by the handle, not by this
        /// class.
        /// </summary>
        public void DisconnectSCExpressCalibrationAccessoryChannels()
        {
            ThrowIfDisposed();

            m_handle.DisconnectSCExpressCalAccChans();
        }
		
        /// <summary>
        /// The volts-per-volt value is forwarded unchanged.
        /// </summary>
        public void SetSCExpressCalibrationAccessoryBridgeOutput(double voltsPerVolt)
        {
            ThrowIfDisposed();

            m_handle.SetSCExpressCalAccBridgeOutput(voltsPerVolt);
        }
        #endregion SCExpress

        #region 9201

        /// <summary>
        /// Takes no arguments here, so the array comes entirely from the handle's out parameter.
        /// </summary>
        public double[] Get9201AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9201CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }


        /// <summary>
        /// The channel string and value are forwarded unchanged.
        /// </summary>
        public void Adjust9201(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9201Cal(
                physicalChannels,
                value);
        }

        #endregion

        #region 9202

        /// <summary>
        /// Same getter shape as Get9201AdjustmentPoints, with no arguments.
        /// </summary>
        public double[] Get9202AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9202CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }


        public void Adjust9202(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9202Cal(
                physicalChannels,
                value);
        }

        #endregion 9202

        #region 9203

        /// <summary>
        /// The range bounds are sent in declared order: minimum, then maximum.
        /// </summary>
        public double[] Get9203AdjustmentPoints(double rangeMinimum, double rangeMaximum)
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9203CalAdjustPoints(
                rangeMinimum,
                rangeMaximum,
                out adjustmentPoints);

            return adjustmentPoints;
        }


        /// <summary>
        /// Sends the same range pair as the getter, plus the value.
        /// </summary>
        public void Adjust9203Gain(String physicalChannels, double rangeMinimum, double rangeMaximum, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9203GainCal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum,
                value);
        }

        /// <summary>
        /// The offset adjustment sends channels and range but no value.
        /// </summary>
        public void Adjust9203Offset(String physicalChannels, double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Adjust9203OffsetCal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum);
        }

        #endregion 9203

        #region 9204

        /// <summary>
        /// Has no check of its own. It delegates to AdjustMSeries, which performs the disposed
        /// check and calls MSeriesCalAdjust with the same value.
        /// </summary>
        public void Adjust9204(Double value)
        {
            AdjustMSeries(value);
        }

        #endregion 9204

        #region 9205

        /// <summary>
        /// Same delegation as Adjust9204, so both send identical calls to the handle.
        /// </summary>
        public void Adjust9205(Double value)
        {
            AdjustMSeries(value);
        }

        #endregion 9205

        #region 9206

        /// <summary>
        /// Same delegation as Adjust9204 and Adjust9205.
        /// </summary>
        public void Adjust9206(Double value)
        {
            AdjustMSeries(value);
        }

        #endregion 9206

        #region 9207

        /// <summary>
        /// Unlike most getters, this one takes the channel string and sends it to the handle.
        /// </summary>
        public double[] Get9207AdjustmentPoints(String physicalChannels)
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9207CalAdjustPoints(
                physicalChannels,
                out adjustmentPoints);

            return adjustmentPoints;
        }

        /// <summary>
        /// The gain step sends a value, while Adjust9207Offset sends channels only. The class
        /// enforces no order between them.
        /// </summary>
        public void Adjust9207Gain(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9207GainCal(
                physicalChannels,
                value);
        }

        public void Adjust9207Offset(String physicalChannels)
        {
            ThrowIfDisposed();

            m_handle.Adjust9207OffsetCal(
                physicalChannels);
        }

        #endregion 9207

        #region 9208

        /// <summary>
        /// Same gain-and-offset family shape as 9207, except that this getter takes no channels.
        /// </summary>
        public double[] Get9208AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9208CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9208Gain(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9208GainCal(
                physicalChannels,
                value);
        }

        public void Adjust9208Offset(String physicalChannels)
        {
            ThrowIfDisposed();

            m_handle.Adjust9208OffsetCal(
                physicalChannels);
        }

        #endregion 9208

        #region 9209

        /// <summary>
        /// Takes no arguments; the returned array is the handle's out value.
        /// </summary>
        public double[] Get9209AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9209CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }


        /// <summary>
        /// terminalConfiguration is cast by its number to the handle's terminal-configuration type,
        /// between the channels and the value.
        /// </summary>
        public void Adjust9209Gain(String physicalChannels, CalibrationInputTerminalConfiguration9209 terminalConfiguration, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9209GainCal(
                physicalChannels,
                (Api.Internal.InputTermCfg2)terminalConfiguration,
                value);
        }

        /// <summary>
        /// Channels only, with no terminal configuration, unlike the gain step.
        /// </summary>
        public void Adjust9209Offset(String physicalChannels)
        {
            ThrowIfDisposed();

            m_handle.Adjust9209OffsetCal(
                physicalChannels);
        }

        #endregion


        #region 9210

        /// <summary>
        /// Adjust-only family: this class has no setup or getter for it.
        /// </summary>
        public void Adjust9210(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9210Cal(
                physicalChannels,
                value);
        }

        #endregion 9210


        #region 9211

        /// <summary>
        /// Also adjust-only, with the same shape as Adjust9210.
        /// </summary>
        public void Adjust9211(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9211Cal(
                physicalChannels,
                value);
        }

        #endregion 9211


        #region 9212

        /// <summary>
        /// Takes the channel string, like Get9207AdjustmentPoints.
        /// </summary>
        public double[] Get9212AdjustmentPoints(String physicalChannels)
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9212CalAdjustPoints(
                physicalChannels,
                out adjustmentPoints);

            return adjustmentPoints;
        }


        public void Adjust9212(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9212Cal(
                physicalChannels,
                value);
        }

        #endregion 9212


        #region 9213

        /// <summary>
        /// Sends the range bounds as minimum then maximum, as Get9203AdjustmentPoints does.
        /// </summary>
        public double[] Get9213AdjustmentPoints(double rangeMinimum, double rangeMaximum)
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9213CalAdjustPoints(
                rangeMinimum,
                rangeMaximum,
                out adjustmentPoints);

            return adjustmentPoints;
        }


        /// <summary>
        /// Sends the same range pair again, with the channels and value.
        /// </summary>
        public void Adjust9213(String physicalChannels, double rangeMinimum, double rangeMaximum, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9213Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum,
                value);
        }

        #endregion 9213


        #region 9214

        /// <summary>
        /// Channel-taking getter, same shape as Get9212AdjustmentPoints.
        /// </summary>
        public double[] Get9214AdjustmentPoints(String physicalChannels)
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9214CalAdjustPoints(
                physicalChannels,
                out adjustmentPoints);

            return adjustmentPoints;
        }


        public void Adjust9214(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9214Cal(
                physicalChannels,
                value);
        }

        #endregion 9214


        #region 9215

        /// <summary>
        /// The getters from here through 9239 take no arguments. Each is paired with an Adjust
        /// method that forwards a channel string and a double.
        /// </summary>
        public double[] Get9215AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9215CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9215(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9215Cal(
                physicalChannels,
                value);
        }

        #endregion 9215


        #region 9216

        public double[] Get9216AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9216CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9216(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9216Cal(
                physicalChannels,
                value);
        }

        #endregion 9216


        #region 9217

        public double[] Get9217AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9217CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9217(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9217Cal(
                physicalChannels,
                value);
        }

        #endregion 9217

        #region 9218

        /// <summary>
        /// Same channels-and-value shape as the adjust methods above.
        /// </summary>
        public void Adjust9218(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9218Cal(
                physicalChannels,
                value);
        }

        /// <summary>
        /// measurementType is cast by its number to the handle's measurement type, the same cast
        /// Setup9219 uses.
        /// </summary>
        public void Setup9218(String physicalChannels, double rangeMinimum, double rangeMaximum, AIMeasurementType measurementType)
        {
            ThrowIfDisposed();

            m_handle.Setup9218Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum,
                (Api.Internal.AIMeasurementType)measurementType);
        }

        public double[] Get9218AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9218CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        #endregion 9218

        #region 9219 

        /// <summary>
        /// Two enum casts by number: measurement type, then bridge configuration to the handle's
        /// first bridge type. The range goes as minimum then maximum.
        /// </summary>
        public void Setup9219(String physicalChannels, double rangeMinimum, double rangeMaximum, AIMeasurementType measurementType, AIBridgeConfiguration bridgeConfiguration)
        {
            ThrowIfDisposed();

            m_handle.Setup9219Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum,
                (Api.Internal.AIMeasurementType)measurementType,
                (Api.Internal.BridgeConfiguration1)bridgeConfiguration);
        }


        /// <summary>
        /// No arguments. The class does not tie the returned points to the last Setup9219 call,
        /// because it stores nothing from that call.
        /// </summary>
        public double[] Get9219AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9219CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9219(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9219Cal(
                physicalChannels,
                value);
        }


        #endregion 9219

        #region 9220

        /// <summary>
        /// Same parameterless getter and channels-and-value adjust pattern as 9215.
        /// </summary>
        public double[] Get9220AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9220CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9220(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9220Cal(
                physicalChannels,
                value);
        }

        #endregion 9220

        #region 9221

        public double[] Get9221AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9221CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9221(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9221Cal(
                physicalChannels,
                value);
        }

        #endregion 9221

        #region 9222

        public double[] Get9222AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9222CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9222(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9222Cal(
                physicalChannels,
                value);
        }

        #endregion 9222

        #region 9223

        public double[] Get9223AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9223CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9223(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9223Cal(
                physicalChannels,
                value);
        }

        #endregion 9223

        #region 9224

        public double[] Get9224AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9224CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9224(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9224Cal(
                physicalChannels,
                value);
        }

        #endregion 9224

        #region 9225

        public double[] Get9225AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9225CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9225(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9225Cal(
                physicalChannels,
                value);
        }

        #endregion 9225

        #region 9226

        public double[] Get9226AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9226CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9226(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9226Cal(
                physicalChannels,
                value);
        }

        #endregion 9226

        #region 9227

        public double[] Get9227AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9227CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9227(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9227Cal(
                physicalChannels,
                value);
        }

        #endregion 9227

        #region 9228

        public double[] Get9228AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9228CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9228(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9228Cal(
                physicalChannels,
                value);
        }

        #endregion 9228

        #region 9232

        /// <summary>
        /// Same pattern. Each of these pairs reaches its own pair of handle calls.
        /// </summary>
        public double[] Get9232AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9232CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9232(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9232Cal(
                physicalChannels,
                value);
        }

        #endregion 9232

        #region 9229

        public double[] Get9229AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9229CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9229(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9229Cal(
                physicalChannels,
                value);
        }

        #endregion 9229

        #region 9230

        public double[] Get9230AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9230CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9230(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9230Cal(
                physicalChannels,
                value);
        }

        #endregion 9230

        #region 9231

        public double[] Get9231AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9231CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9231(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9231Cal(
                physicalChannels,
                value);
        }

        #endregion 9231

        #region 9234

        /// <summary>
        /// Getter shared by the gain and offset steps below.
        /// </summary>
        public double[] Get9234AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9234CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }


        public void Adjust9234Gain(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9234GainCal(
                physicalChannels,
                value);
        }

        /// <summary>
        /// Channels only, as in the other offset steps.
        /// </summary>
        public void Adjust9234Offset(String physicalChannels)
        {
            ThrowIfDisposed();

            m_handle.Adjust9234OffsetCal(
                physicalChannels);
        }

        #endregion 9234

        #region 9238

        public double[] Get9238AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9238CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9238(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9238Cal(
                physicalChannels,
                value);
        }

        #endregion 9238

        #region 9239

        public double[] Get9239AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9239CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9239(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9239Cal(
                physicalChannels,
                value);
        }

        #endregion 9239

        #region 9262

        /// <summary>
        /// Unlike most getters here, this one returns Int32 points, matching Setup9262, which takes
        /// an Int32 value. Adjust9262 still takes a double.
        /// </summary>
        public int[] Get9262AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9262CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        /// <summary>
        /// Forwards the channel string and an Int32 unchanged; no narrowing happens here.
        /// </summary>
        public void Setup9262(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9262Cal(
                physicalChannels,
                value);
        }

        public void Adjust9262(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9262Cal(
                physicalChannels,
                value);
        }

        #endregion 9262

        #region 9263

        /// <summary>
        /// Only the getter sits here; Setup9263 and Adjust9263 appear further down but use the same
        /// handle.
        /// </summary>
        public int[] Get9263AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9263CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        #endregion 9263

        #region 9242

        public void Adjust9242(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9242Cal(
                physicalChannels,
                value);
        }

        /// <summary>
        /// Takes a double adjustment point, unlike the Int32 setups of the 926x families.
        /// </summary>
        public void Setup9242(String physicalChannels, double adjustmentPoint)
        {
            ThrowIfDisposed();

            m_handle.Setup9242Cal(
                physicalChannels,
                adjustmentPoint);
        }

        /// <summary>
        /// No arguments; returns the handle's double array.
        /// </summary>
        public double[] Get9242AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9242CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        #endregion 9242

        #region 9244

        public void Adjust9244(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9244Cal(
                physicalChannels,
                value);
        }

        /// <summary>
        /// Same setup shape as Setup9242.
        /// </summary>
        public void Setup9244(String physicalChannels, double adjustmentPoint)
        {
            ThrowIfDisposed();

            m_handle.Setup9244Cal(
                physicalChannels,
                adjustmentPoint);
        }

        public double[] Get9244AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9244CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        #endregion 9244

        #region 9246

        /// <summary>
        /// Parameterless getter with a channels-and-value adjust, like the 92xx families above.
        /// </summary>
        public double[] Get9246AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9246CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9246(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9246Cal(
                physicalChannels,
                value);
        }

        #endregion 9246

        #region 9247

        public double[] Get9247AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9247CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9247(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9247Cal(
                physicalChannels,
                value);
        }

        #endregion 9247

        #region 9250

        public double[] Get9250AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9250CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9250(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9250Cal(
                physicalChannels,
                value);
        }

        #endregion 9250

        #region 9251

        public double[] Get9251AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9251CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9251(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9251Cal(
                physicalChannels,
                value);
        }

        #endregion 9251

        #region 9252

        public double[] Get9252AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9252CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9252(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9252Cal(
                physicalChannels,
                value);
        }

        #endregion 9252

        #region 9253

        public double[] Get9253AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9253CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust9253(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9253Cal(
                physicalChannels,
                value);
        }

        #endregion 9253

        #region 9263

        /// <summary>
        /// Int32 setup for the family whose getter is defined earlier in Get9263AdjustmentPoints.
        /// </summary>
        public void Setup9263(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9263Cal(
                physicalChannels,
                value);
        }

        public void Adjust9263(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9263Cal(
                physicalChannels,
                value);
        }

        #endregion 9263

        #region 9264

        /// <summary>
        /// The 9264, 9265, 9266 and 9269 families each pair an Int32 getter and an Int32 setup with
        /// a double adjust.
        /// </summary>
        public int[] Get9264AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9264CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup9264(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9264Cal(
                physicalChannels,
                value);
        }

        public void Adjust9264(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9264Cal(
                physicalChannels,
                value);
        }

        #endregion 9264

        #region 9265

        public int[] Get9265AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9265CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup9265(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9265Cal(
                physicalChannels,
                value);
        }

        public void Adjust9265(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9265Cal(
                physicalChannels,
                value);
        }

        #endregion 9265

        #region 9266

        public int[] Get9266AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9266CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup9266(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9266Cal(
                physicalChannels,
                value);
        }

        public void Adjust9266(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9266Cal(
                physicalChannels,
                value);
        }

        #endregion 9266

        #region 9269

        public int[] Get9269AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9269CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup9269(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9269Cal(
                physicalChannels,
                value);
        }

        public void Adjust9269(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9269Cal(
                physicalChannels,
                value);
        }

        #endregion 9269


        #region 9775 Setup

        /// <summary>
        /// coupling is cast by its number to the handle's second coupling type, and the handle's
        /// array is returned as it is.
        /// </summary>
        public double[] Get9775AdjustmentPoints(CalibrationCoupling9775 coupling)
        {
            ThrowIfDisposed();

            double[] adjustmentPoints = null;
            m_handle.Get9775CalAdjustPoints(
                (Api.Internal.Coupling2)coupling,
                out adjustmentPoints);
            return adjustmentPoints;
        }
        #endregion 9775 Setup

        #region 9775 Adjust

        /// <summary>
        /// Uses the same coupling cast as the getter, passed after the channels and value.
        /// </summary>
        public void Adjust9775(String physicalChannels, double value, CalibrationCoupling9775 coupling)
        {
            ThrowIfDisposed();

            m_handle.Adjust9775Cal(
                physicalChannels,
                value,
                (Api.Internal.Coupling2)coupling);
        }
        #endregion 9775 Adjust

        #region 4302

        /// <summary>
        /// In these four setups the range goes as minimum then maximum, matching the parameter
        /// order, unlike Setup4339.
        /// </summary>
        public void Setup4302(String physicalChannels, double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup4302Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum);
        }

        #endregion 4302

        #region 4303

        public void Setup4303(String physicalChannels, double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup4303Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum);
        }

        #endregion 4303

        #region 4304

        public void Setup4304(String physicalChannels, double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup4304Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum);
        }

        #endregion 4304

        #region 4305

        public void Setup4305(String physicalChannels, double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup4305Cal(
                physicalChannels,
                rangeMinimum,
                rangeMaximum);
        }

        #endregion 4305


        /// <summary>
        /// The four getters for 4302 through 4305 take no arguments and return the handle's arrays
        /// unchanged.
        /// </summary>
        public double[] Get4302AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get4302CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public double[] Get4303AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get4303CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public double[] Get4304AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get4304CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public double[] Get4305AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get4305CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        #region 4302 adjust cal
        /// <summary>
        /// The adjust methods for 4302 through 4305 each send only a reference voltage, with no
        /// channel argument.
        /// </summary>
        public void Adjust4302(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4302Cal(
                referenceVoltage);

        }
        #endregion 4302 adjust cal

        #region 4303 adjust cal
        public void Adjust4303(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4303Cal(
                referenceVoltage);

        }
        #endregion 4303 adjust cal


        #region 4304 adjust cal
        public void Adjust4304(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4304Cal(
                referenceVoltage);

        }
        #endregion 4304 adjust cal

        #region 4305 adjust cal
        public void Adjust4305(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4305Cal(
                referenceVoltage);
        }
        #endregion 4305 adjust cal

        #region 9260
        /// <summary>
        /// Int32 getter, Int32 setup and double adjust, like the 926x families.
        /// </summary>
        public int[] Get9260AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get9260CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup9260(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup9260Cal(
                physicalChannels,
                value);
        }

        public void Adjust9260(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust9260Cal(
                physicalChannels,
                value);
        }
        #endregion 9260
 
        #region 4309
        /// <summary>
        /// Reference voltage only, like Adjust4302.
        /// </summary>
        public void Adjust4309(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4309Cal(
                referenceVoltage);

        }
        #endregion 4309

        #region 4310
        public void Adjust4310(double referenceVoltage)
        {
            ThrowIfDisposed();

            m_handle.Adjust4310Cal(
                referenceVoltage);

        }
        #endregion 4310

        #region field daq

        /// <summary>
        /// Temperature forwarded unchanged, like the other SetCalibrationTemperature methods.
        /// </summary>
        public void FieldDAQSetCalibrationTemperature(double temperature)
        {
            ThrowIfDisposed();

            m_handle.FieldDAQSetCalTemp(temperature);
        }
        #endregion Field Daq

        #region 11601

        /// <summary>
        /// The 116xx families mostly pair a parameterless getter with a channels-and-value adjust.
        /// </summary>
        public double[] Get11601AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11601CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11601(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11601Cal(
                physicalChannels, value);
        }

        #endregion 11601

        #region 11603

        public double[] Get11603AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11603CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11603(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11603Cal(
                physicalChannels, value);
        }

        #endregion 11603

        #region 11605

        /// <summary>
        /// This setup takes no channel string, only the range as minimum then maximum.
        /// </summary>
        public void Setup11605(double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup11605Cal(rangeMinimum, rangeMaximum);
        }

        public double[] Get11605AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11605CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11605(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11605Cal(
                physicalChannels, value);
        }

        #endregion 11605  

        #region 11613

        public double[] Get11613AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11613CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11613(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11613Cal(
                physicalChannels, value);
        }

        #endregion 11613

        #region 11614

        public double[] Get11614AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11614CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11614(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11614Cal(
                physicalChannels, value);
        }

        #endregion 11614  

        #region 11634

        /// <summary>
        /// Range-only setup, like Setup11605.
        /// </summary>
        public void Setup11634(double rangeMinimum, double rangeMaximum)
        {
            ThrowIfDisposed();

            m_handle.Setup11634Cal(rangeMinimum, rangeMaximum);
        }

        public double[] Get11634AdjustmentPoints()
        {
            double[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get11634CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Adjust11634(string physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust11634Cal(
                physicalChannels, value);
        }

        #endregion 11634

        #region 11637

        /// <summary>
        /// bridgeConfiguration is cast by its number to the handle's second bridge type, which
        /// differs from the first bridge type used by Setup9219.
        /// </summary>
        public void Setup11637(string physicalChannels, AIBridgeConfiguration11637 bridgeConfiguration, double excitationValue)
        {
            ThrowIfDisposed();

            m_handle.Setup11637Cal(
                physicalChannels,
                (Api.Internal.BridgeConfiguration2)bridgeConfiguration,
                excitationValue);
        }

        /// <summary>
        /// The only adjustment here that returns results. The handle fills actualReading and both
        /// as-found errors, and the values reach the caller through the out parameters without
        /// checks.
        /// </summary>
        public void Adjust11637(double value, out double actualReading, out double asFoundGainError, out double asFoundOffsetError)
        {
            ThrowIfDisposed();

            m_handle.Adjust11637Cal(
                value,
                out actualReading,
                out asFoundGainError,
                out asFoundOffsetError);
        }

        #endregion 11637

        #region 15100

        /// <summary>
        /// Delegates to AdjustMSeries like Adjust9204, relying on its disposed check.
        /// </summary>
        public void Adjust15100(Double value)
        {
            AdjustMSeries(value);
        }


        #endregion 15100

        #region 15110

        /// <summary>
        /// Int32 getter, Int32 setup and double adjust, like the 926x families.
        /// </summary>
        public int[] Get15110AdjustmentPoints()
        {
            Int32[] adjustmentPoints = null;
            ThrowIfDisposed();
            m_handle.Get15110CalAdjustPoints(
                out adjustmentPoints);

            return adjustmentPoints;
        }

        public void Setup15110(String physicalChannels, Int32 value)
        {
            ThrowIfDisposed();

            m_handle.Setup15110Cal(
                physicalChannels,
                value);
        }

        public void Adjust15110(String physicalChannels, double value)
        {
            ThrowIfDisposed();

            m_handle.Adjust15110Cal(
                physicalChannels,
                value);
        }

        #endregion 15110

        #region 15200
        /// <summary>
        /// calibrationType is cast by its number to the handle's power-calibration type. Setup15200
        /// and Adjust15200 use the same cast, so one public value maps the same way in all three.
        /// </summary>
        public double[] Get15200AdjustmentPoints(PowerCalibrationType calibrationType)
        {
            ThrowIfDisposed();

            double[] adjustmentPoints = null;
            m_handle.Get15200CalAdjustPoints(
                (Api.Internal.PowerCalibrationType)calibrationType,
                out adjustmentPoints);
            return adjustmentPoints;
        }

        /// <summary>
        /// Sends the channels, then the adjustment point, then the cast calibration type.
        /// </summary>
        public void Setup15200(String physicalChannels, double adjustmentPoint, PowerCalibrationType calibrationType)
        {
            ThrowIfDisposed();

            m_handle.Setup15200Cal(
                physicalChannels,
                adjustmentPoint,
                (Api.Internal.PowerCalibrationType)calibrationType);
        }

        /// <summary>
        /// Same argument order as Setup15200, with the reference value in the middle.
        /// </summary>
        public void Adjust15200(String physicalChannels, double referenceValue, PowerCalibrationType calibrationType)
        {
            ThrowIfDisposed();

            m_handle.Adjust15200Cal(
                physicalChannels,
                referenceValue,
                (Api.Internal.PowerCalibrationType)calibrationType);
        }
        #endregion 15200
     
        /// <summary>
        /// Ends the session and keeps its adjustments by closing the handle with Commit. If the
        /// session was already closed by Dispose, by the finalizer or by an earlier call, it
        /// returns without doing anything.
        /// </summary>
        public void SaveChangesAndDispose()
        {
            // The lock is taken manually and released on both branches: inside the finally when
            // closing, and directly when the session is already closed.
            Monitor.Enter(m_lock);
            if (!m_disposed)
            {
                try
                {
                    // Commit keeps the session's adjustments, while the other closing path sends
                    // Cancel.
                    CloseHandle(Api.Internal.Action.Commit);
                }
                finally
                {
                    // Set even when CloseHandle throws, so a failed commit is not retried and a
                    // later Dispose will not attempt a Cancel; the exception still reaches the
                    // caller.
                    m_disposed = true;
                    Monitor.Exit(m_lock);
                    // Runs in the finally, so the finalizer is suppressed whether the commit
                    // succeeded or threw.
                    GC.SuppressFinalize(this);
                }
            }
            else
            {
                // Already closed, so only the lock needs releasing.
                Monitor.Exit(m_lock);
            }
        }

		/// <summary>
		/// Throws ObjectDisposedException once the session is closed, unlike the default ToString.
		/// Otherwise it returns the runtime type's name, so a derived class reports its own name.
		/// </summary>
		public override string ToString()
		{
			ThrowIfDisposed();

			return this.GetType().Name;
		}

		/// <summary>
		/// The explicit Dispose path ends here and cancels, just as the finalizer path does.
		/// Committing happens only through SaveChangesAndDispose.
		/// </summary>
		private void ReleaseSession()
		{
			CancelAndCloseHandle();
		}


		//  This method disposes of the native handle of the session object,
		//  cancelling all the changes.
		private void CancelAndCloseHandle()
		{
			// Same lock-and-flag pattern as SaveChangesAndDispose, so whichever closing path takes
			// the lock first decides between Commit and Cancel, and the other finds m_disposed
			// already set.
			Monitor.Enter(m_lock);
			if (!m_disposed)
			{
				try
				{
					// If closing throws, the finally below still marks the session closed, so it
					// stays unusable and the exception propagates to whoever called Dispose.
					CloseHandle(Api.Internal.Action.Cancel);
				}
				finally
				{
					m_disposed = true;
					Monitor.Exit(m_lock);
				}
			}
			else
			{
				Monitor.Exit(m_lock);
			}
		}

		/// <summary>
		/// The only place CloseExtCal is called. Both closing paths reach it while holding m_lock
		/// and only when m_disposed was false.
		/// </summary>
		private void CloseHandle(Api.Internal.Action action)
		{
			m_handle.CloseExtCal(action);
		}

		/// <summary>
		/// Called at the start of each device method, either directly or through the method it
		/// delegates to, so calls made after the flag is set throw before touching the handle. The
		/// exception names the fixed class name even for derived types.
		/// </summary>
		private void ThrowIfDisposed()
		{
			if (m_disposed)
			{
				throw new ObjectDisposedException("ExternalCalibrationSession");
			}
		}

		/// <summary>
		/// Both branches end in CancelAndCloseHandle: true comes from Dispose and goes through
		/// ReleaseSession, while false comes from the finalizer. A derived class that overrides
		/// this must call the base method, or the handle will not be closed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				this.ReleaseSession();
			else
			{
				this.CancelAndCloseHandle();
			}
		}
	}
}
