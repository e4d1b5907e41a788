/*
 * Reads the names of the task's channels that have an overcurrent fault, as a string, through
 * native DAQmx calls. The public getter passes a pair of static wrappers to a shared loop: one
 * asks whether faults exist, the other fills a byte buffer. The getter then hands the resulting
 * error code to DaqException.ThrowOnError. The power-supply and input-limits wrapper pairs fit the
 * same delegates.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.FlexLogger.Core;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		public static readonly UIntPtr NullHandle = new UIntPtr(0);

		/// <summary>
		/// Getter for the Task's overcurrent chans
		/// </summary>
		/// <exception cref="DaqException">Thrown if the function
		/// fails.</exception>
		public void GetReadOvercurrentChans(out string data)
		{
			DaqException.ThrowOnError(ReadFaultChansInternal(OvercurrentChansExist, OvercurrentFaultChans, out data), logger);
		}

		/// <summary>
		/// Each pass re-checks that faults exist, then queries with the current buffer size, which
		/// starts at 0 and grows to whatever size the native call reports.
		/// </summary>
		private int ReadFaultChansInternal(FaultChansExistDelegate existFunc, FaultChansDelegate chansFunc, out string data)
		{
			data = string.Empty;
			int error = 0;
			int itemArraySize = 0;
			bool loop = true;

			while(loop)
			{
				int hasfaults = 0;
				error = existFunc(this.handle, ref hasfaults);
				// A failed existence check or no faults returns at once, leaving data empty.
				if((error == 0 && hasfaults == 0) || error != 0)
					return error;

				// The first pass uses a zero-length buffer, so the native call returns the size it
				// needs (for example 40), and the next pass allocates 40 bytes.
				Utf8.Builder builder = new Utf8.Builder(itemArraySize);
				error = chansFunc(this.handle, builder.Bytes, (uint)itemArraySize);
				if(error == -200234 || error == 200026)
				{
					// In this case it's supposed to use a null buffer size to get the buffer size
					itemArraySize = 0;
					loop = true;
					continue;
				}
				else if(error > 0 && itemArraySize == 0)
				{
					//otherwise its a size return
					itemArraySize = error;
					loop = true;
					continue;
				}
				else
				{
					// Any other result, including a negative error, ends the loop and still copies
					// the builder's contents into data.
					data = builder.ToString();
					loop = false;

				}
			}
			return error;
		}

		private static int PowerSupplyFaultChans(UIntPtr taskHandle, byte[] chansWithFault, uint arraySize)
		{
			return Native.DAQmxGetReadPowerSupplyFaultChans(taskHandle, chansWithFault, arraySize);
		}
		private static int PowerSupplyFaultChansExist(UIntPtr taskHandle, ref int faultsExist)
		{
			return Native.DAQmxGetReadPowerSupplyFaultChansExist(taskHandle, ref faultsExist);
		}
		private static int InputLimitsFaultChans(UIntPtr taskHandle, byte[] chansWithFault, uint arraySize)
		{
			return Native.DAQmxGetReadInputLimitsFaultChans(taskHandle, chansWithFault, arraySize);
		}
		private static int InputLimitsChansExist(UIntPtr taskHandle, ref int faultsExist)
		{
			return Native.DAQmxGetReadInputLimitsFaultChansExist(taskHandle, ref faultsExist);
		}
		private static int OvercurrentFaultChans(UIntPtr taskHandle, byte[] chansWithFault, uint arraySize)
		{
			return Native.DAQmxGetReadOvercurrentChans(taskHandle, chansWithFault, arraySize);
		}
		private static int OvercurrentChansExist(UIntPtr taskHandle, ref int faultsExist)
		{
			return Native.DAQmxGetReadOvercurrentChansExist(taskHandle, ref faultsExist);
		}

		/// <summary>
		/// Both delegates mirror the native signatures so that one loop can serve every fault kind.
		/// </summary>
		private delegate int FaultChansDelegate(UIntPtr taskHandle, byte[] data, uint dataBufferSize);
		private delegate int FaultChansExistDelegate(UIntPtr taskHandle, ref int data);


	}
}
