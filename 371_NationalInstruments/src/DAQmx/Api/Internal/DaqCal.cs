/*
 * Forwards calibration requests for many device families to native entry points. Each instance
 * method passes the stored handle and its own arguments to one Native function, then hands the
 * returned status and the stored logger to DaqException.ThrowOnError. String arguments are first
 * turned into UTF-8 byte arrays by Utf8.ConvertString, and scalar out values are zeroed before
 * being passed by reference. The array getters share one two-pass loop: a zero-length call whose
 * positive status gives the point count, then a call that fills an array of that length. Status
 * -200234 restarts that query.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Keeps only a handle and a logger. Both are set once in the constructor and no method shown
	/// reassigns them, so every native call made through one instance carries the same handle value
	/// and reports through the same logger.
	/// </summary>
	internal sealed class DaqCal : IDaqCal
	{
		/// <summary>
		/// Zero handle value; InitExtCal also writes 0u into its out handle before asking the
		/// native side to fill it.
		/// </summary>
		public static readonly uint NullHandle = 0u;

		/// <summary>
		/// Sent unchanged as the first argument of every native call made by an instance method;
		/// this class never inspects or alters its value.
		/// </summary>
		private uint handle;

		/// <summary>
		/// Passed with each native status to DaqException.ThrowOnError. The static InitExtCal
		/// cannot reach this field, so it takes a logger argument of its own instead.
		/// </summary>
		private ILogger logger;

		/// <summary>
		/// Stores both arguments exactly as given. Nothing is validated or called here, so no
		/// native call happens until one of the methods below runs.
		/// </summary>
		public DaqCal(uint handle, ILogger logger)
		{
			this.handle = handle;
			this.logger = logger;
		}

		/// <summary>
		/// The series adjusters from here through XSeriesCalAdjust share one shape:
		/// referenceVoltage goes to the native call untouched, and the only difference between them
		/// is which Native entry point receives the handle.
		/// </summary>
		public void ESeriesCalAdjust(double referenceVoltage)
		{
			// The status is checked only after the native call returns. No field changes before or
			// after it, so a failed adjustment leaves this object exactly as it was.
			DaqException.ThrowOnError(Native.DAQmxESeriesCalAdjust(handle, referenceVoltage), logger);
		}

		public void MSeriesCalAdjust(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxMSeriesCalAdjust(handle, referenceVoltage), logger);
		}

		public void SSeriesCalAdjust(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxSSeriesCalAdjust(handle, referenceVoltage), logger);
		}

		public void SCBaseboardCalAdjust(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxSCBaseboardCalAdjust(handle, referenceVoltage), logger);
		}

		public void AOSeriesCalAdjust(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAOSeriesCalAdjust(handle, referenceVoltage), logger);
		}

		public void XSeriesCalAdjust(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxXSeriesCalAdjust(handle, referenceVoltage), logger);
		}

		/// <summary>
		/// Static because it needs no instance. It takes the device name and password as strings
		/// and returns a handle through calHandle, a uint of the same type the constructor stores.
		/// It reports status through the logger passed to it.
		/// </summary>
		public static void InitExtCal(string deviceName, string password, out uint calHandle, ILogger logger)
		{
			// Both strings are encoded before calHandle is touched, so if either conversion
			// throws, the native call never runs.
			byte[] deviceName2 = Utf8.ConvertString(deviceName);
			byte[] password2 = Utf8.ConvertString(password);
			// An out parameter must be assigned before it can be passed by ref. 0u is the value
			// the native call starts from, and it is what the caller sees if the call writes
			// nothing and ThrowOnError returns normally.
			calHandle = 0u;
			DaqException.ThrowOnError(Native.DAQmxInitExtCal(deviceName2, password2, ref calHandle), logger);
		}

		/// <summary>
		/// The action delegate is handed straight to the native close call along with the handle.
		/// This method neither invokes it itself nor changes the stored handle afterwards.
		/// </summary>
		public void CloseExtCal(Action action)
		{
			DaqException.ThrowOnError(Native.DAQmxCloseExtCal(handle, action), logger);
		}

		/// <summary>
		/// temperature is passed through with no conversion. The DSA, field DAQ and C Series
		/// set-temperature methods in this class all have this one-double form.
		/// </summary>
		public void DSASetCalTemp(double temperature)
		{
			DaqException.ThrowOnError(Native.DAQmxDSASetCalTemp(handle, temperature), logger);
		}

		/// <summary>
		/// Takes only the reference voltage; AdjustDSAAICalEx below is the variant that also
		/// carries an inputsShorted flag.
		/// </summary>
		public void AdjustDSAAICal(double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICal(handle, referenceVoltage), logger);
		}

		/// <summary>
		/// inputsShorted is an int, not a bool, so any value the caller supplies reaches the native
		/// side as given and is not normalised to 0 or 1.
		/// </summary>
		public void AdjustDSAAICalEx(double referenceVoltage, int inputsShorted)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICalEx(handle, referenceVoltage, inputsShorted), logger);
		}

		/// <summary>
		/// coupling is a Coupling1 value, a different enum from the Coupling2 taken by the 9775
		/// methods. gain and referenceVoltage are both doubles, so swapping them at a call site
		/// would still compile.
		/// </summary>
		public void AdjustDSAAICalWithGainAndCoupling(Coupling1 coupling, double gain, double referenceVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustDSAAICalWithGainAndCoupling(handle, coupling, gain, referenceVoltage), logger);
		}

		/// <summary>
		/// Six values follow the handle in this exact order: the uint channel index, the requested
		/// and actual low voltages, the requested and actual high voltages, and the gain setting.
		/// Five of them are doubles, so a reordering at a call site compiles and sends the wrong
		/// pairing without any error from the types.
		/// </summary>
		public void AdjustDSAAOCal(uint channel, double requestedLowVoltage, double actualLowVoltage, double requestedHighVoltage, double actualHighVoltage, double gainSetting)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustDSAAOCal(handle, channel, requestedLowVoltage, actualLowVoltage, requestedHighVoltage, actualHighVoltage, gainSetting), logger);
		}

		/// <summary>
		/// Takes a single channelName, encoded once to UTF-8 bytes and sent with gain and offset.
		/// Both of those are doubles, so the compiler does not check their order at call sites.
		/// </summary>
		public void Adjust4610Cal(string channelName, double gain, double offset)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxAdjust4610Cal(handle, channelName2, gain, offset), logger);
		}

		/// <summary>
		/// A single reference frequency goes to the native call unchanged; AdjustTIOTimebaseCal has
		/// the same one-double form.
		/// </summary>
		public void AdjustDSATimebaseCal(double referenceFrequency)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustDSATimebaseCal(handle, referenceFrequency), logger);
		}

		/// <summary>
		/// calComplete is zeroed because an out parameter must be assigned before the ref pass. The
		/// caller reads whatever int the native call leaves there, which stays 0 if the call writes
		/// nothing.
		/// </summary>
		public void AdjustDSAAOTimebaseCal(double measuredFrequency, out int calComplete)
		{
			calComplete = 0;
			DaqException.ThrowOnError(Native.DAQmxAdjustDSAAOTimebaseCal(handle, measuredFrequency, ref calComplete), logger);
		}

		/// <summary>
		/// Reports through a zeroed ref double, as AdjustDSAAOTimebaseCal does. The caller gets
		/// whatever frequency the native call stores, or 0.0 if it stores nothing and ThrowOnError
		/// returns.
		/// </summary>
		public void SetupDSAAOTimebaseCal(out double expectedFrequency)
		{
			expectedFrequency = 0.0;
			DaqException.ThrowOnError(Native.DAQmxSetupDSAAOTimebaseCal(handle, ref expectedFrequency), logger);
		}

		/// <summary>
		/// terminalConfig and gain select which points are returned. They are sent unchanged on
		/// every pass of the loop below, so the count query and the fill describe the same set of
		/// points.
		/// </summary>
		public void Get4463AdjustPoints(CalibrationTerminalConfig terminalConfig, double gain, out double[] adjustmentPoints)
		{
			// count is the buffer length offered to the native call. Starting it at 0 makes the
			// first pass a pure size query with an empty array.
			int count = 0;
			while (true)
			{
				// A fresh array is made on every pass, so its length always equals the count sent
				// with it. The uint cast is exact because count only ever takes 0 or a positive
				// status.
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4463AdjustPoints(handle, terminalConfig, gain, adjustmentPoints, (uint)count);
				// When this status comes back, the assert checks that the call was a zero-length
				// query (count 0). count is then set to 0 either way, and the loop repeats the
				// query from the start.
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				// A positive status from the zero-length pass is taken as the number of points.
				// For example, a return of 6 sets count to 6, so the next pass allocates six
				// doubles and sends 6u as the size.
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				// Reached after the sized pass, or after a size query that returned zero or a
				// negative status other than -200234. A 0 from the query leaves adjustmentPoints
				// as an empty array. A positive status from the sized pass is not reused as a
				// count; it goes to ThrowOnError like any other status.
				DaqException.ThrowOnError(status, logger);
				// Leaving here keeps the array from the last pass, whose length always equals the
				// count that was sent with it.
				break;
			}
		}

		/// <summary>
		/// channelNames is one string encoded as a single UTF-8 byte array, so a list of channels
		/// reaches the native side in whatever textual form the caller wrote it.
		/// </summary>
		public void Adjust4463Cal(string channelNames, double referenceVoltage)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4463Cal(handle, channelNames2, referenceVoltage), logger);
		}

		/// <summary>
		/// Four values follow the handle: the encoded channel list, terminalConfig, gain and
		/// outputVoltage. terminalConfig and gain have the same types as the selector pair
		/// Get4463AdjustPoints takes.
		/// </summary>
		public void Setup4463Cal(string channelNames, CalibrationTerminalConfig terminalConfig, double gain, double outputVoltage)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4463Cal(handle, channelNames2, terminalConfig, gain, outputVoltage), logger);
		}

		/// <summary>
		/// calMode is a CalibrationMode2, a different enum from the CalibrationMode1 that
		/// Setup4339Cal takes, so the two mode values cannot be swapped between these calls.
		/// </summary>
		public void Setup4480Cal(string channelNames, CalibrationMode2 calMode)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4480Cal(handle, channelNames2, calMode), logger);
		}

		/// <summary>
		/// Same one-double shape as AdjustDSATimebaseCal, but it calls its own native entry point.
		/// </summary>
		public void AdjustTIOTimebaseCal(double referenceFrequency)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjustTIOTimebaseCal(handle, referenceFrequency), logger);
		}

		/// <summary>
		/// trackHoldEnabled is an int, not a bool, and is sent as given. In the native argument
		/// list it sits between the two doubles lowPassFreq and inputVal.
		/// </summary>
		public void Adjust4204Cal(string channelNames, double lowPassFreq, int trackHoldEnabled, double inputVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4204Cal(handle, channelNames2, lowPassFreq, trackHoldEnabled, inputVal), logger);
		}

		/// <summary>
		/// Adjust4220Cal, Adjust4224Cal and Adjust4225Cal have identical parameter lists (channel
		/// names, gain, input value) and differ only in the native entry point they call. Picking
		/// the wrong one therefore compiles without complaint.
		/// </summary>
		public void Adjust4220Cal(string channelNames, double gain, double inputVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4220Cal(handle, channelNames2, gain, inputVal), logger);
		}

		public void Adjust4224Cal(string channelNames, double gain, double inputVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4224Cal(handle, channelNames2, gain, inputVal), logger);
		}

		public void Adjust4225Cal(string channelNames, double gain, double inputVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4225Cal(handle, channelNames2, gain, inputVal), logger);
		}

		/// <summary>
		/// excitationVoltage is the only value sent besides the encoded channel list.
		/// </summary>
		public void Setup433xCal(string channelNames, double excitationVoltage)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup433xCal(handle, channelNames2, excitationVoltage), logger);
		}

		/// <summary>
		/// No channel string is sent: the handle and these three values are all the native call
		/// receives. shuntLocation comes last, after the two doubles.
		/// </summary>
		public void Adjust433xCal(double refVoltage, double refExcitation, ShuntElementLocation shuntLocation)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust433xCal(handle, refVoltage, refExcitation, shuntLocation), logger);
		}

		/// <summary>
		/// Note the range order. rangeMax comes before rangeMin here, whereas Setup4302Cal through
		/// Setup4305Cal take rangeMin first. All of these are doubles, so a swapped pair compiles
		/// and goes to the native side reversed.
		/// </summary>
		public void Setup4339Cal(string channelNames, CalibrationMode1 calMode, double rangeMax, double rangeMin, double excitationVoltage)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4339Cal(handle, channelNames2, calMode, rangeMax, rangeMin, excitationVoltage), logger);
		}

		/// <summary>
		/// Sends one reference voltage and the handle. Adjust4300Cal, Adjust4302Cal through
		/// Adjust4305Cal, Adjust4309Cal and Adjust4310Cal have the same shape.
		/// </summary>
		public void Adjust4339Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4339Cal(handle, refVoltage), logger);
		}

		/// <summary>
		/// Runs the same two-pass loop as Get4463AdjustPoints but with no selector arguments. The
		/// first pass is a size query with count 0; the second fills an array whose length is the
		/// positive status the query returned.
		/// </summary>
		public void Get4339CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4339CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				// As in Get4463AdjustPoints, this status resets count to 0 and repeats the
				// zero-length query.
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				// For example, a query returning 3 sets count to 3. The next pass sends a
				// three-element array with 3u, and a status of 0 from that pass ends the loop
				// through ThrowOnError and break.
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// Unlike the 4302 through 4305 families, this has no matching Setup or Get method in this
		/// class; only the reference voltage is sent.
		/// </summary>
		public void Adjust4300Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4300Cal(handle, refVoltage), logger);
		}

		/// <summary>
		/// rangeMin comes before rangeMax here, as it does in the 4303, 4304 and 4305 setups.
		/// </summary>
		public void Setup4302Cal(string channelNames, double rangeMin, double rangeMax)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4302Cal(handle, channelNames2, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Same two-pass loop. No range is sent, only the handle, the array and its length, in
		/// contrast with Get9203CalAdjustPoints, which passes rangeMin and rangeMax on each pass.
		/// </summary>
		public void Get4302CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4302CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust4302Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4302Cal(handle, refVoltage), logger);
		}

		public void Setup4303Cal(string channelNames, double rangeMin, double rangeMax)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4303Cal(handle, channelNames2, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Identical in form to Get4302CalAdjustPoints. A zero status on the first pass returns an
		/// empty array without making a second native call.
		/// </summary>
		public void Get4303CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4303CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust4303Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4303Cal(handle, refVoltage), logger);
		}

		public void Setup4304Cal(string channelNames, double rangeMin, double rangeMax)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4304Cal(handle, channelNames2, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Example of the loop: a query status of 8 leads to one more call with an eight-element
		/// array and 8u. Whatever status that call returns goes to ThrowOnError, and the loop ends
		/// if it returns.
		/// </summary>
		public void Get4304CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4304CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust4304Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4304Cal(handle, refVoltage), logger);
		}

		public void Setup4305Cal(string channelNames, double rangeMin, double rangeMax)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4305Cal(handle, channelNames2, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Same two-pass loop. The array handed back is always the one from the final pass, so its
		/// length matches the last count sent to the native side.
		/// </summary>
		public void Get4305CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4305CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust4305Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4305Cal(handle, refVoltage), logger);
		}

		/// <summary>
		/// Adjust4309Cal and Adjust4310Cal have the same one-double form as Adjust4300Cal, with no
		/// channel list.
		/// </summary>
		public void Adjust4309Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4309Cal(handle, refVoltage), logger);
		}

		public void Adjust4310Cal(double refVoltage)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust4310Cal(handle, refVoltage), logger);
		}

		/// <summary>
		/// refVal is one double for the whole channel list; Adjust4357Cal is the form that takes an
		/// array of reference values.
		/// </summary>
		public void Adjust4353Cal(string channelNames, double refVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4353Cal(handle, channelNames2, refVal), logger);
		}

		/// <summary>
		/// The length sent is refVals.Length cast to uint, so the native side is told exactly how
		/// many doubles the array holds. A null refVals fails at .Length after channelNames has
		/// been converted but before any native call is made.
		/// </summary>
		public void Adjust4357Cal(string channelNames, double[] refVals)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4357Cal(handle, channelNames2, refVals, (uint)refVals.Length), logger);
		}

		/// <summary>
		/// outputType has the same CalibrationOutputChannelType type that Get4322CalAdjustPoints
		/// takes as its selector.
		/// </summary>
		public void Setup4322Cal(string channelNames, CalibrationOutputChannelType outputType, double outputVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup4322Cal(handle, channelNames2, outputType, outputVal), logger);
		}

		/// <summary>
		/// Like Adjust4353Cal, this sends one refVal together with the encoded channel list.
		/// </summary>
		public void Adjust4322Cal(string channelNames, double refVal)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust4322Cal(handle, channelNames2, refVal), logger);
		}

		/// <summary>
		/// outputType is passed on both passes of the loop, so the count and the filled points
		/// refer to the same output type.
		/// </summary>
		public void Get4322CalAdjustPoints(CalibrationOutputChannelType outputType, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet4322CalAdjustPoints(handle, outputType, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// Both strings are encoded separately before the native call. The connection string
		/// travels as its own byte array and is not joined to the channel list.
		/// </summary>
		public void ConnectSCExpressCalAccChans(string channelNames, string connection)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			byte[] connection2 = Utf8.ConvertString(connection);
			DaqException.ThrowOnError(Native.DAQmxConnectSCExpressCalAccChans(handle, channelNames2, connection2), logger);
		}

		/// <summary>
		/// Takes no channel list; the handle alone is sent.
		/// </summary>
		public void DisconnectSCExpressCalAccChans()
		{
			DaqException.ThrowOnError(Native.DAQmxDisconnectSCExpressCalAccChans(handle), logger);
		}

		/// <summary>
		/// voltsPerVolt is a single ratio passed to the native call unchanged.
		/// </summary>
		public void SetSCExpressCalAccBridgeOutput(double voltsPerVolt)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSCExpressCalAccBridgeOutput(handle, voltsPerVolt), logger);
		}

		/// <summary>
		/// Same one-double temperature form as DSASetCalTemp and CSeriesSetCalTemp.
		/// </summary>
		public void FieldDAQSetCalTemp(double temperature)
		{
			DaqException.ThrowOnError(Native.DAQmxFieldDAQSetCalTemp(handle, temperature), logger);
		}

		/// <summary>
		/// Unlike the array getters, this passes one double by reference along with the caller's
		/// bufferSize capped at one, with no size query. adjustmentPoints starts at 0.0 so the out
		/// value is assigned even if the driver writes nothing.
		/// </summary>
		public void Get11601CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			// Worked values for the cap below: bufferSize 0 sends 0, bufferSize 1 sends 1, and
			// bufferSize 10 still sends 1, which matches the single double the ref argument can
			// hold.
			adjustmentPoints = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGet11601CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		/// <summary>
		/// value is one double for the whole encoded channel list. Adjust11603Cal, Adjust11605Cal,
		/// Adjust11613Cal, Adjust11614Cal and Adjust11634Cal share this form.
		/// </summary>
		public void Adjust11601Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11601Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same single-double form as Get11601CalAdjustPoints, bufferSize capped at one.
		/// </summary>
		public void Get11603CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			adjustmentPoints = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGet11603CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		public void Adjust11603Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11603Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// No channel list is sent, only the range, with rangeMin before rangeMax. Setup11634Cal
		/// has the same form.
		/// </summary>
		public void Setup11605Cal(double rangeMin, double rangeMax)
		{
			DaqException.ThrowOnError(Native.DAQmxSetup11605Cal(handle, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Same single-double form as Get11601CalAdjustPoints, bufferSize capped at one.
		/// </summary>
		public void Get11605CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			// A bufferSize of 0 sends 0 as the size; adjustmentPoints then holds 0.0 unless the
			// native call writes to it anyway.
			adjustmentPoints = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGet11605CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		public void Adjust11605Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11605Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same single-double form as Get11601CalAdjustPoints, bufferSize capped at one.
		/// </summary>
		public void Get11613CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			adjustmentPoints = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGet11613CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		public void Adjust11613Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11613Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same single-double form as Get11601CalAdjustPoints, bufferSize capped at one.
		/// </summary>
		public void Get11614CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			adjustmentPoints = 0.0;
			// As in the other single-double getters, a bufferSize of 2 or more is sent as 1, so a
			// caller cannot ask for more than one point through this path.
			DaqException.ThrowOnError(Native.DAQmxGet11614CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		public void Adjust11614Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11614Cal(handle, channelNames2, value), logger);
		}

		public void Setup11634Cal(double rangeMin, double rangeMax)
		{
			DaqException.ThrowOnError(Native.DAQmxSetup11634Cal(handle, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Same single-double form as Get11601CalAdjustPoints, bufferSize capped at one.
		/// </summary>
		public void Get11634CalAdjustPoints(out double adjustmentPoints, uint bufferSize)
		{
			adjustmentPoints = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGet11634CalAdjustPoints(handle, ref adjustmentPoints, Math.Min(bufferSize, 1u)), logger);
		}

		public void Adjust11634Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust11634Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// bridgeConfig is a plain int here rather than an enum such as the BridgeConfiguration1
		/// taken by Setup9219Cal, so any int value compiles and is sent as is.
		/// </summary>
		public void Setup11637Cal(string channelNames, int bridgeConfig, double voltageExcitation)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup11637Cal(handle, channelNames2, bridgeConfig, voltageExcitation), logger);
		}

		/// <summary>
		/// Four doubles are sent in this order: value, actualReading, asFoundGainError,
		/// asFoundOffsetError. No channel list is sent, and the types give no protection against
		/// reordering.
		/// </summary>
		public void Adjust11637Cal(double value, double actualReading, double asFoundGainError, double asFoundOffsetError)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust11637Cal(handle, value, actualReading, asFoundGainError, asFoundOffsetError), logger);
		}

		/// <summary>
		/// Same two-pass loop with no selector arguments; the handle, the array and its length are
		/// all the native call receives.
		/// </summary>
		public void Get9201CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9201CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// Another one-double temperature call; the value goes to the native call unchanged.
		/// </summary>
		public void CSeriesSetCalTemp(double temperature)
		{
			DaqException.ThrowOnError(Native.DAQmxCSeriesSetCalTemp(handle, temperature), logger);
		}

		public void Adjust9201Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9201Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same two-pass loop. A query returning 0 yields an empty array, and the caller gets it
		/// without a second call.
		/// </summary>
		public void Get9202CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9202CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9202Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9202Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// rangeMin and rangeMax are sent on both passes, so the point count from the first pass
		/// and the points from the second belong to the same range.
		/// </summary>
		public void Get9203CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9203CalAdjustPoints(handle, rangeMin, rangeMax, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// The range is sent again here with value, in the same rangeMin-then-rangeMax order that
		/// Get9203CalAdjustPoints uses.
		/// </summary>
		public void Adjust9203GainCal(string channelNames, double rangeMin, double rangeMax, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9203GainCal(handle, channelNames2, rangeMin, rangeMax, value), logger);
		}

		/// <summary>
		/// The offset adjustment takes the channel list and the range but no reference value.
		/// </summary>
		public void Adjust9203OffsetCal(string channelNames, double rangeMin, double rangeMax)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9203OffsetCal(handle, channelNames2, rangeMin, rangeMax), logger);
		}

		/// <summary>
		/// Adjust9205Cal and Adjust9206Cal take only a value, with no channel list, and neither has
		/// a getter in this class.
		/// </summary>
		public void Adjust9205Cal(double value)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust9205Cal(handle, value), logger);
		}

		public void Adjust9206Cal(double value)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust9206Cal(handle, value), logger);
		}

		/// <summary>
		/// channelNames is encoded once, before the loop, and the same byte array is reused on each
		/// pass. The query and the fill therefore name exactly the same channels.
		/// </summary>
		public void Get9207CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9207CalAdjustPoints(handle, channelNames2, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// The gain adjustment sends one value; Adjust9207OffsetCal below sends the channel list
		/// alone.
		/// </summary>
		public void Adjust9207GainCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9207GainCal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Sends only the handle and the encoded channel list, with no reference value.
		/// </summary>
		public void Adjust9207OffsetCal(string channelNames)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9207OffsetCal(handle, channelNames2), logger);
		}

		/// <summary>
		/// Same two-pass loop with no selector. Its gain and offset adjusters follow the 9207
		/// pattern, but without a channel argument on the getter.
		/// </summary>
		public void Get9208CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9208CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9208GainCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9208GainCal(handle, channelNames2, value), logger);
		}

		public void Adjust9208OffsetCal(string channelNames)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9208OffsetCal(handle, channelNames2), logger);
		}

		/// <summary>
		/// Same two-pass loop. For example, a query status of 2 leads to a second call with a
		/// two-element array and 2u.
		/// </summary>
		public void Get9209CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9209CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// terminalConfig is an InputTermCfg2 placed between the channel list and value in the
		/// native call.
		/// </summary>
		public void Adjust9209GainCal(string channelNames, InputTermCfg2 terminalConfig, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9209GainCal(handle, channelNames2, terminalConfig, value), logger);
		}

		public void Adjust9209OffsetCal(string channelNames)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9209OffsetCal(handle, channelNames2), logger);
		}

		/// <summary>
		/// Adjust9210Cal and Adjust9211Cal have no getter in this class; each sends the encoded
		/// channel list and one value.
		/// </summary>
		public void Adjust9210Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9210Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9211Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9211Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Like Get9207CalAdjustPoints, this encodes channelNames once before the loop and sends
		/// the same bytes on both passes.
		/// </summary>
		public void Get9212CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9212CalAdjustPoints(handle, channelNames2, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9212Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9212Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// The range is sent on both passes, as in Get9203CalAdjustPoints; Adjust9213Cal below
		/// takes the same range plus a value.
		/// </summary>
		public void Get9213CalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9213CalAdjustPoints(handle, rangeMin, rangeMax, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9213Cal(string channelNames, double rangeMin, double rangeMax, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9213Cal(handle, channelNames2, rangeMin, rangeMax, value), logger);
		}

		/// <summary>
		/// The channel list is encoded once and reused, so the sized pass asks about the same
		/// channels as the query.
		/// </summary>
		public void Get9214CalAdjustPoints(string channelNames, out double[] adjustmentPoints)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9214CalAdjustPoints(handle, channelNames2, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9214Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9214Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same two-pass loop with no selector. Every getter from here to Get9253CalAdjustPoints
		/// has this form, each paired with an adjuster that takes the channel list and one value.
		/// </summary>
		public void Get9215CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9215CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9215Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9215Cal(handle, channelNames2, value), logger);
		}

		public void Get9216CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9216CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9216Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9216Cal(handle, channelNames2, value), logger);
		}

		public void Get9217CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9217CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9217Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9217Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// measType is an AIMeasurementType sent after the range, with rangeMin before rangeMax.
		/// </summary>
		public void Setup9218Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9218Cal(handle, channelNames2, rangeMin, rangeMax, measType), logger);
		}

		public void Get9218CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9218CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9218Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9218Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Extends the Setup9218Cal form with a BridgeConfiguration1 value after measType.
		/// </summary>
		public void Setup9219Cal(string channelNames, double rangeMin, double rangeMax, AIMeasurementType measType, BridgeConfiguration1 bridgeConfig)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9219Cal(handle, channelNames2, rangeMin, rangeMax, measType, bridgeConfig), logger);
		}

		/// <summary>
		/// Same two-pass loop. It does not resend the range, measurement type or bridge
		/// configuration that Setup9219Cal takes; only the handle and buffer go to the native call.
		/// </summary>
		public void Get9219CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9219CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9219Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9219Cal(handle, channelNames2, value), logger);
		}

		public void Get9220CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9220CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9220Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9220Cal(handle, channelNames2, value), logger);
		}

		public void Get9221CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9221CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9221Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9221Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same two-pass loop. A negative status other than -200234 on the query pass goes straight
		/// to ThrowOnError, and no array is allocated beyond the empty one.
		/// </summary>
		public void Get9222CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9222CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9222Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9222Cal(handle, channelNames2, value), logger);
		}

		public void Get9223CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9223CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9223Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9223Cal(handle, channelNames2, value), logger);
		}

		public void Get9224CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9224CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9224Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9224Cal(handle, channelNames2, value), logger);
		}

		public void Get9225CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9225CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9225Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9225Cal(handle, channelNames2, value), logger);
		}

		public void Get9226CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9226CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9226Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9226Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same two-pass loop. The status of the sized pass is never used as a length, so only the
		/// query's status decides the array size.
		/// </summary>
		public void Get9227CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9227CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9227Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9227Cal(handle, channelNames2, value), logger);
		}

		public void Get9228CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9228CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9228Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9228Cal(handle, channelNames2, value), logger);
		}

		public void Get9229CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9229CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9229Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9229Cal(handle, channelNames2, value), logger);
		}

		public void Get9230CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9230CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9230Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9230Cal(handle, channelNames2, value), logger);
		}

		public void Get9231CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9231CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9231Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9231Cal(handle, channelNames2, value), logger);
		}

		public void Get9232CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9232CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9232Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9232Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same two-pass loop. Its adjusters split into Adjust9234GainCal, which takes a value, and
		/// Adjust9234OffsetCal, which takes only channel names.
		/// </summary>
		public void Get9234CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9234CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9234GainCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9234GainCal(handle, channelNames2, value), logger);
		}

		public void Adjust9234OffsetCal(string channelNames)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9234OffsetCal(handle, channelNames2), logger);
		}

		public void Get9238CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9238CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9238Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9238Cal(handle, channelNames2, value), logger);
		}

		public void Get9239CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9239CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9239Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9239Cal(handle, channelNames2, value), logger);
		}

		public void Get9242CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9242CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// value is a double here, matching Adjust9242Cal; the 9260-family setups below take an int
		/// instead.
		/// </summary>
		public void Setup9242Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9242Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9242Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9242Cal(handle, channelNames2, value), logger);
		}

		public void Get9244CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9244CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9244Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9244Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9244Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9244Cal(handle, channelNames2, value), logger);
		}

		public void Get9246CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9246CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9246Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9246Cal(handle, channelNames2, value), logger);
		}

		public void Get9247CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9247CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9247Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9247Cal(handle, channelNames2, value), logger);
		}

		public void Get9250CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9250CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9250Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9250Cal(handle, channelNames2, value), logger);
		}

		public void Get9251CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9251CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9251Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9251Cal(handle, channelNames2, value), logger);
		}

		public void Get9252CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9252CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9252Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9252Cal(handle, channelNames2, value), logger);
		}

		public void Get9253CalAdjustPoints(out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9253CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9253Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9253Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Same loop as the double getters, but over int elements. The first pass uses a
		/// zero-length int array, and the positive status sets the length of the int array that the
		/// second pass fills.
		/// </summary>
		public void Get9260CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				// The uint cast matches the double getters: count holds only 0 or a positive
				// status, so the size sent is exact.
				int status = Native.DAQmxGet9260CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// value is an int here while Adjust9260Cal takes a double, so the setup and adjust values
		/// are not of the same type.
		/// </summary>
		public void Setup9260Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9260Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9260Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9260Cal(handle, channelNames2, value), logger);
		}

		public void Get9262CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9262CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9262Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9262Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9262Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9262Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Int-element loop as in Get9260CalAdjustPoints. For example, a query of 5 yields a
		/// five-element int array on the second pass.
		/// </summary>
		public void Get9263CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9263CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9263Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9263Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9263Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9263Cal(handle, channelNames2, value), logger);
		}

		public void Get9264CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9264CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9264Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9264Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9264Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9264Cal(handle, channelNames2, value), logger);
		}

		public void Get9265CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9265CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9265Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9265Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9265Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9265Cal(handle, channelNames2, value), logger);
		}

		public void Get9266CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9266CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9266Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9266Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9266Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9266Cal(handle, channelNames2, value), logger);
		}

		public void Get9269CalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9269CalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9269Cal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9269Cal(handle, channelNames2, value), logger);
		}

		public void Adjust9269Cal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9269Cal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// Double-element loop with the range sent on both passes, matching the range later given
		/// to Adjust9628AICal.
		/// </summary>
		public void Get9628AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9628AICalAdjustPoints(handle, rangeMin, rangeMax, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9628AICal(string channelNames, double rangeMin, double rangeMax, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9628AICal(handle, channelNames2, rangeMin, rangeMax, value), logger);
		}

		public void Get9629AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9629AICalAdjustPoints(handle, rangeMin, rangeMax, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9629AICal(string channelNames, double rangeMin, double rangeMax, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9629AICal(handle, channelNames2, rangeMin, rangeMax, value), logger);
		}

		public void Get9638AICalAdjustPoints(double rangeMin, double rangeMax, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9638AICalAdjustPoints(handle, rangeMin, rangeMax, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Adjust9638AICal(string channelNames, double rangeMin, double rangeMax, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9638AICal(handle, channelNames2, rangeMin, rangeMax, value), logger);
		}

		/// <summary>
		/// Int-element loop. The AO getters for 9628, 9629 and 9638 return int arrays, while their
		/// AI counterparts return doubles.
		/// </summary>
		public void Get9628AOCalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9628AOCalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// value is an int, as in the 9260-family setups, while Adjust9628AOCal takes a double.
		/// </summary>
		public void Setup9628AOCal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9628AOCal(handle, channelNames2, value), logger);
		}

		public void Adjust9628AOCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9628AOCal(handle, channelNames2, value), logger);
		}

		public void Get9629AOCalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9629AOCalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9629AOCal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9629AOCal(handle, channelNames2, value), logger);
		}

		public void Adjust9629AOCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9629AOCal(handle, channelNames2, value), logger);
		}

		public void Get9638AOCalAdjustPoints(out int[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new int[count];
				int status = Native.DAQmxGet9638AOCalAdjustPoints(handle, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		public void Setup9638AOCal(string channelNames, int value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxSetup9638AOCal(handle, channelNames2, value), logger);
		}

		public void Adjust9638AOCal(string channelNames, double value)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9638AOCal(handle, channelNames2, value), logger);
		}

		/// <summary>
		/// coupling is sent on both passes, so the count and the filled points refer to the same
		/// coupling.
		/// </summary>
		public void Get9775CalAdjustPoints(Coupling2 coupling, out double[] adjustmentPoints)
		{
			int count = 0;
			while (true)
			{
				adjustmentPoints = new double[count];
				int status = Native.DAQmxGet9775CalAdjustPoints(handle, coupling, adjustmentPoints, (uint)count);
				if (status == -200234)
				{
					System.Diagnostics.Trace.Assert(count == 0, "This entry point is not properly following the C APIs contract");
					count = 0;
					continue;
				}
				if (0 < status && count == 0)
				{
					count = status;
					continue;
				}
				DaqException.ThrowOnError(status, logger);
				break;
			}
		}

		/// <summary>
		/// coupling comes after value here, while Get9775CalAdjustPoints takes it first. Its enum
		/// type keeps it from being confused with value at call sites.
		/// </summary>
		public void Adjust9775Cal(string channelNames, double value, Coupling2 coupling)
		{
			byte[] channelNames2 = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxAdjust9775Cal(handle, channelNames2, value, coupling), logger);
		}

		/// <summary>
		/// Each Setup method from here to the end takes one channelName string. The matching Adjust
		/// methods take only numbers, except Adjust1503CurrentCal.
		/// </summary>
		public void Setup1102Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1102Cal(handle, channelName2, gain), logger);
		}

		/// <summary>
		/// refVoltage comes first and measOutput second. Both are doubles, so their order at call
		/// sites is not type-checked.
		/// </summary>
		public void Adjust1102Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1102Cal(handle, refVoltage, measOutput), logger);
		}

		/// <summary>
		/// Takes no gain, unlike Setup1102Cal; only the encoded channel name is sent. Setup1112Cal
		/// and Setup1521Cal have the same form.
		/// </summary>
		public void Setup1104Cal(string channelName)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1104Cal(handle, channelName2), logger);
		}

		public void Adjust1104Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1104Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1112Cal(string channelName)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1112Cal(handle, channelName2), logger);
		}

		public void Adjust1112Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1112Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1122Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1122Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1122Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1122Cal(handle, refVoltage, measOutput), logger);
		}

		/// <summary>
		/// range is an SCXI1124Range and dacValue a uint; these and the encoded channel name are
		/// everything the native call receives.
		/// </summary>
		public void Setup1124Cal(string channelName, SCXI1124Range range, uint dacValue)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1124Cal(handle, channelName2, range, dacValue), logger);
		}

		/// <summary>
		/// Takes only measOutput, unlike the other 11xx adjusters, each of which sends two values.
		/// </summary>
		public void Adjust1124Cal(double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1124Cal(handle, measOutput), logger);
		}

		public void Setup1125Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1125Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1125Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1125Cal(handle, refVoltage, measOutput), logger);
		}

		/// <summary>
		/// Takes upperFreqLimit where Setup1102Cal, Setup1122Cal and Setup1125Cal take a gain.
		/// </summary>
		public void Setup1126Cal(string channelName, double upperFreqLimit)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1126Cal(handle, channelName2, upperFreqLimit), logger);
		}

		/// <summary>
		/// refFreq stands where the other 11xx adjusters take a reference voltage.
		/// </summary>
		public void Adjust1126Cal(double refFreq, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1126Cal(handle, refFreq, measOutput), logger);
		}

		public void Setup1141Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1141Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1141Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1141Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1142Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1142Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1142Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1142Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1143Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1143Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1143Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1143Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1502Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1502Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1502Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1502Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1503Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1503Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1503Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1503Cal(handle, refVoltage, measOutput), logger);
		}

		/// <summary>
		/// Unlike Adjust1503Cal, this sends a channel name along with the measured current.
		/// </summary>
		public void Adjust1503CurrentCal(string channelName, double measCurrent)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxAdjust1503CurrentCal(handle, channelName2, measCurrent), logger);
		}

		public void Setup1520Cal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1520Cal(handle, channelName2, gain), logger);
		}

		public void Adjust1520Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1520Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup1521Cal(string channelName)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1521Cal(handle, channelName2), logger);
		}

		public void Adjust1521Cal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1521Cal(handle, refVoltage, measOutput), logger);
		}

		public void Setup153xCal(string channelName, double gain)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup153xCal(handle, channelName2, gain), logger);
		}

		public void Adjust153xCal(double refVoltage, double measOutput)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust153xCal(handle, refVoltage, measOutput), logger);
		}

		/// <summary>
		/// Two doubles follow the channel name, excitationVoltage then excitationFreq, and their
		/// order is not type-checked.
		/// </summary>
		public void Setup1540Cal(string channelName, double excitationVoltage, double excitationFreq)
		{
			byte[] channelName2 = Utf8.ConvertString(channelName);
			DaqException.ThrowOnError(Native.DAQmxSetup1540Cal(handle, channelName2, excitationVoltage, excitationFreq), logger);
		}

		/// <summary>
		/// inputCalSource is an InputCalSource enum sent after the two doubles. This is the only
		/// 15xx adjuster with a third argument.
		/// </summary>
		public void Adjust1540Cal(double refVoltage, double measOutput, InputCalSource inputCalSource)
		{
			DaqException.ThrowOnError(Native.DAQmxAdjust1540Cal(handle, refVoltage, measOutput, inputCalSource), logger);
		}
	}
}
