/*
 * Reads, writes and resets individual trigger settings of one task, each method making a single
 * call into Native with the task's handle and passing the returned status, together with the
 * task's logger, to DaqException.ThrowOnError. Those two fields, this.handle and this.logger, are
 * the only state the methods share, and no value is cached here, so every read goes back to the
 * native layer. Numeric and enum readers zero their out argument and let the native call fill it
 * by ref. String writers first turn the text into bytes with Utf8.ConvertString. String readers
 * run a loop that first asks for the length with an empty buffer, then calls again with a buffer
 * of that size.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal partial class DaqTask : IDaqTask, System.IDisposable
	{
		/// <summary>
		/// Reset methods pass only the handle, so the value the setting falls back to is chosen on
		/// the native side, not by this class; the status is checked the same way as for every
		/// other call here.
		/// </summary>
		public virtual void ResetRefTrigRetriggerable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerable(this.handle), this.logger);
		}

		public virtual void GetRefTrigTrigWin(out double data)
		{
			// data is zeroed first because C# requires it to be definitely assigned before it can
			// be passed by ref; the native call then writes the current value into the same
			// variable.
			data = 0d;
			// The status is checked only after the native call returns, so by the time
			// ThrowOnError sees it, data already holds whatever the native side wrote, or still 0
			// if nothing was written.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigTrigWin(this.handle, ref data), this.logger);
		}

		public virtual void SetRefTrigTrigWin(double data)
		{
			// The double is forwarded unchanged; this layer checks neither range nor sign, so an
			// unsupported value shows up only through the returned status.
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigTrigWin(this.handle, data), this.logger);
		}

		public virtual void ResetRefTrigTrigWin()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigTrigWin(this.handle), this.logger);
		}

		public virtual void GetRefTrigRetriggerWin(out double data)
		{
			// Same zero-then-ref pattern as the window reader above; the caller gets 0d back if
			// the native side leaves the variable untouched.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerWin(this.handle, ref data), this.logger);
		}

		public virtual void SetRefTrigRetriggerWin(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerWin(this.handle, data), this.logger);
		}

		public virtual void ResetRefTrigRetriggerWin()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerWin(this.handle), this.logger);
		}

		public virtual void GetRefTrigMaxNumTrigsToDetect(out uint data)
		{
			// 0u matches the unsigned out type, so a count read back here lies between 0 and
			// 4294967295 and can never be negative.
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigMaxNumTrigsToDetect(this.handle, ref data), this.logger);
		}

		public virtual void SetRefTrigMaxNumTrigsToDetect(uint data)
		{
			// The count is a uint, so a caller holding an int must convert it before calling; zero
			// is forwarded without any check here.
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigMaxNumTrigsToDetect(this.handle, data), this.logger);
		}

		public virtual void ResetRefTrigMaxNumTrigsToDetect()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigMaxNumTrigsToDetect(this.handle), this.logger);
		}

		public virtual void GetAdvTrigType(out TriggerType5 data)
		{
			// Casting 0 to the enum gives its zero value even if no named member is zero, since C#
			// lets any integer be cast to an enum; the native call then overwrites it by ref.
			data = (TriggerType5)0;
			DaqException.ThrowOnError(Native.DAQmxGetAdvTrigType(this.handle, ref data), this.logger);
		}

		public virtual void SetAdvTrigType(TriggerType5 data)
		{
			// The enum is passed by value and is not checked against its defined members here, so
			// whether the value is accepted is decided only by the returned status.
			DaqException.ThrowOnError(Native.DAQmxSetAdvTrigType(this.handle, data), this.logger);
		}

		public virtual void ResetAdvTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAdvTrigType(this.handle), this.logger);
		}

		public virtual void GetDigEdgeAdvTrigSrc(out string data)
		{
			// bufferSize starts at 0, so the first native call gets an empty buffer and a zero
			// length, and a positive status from it is used as the byte count to allocate on the
			// next pass.
			for (int bufferSize = 0; ; )
			{
				// A new builder is made on every pass, so bytes from an earlier attempt never
				// reach the returned string.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				// The cast to uint keeps the value unchanged, because bufferSize only ever holds 0
				// or a positive status.
				int status = Native.DAQmxGetDigEdgeAdvTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				// These two specific status codes are not reported; they restart the exchange with
				// a fresh zero-length query.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// The loop ends when the status is zero or negative, or when a real buffer was
				// already supplied. Trace: the first call returns 20, so bufferSize becomes 20;
				// the second call fills a 20-byte buffer and returns 0, and the loop exits here. A
				// positive status on that second pass is not taken as a new size.
				if (0 >= status || bufferSize != 0)
				{
					// data is assigned before the status check so the out parameter is set on
					// every path out of the loop; if the first pass fails, the text comes from the
					// empty builder.
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				// Reached only on the first pass with a positive status, which becomes the length
				// of the next buffer.
				bufferSize = status;
			}
		}

		public virtual void SetDigEdgeAdvTrigSrc(string data)
		{
			// The string is turned into a byte array before the call, and the native setter
			// receives only those bytes, with no separate length argument.
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetDigEdgeAdvTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigSrc(this.handle), this.logger);
		}

		public virtual void GetDigEdgeAdvTrigEdge(out Edge1 data)
		{
			data = (Edge1)0;
			// Edge1 starts at its zero value and is overwritten by the native call through the ref
			// argument.
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigEdge(this.handle, ref data), this.logger);
		}

		public virtual void SetDigEdgeAdvTrigEdge(Edge1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigEdge(this.handle, data), this.logger);
		}

		public virtual void ResetDigEdgeAdvTrigEdge()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigEdge(this.handle), this.logger);
		}

		public virtual void GetDigEdgeAdvTrigDigFltrEnable(out int data)
		{
			// The enable flag is read as an int rather than a bool, matching the native signature;
			// 0 is only the starting value before the native write.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigDigFltrEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetDigEdgeAdvTrigDigFltrEnable(int data)
		{
			// Any int is forwarded, not just 0 or 1; how other nonzero values are treated is left
			// to the native layer.
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigDigFltrEnable(this.handle, data), this.logger);
		}

		public virtual void ResetDigEdgeAdvTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigDigFltrEnable(this.handle), this.logger);
		}

		public virtual void GetHshkTrigType(out TriggerType9 data)
		{
			data = (TriggerType9)0;
			// TriggerType9 is zeroed for the same definite-assignment reason as the other enum
			// readers.
			DaqException.ThrowOnError(Native.DAQmxGetHshkTrigType(this.handle, ref data), this.logger);
		}

		public virtual void SetHshkTrigType(TriggerType9 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetHshkTrigType(this.handle, data), this.logger);
		}

		public virtual void ResetHshkTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetHshkTrigType(this.handle), this.logger);
		}

		public virtual void GetInterlockedHshkTrigSrc(out string data)
		{
			// Same two-pass sizing as the advance trigger source: for example, a first call
			// returning 8 leads to an 8-byte buffer and a second call whose status ends the loop.
			for (int bufferSize = 0; ; )
			{
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetInterlockedHshkTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				// On either restart code the buffer is dropped and sizing starts again from zero,
				// so a length reported by an earlier pass is never reused.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetInterlockedHshkTrigSrc(string data)
		{
			// Conversion happens before the native call, so an empty string still reaches
			// Utf8.ConvertString and then the native setter.
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetInterlockedHshkTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigSrc(this.handle), this.logger);
		}

		public virtual void GetInterlockedHshkTrigAssertedLvl(out Level1 data)
		{
			data = (Level1)0;
			// Level1 is read into a zeroed variable; the same enum type is used again for the
			// digital level pause condition further down.
			DaqException.ThrowOnError(Native.DAQmxGetInterlockedHshkTrigAssertedLvl(this.handle, ref data), this.logger);
		}

		public virtual void SetInterlockedHshkTrigAssertedLvl(Level1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigAssertedLvl(this.handle, data), this.logger);
		}

		public virtual void ResetInterlockedHshkTrigAssertedLvl()
		{
			DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigAssertedLvl(this.handle), this.logger);
		}

		public virtual void GetPauseTrigType(out TriggerType6 data)
		{
			// The pause trigger type is read the same way as the other enum settings: zeroed, then
			// filled by ref.
			data = (TriggerType6)0;
			DaqException.ThrowOnError(Native.DAQmxGetPauseTrigType(this.handle, ref data), this.logger);
		}

		public virtual void SetPauseTrigType(TriggerType6 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetPauseTrigType(this.handle, data), this.logger);
		}

		public virtual void ResetPauseTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetPauseTrigType(this.handle), this.logger);
		}

		public virtual void GetPauseTrigTerm(out string data)
		{
			// Two-pass read of the pause trigger terminal; if the first call returns zero or a
			// negative status, no second call is made and data is the empty builder's text.
			for (int bufferSize = 0; ; )
			{
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetPauseTrigTerm(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void GetAnlgLvlPauseTrigSrc(out string data)
		{
			// When bufferSize is already nonzero, even a positive status ends the loop and is
			// handed to ThrowOnError instead of starting a third pass.
			for (int bufferSize = 0; ; )
			{
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetAnlgLvlPauseTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetAnlgLvlPauseTrigSrc(string data)
		{
			// The analog level source is written as bytes from Utf8.ConvertString; the read side
			// above recovers it with the sizing loop.
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigSrc(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigWhen(out ActiveLevel data)
		{
			// ActiveLevel is zeroed before the ref call, like every enum reader in this class.
			data = (ActiveLevel)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigWhen(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigWhen(ActiveLevel data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigWhen(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigWhen(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigLvl(out double data)
		{
			// The level is a double that the native call writes into data; no unit conversion
			// happens on either the read or the write side.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigLvl(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigLvl(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigLvl(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigLvl()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigLvl(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigHyst(out double data)
		{
			// Hysteresis is read the same way; this code does not relate it to the level, so
			// combining the two is up to the native layer.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigHyst(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigHyst(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigHyst(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigHyst()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigHyst(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigCoupling(out Coupling2 data)
		{
			// Coupling2 serves both the analog level and the analog window pause settings, each
			// read through its own native function.
			data = (Coupling2)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigCoupling(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigCoupling(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigCoupling(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigDigFltrEnable(out int data)
		{
			// Like the other enable flags, this is an int passed through as is.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrEnable(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrEnable(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data)
		{
			// Minimum pulse width is a double passed through unconverted in both directions.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrMinPulseWidth(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrMinPulseWidth(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrMinPulseWidth(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data)
		{
			// The timebase source uses the same restart and sizing rules, so its string length is
			// taken from the native layer, not fixed here.
			for (int bufferSize = 0; ; )
			{
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseSrc(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data)
		{
			// Rate is read into a zeroed double; a failing status leaves the caller with whatever
			// value the native side left in data.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigFltrTimebaseRate(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigFltrTimebaseRate(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigFltrTimebaseRate(this.handle), this.logger);
		}

		public virtual void GetAnlgLvlPauseTrigDigSyncEnable(out int data)
		{
			// The sync enable flag follows the int convention used by the filter enable flags.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigDigSyncEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgLvlPauseTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigDigSyncEnable(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgLvlPauseTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigDigSyncEnable(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigSrc(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// Window source read: for example, a first call returning 0 or a negative status
				// stops after one pass with an empty string, while a positive status gives one
				// resize and a second call.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetAnlgWinPauseTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetAnlgWinPauseTrigSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigSrc(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data)
		{
			// WindowTriggerCondition2 is zeroed first and filled by ref.
			data = (WindowTriggerCondition2)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigWhen(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigWhen(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigWhen(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigTop(out double data)
		{
			// Top and bottom are written by separate calls and nothing here compares them, so any
			// check that bottom lies below top is left to the native layer.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigTop(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigTop(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigTop(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigTop()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigTop(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigBtm(out double data)
		{
			// Bottom is read into a zeroed double exactly like top.
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigBtm(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigBtm(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigBtm(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigBtm()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigBtm(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigCoupling(out Coupling2 data)
		{
			data = (Coupling2)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigCoupling(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigCoupling(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigCoupling(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrEnable(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrEnable(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrMinPulseWidth(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrMinPulseWidth(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrMinPulseWidth(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// Same builder-per-pass loop; the length from the sizing call is reused only for
				// the immediately following call.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseSrc(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data)
		{
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigFltrTimebaseRate(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigFltrTimebaseRate(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigFltrTimebaseRate(this.handle), this.logger);
		}

		public virtual void GetAnlgWinPauseTrigDigSyncEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinPauseTrigDigSyncEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetAnlgWinPauseTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinPauseTrigDigSyncEnable(this.handle, data), this.logger);
		}

		public virtual void ResetAnlgWinPauseTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinPauseTrigDigSyncEnable(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigSrc(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// Digital level source read; each restart code resets bufferSize to 0, which also
				// makes the next builder empty.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetDigLvlPauseTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetDigLvlPauseTrigSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigSrc(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigWhen(out Level1 data)
		{
			// Level1 is reused here for the digital level pause condition.
			data = (Level1)0;
			DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigWhen(this.handle, ref data), this.logger);
		}

		public virtual void SetDigLvlPauseTrigWhen(Level1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigWhen(this.handle, data), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigWhen(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetDigLvlPauseTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrEnable(this.handle, data), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrEnable(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrMinPulseWidth(this.handle, ref data), this.logger);
		}

		public virtual void SetDigLvlPauseTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrMinPulseWidth(this.handle, data), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrMinPulseWidth(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// Timebase source read, using the same two-pass loop as the analog filter timebase
				// sources.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetDigLvlPauseTrigDigFltrTimebaseSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseSrc(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigDigFltrTimebaseRate(out double data)
		{
			data = 0d;
			DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseRate(this.handle, ref data), this.logger);
		}

		public virtual void SetDigLvlPauseTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseRate(this.handle, data), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseRate(this.handle), this.logger);
		}

		public virtual void GetDigLvlPauseTrigDigSyncEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigSyncEnable(this.handle, ref data), this.logger);
		}

		public virtual void SetDigLvlPauseTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigSyncEnable(this.handle, data), this.logger);
		}

		public virtual void ResetDigLvlPauseTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigSyncEnable(this.handle), this.logger);
		}

		public virtual void GetDigPatternPauseTrigSrc(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// Pattern source read; after a successful sizing call the second call's status
				// decides the outcome, whatever its sign.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetDigPatternPauseTrigSrc(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetDigPatternPauseTrigSrc(string data)
		{
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigSrc(this.handle, convertedData), this.logger);
		}

		public virtual void ResetDigPatternPauseTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigSrc(this.handle), this.logger);
		}

		public virtual void GetDigPatternPauseTrigPattern(out string data)
		{
			for (int bufferSize = 0; ; )
			{
				// The pattern is read as text with the same two-pass loop, so a pattern of any
				// length gets a buffer of exactly the reported size.
				Utf8.Builder builder = new Utf8.Builder(bufferSize);
				int status = Native.DAQmxGetDigPatternPauseTrigPattern(this.handle, builder.Bytes, (uint)bufferSize);
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				if (0 >= status || bufferSize != 0)
				{
					data = builder.ToString();
					DaqException.ThrowOnError(status, this.logger);
					break;
				}
				bufferSize = status;
			}
		}

		public virtual void SetDigPatternPauseTrigPattern(string data)
		{
			// The pattern string is passed to the native layer as converted bytes; its format is
			// not checked here.
			byte[] convertedData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigPattern(this.handle, convertedData), this.logger);
		}

		public virtual void ResetDigPatternPauseTrigPattern()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigPattern(this.handle), this.logger);
		}

		public virtual void GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data)
		{
			// DigitalPatternCondition1 is zeroed and filled by ref like the other enum settings.
			data = (DigitalPatternCondition1)0;
			DaqException.ThrowOnError(Native.DAQmxGetDigPatternPauseTrigWhen(this.handle, ref data), this.logger);
		}

		public virtual void SetDigPatternPauseTrigWhen(DigitalPatternCondition1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigWhen(this.handle, data), this.logger);
		}

		public virtual void ResetDigPatternPauseTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigWhen(this.handle), this.logger);
		}

		public virtual void GetArmStartTrigType(out TriggerType4 data)
		{
			// The arm start trigger type is read the same way as the other enum settings: the zero
			// value first, then the native write.
			data = (TriggerType4)0;
			DaqException.ThrowOnError(Native.DAQmxGetArmStartTrigType(this.handle, ref data), this.logger);
		}

		public virtual void SetArmStartTrigType(TriggerType4 data)
		{
			// The value is forwarded without validation, and the status is checked against the
			// task logger as everywhere else.
			DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigType(this.handle, data), this.logger);
		}

		public virtual void ResetArmStartTrigType()
		{
			// As with every reset in this class, the native layer chooses the value restored, and
			// this method only reports the status.
			DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigType(this.handle), this.logger);
		}
	}
}
