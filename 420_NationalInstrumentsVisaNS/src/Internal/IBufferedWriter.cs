/*
 * Declares the output side of a buffered session: raw Write of bytes or strings returning an int,
 * formatted Print of typed arrays under a format string, WriteLine variants, and Flush.
 */
#region Using directives

using System;

using NationalInstruments;

#endregion

namespace NationalInstruments.VisaNS.Internal
{
	#region IBufferedWriter interface
	
	internal interface IBufferedWriter
	{
		#region Compatible with existing code
		
		int Write(byte[] data);
		int Write(string data);

		#endregion

		#region Formatted output
		
		void Flush();

		/// <summary>
		/// This overload takes an explicit count because a raw IntPtr, unlike the typed arrays,
		/// carries no length.
		/// </summary>
		void Print(string format, int count, IntPtr data);
		void Print(string format, byte[] data);
		void Print(string format, sbyte[] data);
		void Print(string format, short[] data);
		void Print(string format, ushort[] data);
		void Print(string format, int[] data);
		void Print(string format, uint[] data);
		void Print(string format, float[] data);
		void Print(string format, double[] data);

		void WriteLine();
		void WriteLine(byte[] data);
		void WriteLine(string data);
		#endregion
	}
	#endregion
}
