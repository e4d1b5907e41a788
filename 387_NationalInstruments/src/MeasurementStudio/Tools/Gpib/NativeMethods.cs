/*
 * Binds the GPIB driver's ibexpert export twice: one overload fills an int array whose nonzero
 * entries GpibProvider treats as present interfaces, the other writes an interface's description
 * into a StringBuilder.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.Internal;

namespace NationalInstruments.MeasurementStudio.Tools.Gpib
{
	internal class NativeMethods
	{
		/// <summary>
		/// This option goes with the StringBuilder overload, and the option below goes with the
		/// int-array overload.
		/// </summary>
		public const int GetDescriptionOption = 11;
		public const int GetInterfacesOptions = 10;

		[DllImport("gpib-32.dll")]
		public static extern int ibexpert(int ud, int option, IntPtr input, int[] output);

		[DllImport("gpib-32.dll")]
		public static extern int ibexpert(int ud, int option, ref int interfaceNumber, StringBuilder output);
	}
}
