/*
 * Declares two P/Invoke overloads of the ibexpert entry point in gpib-32.dll and two option codes.
 * GpibProvider pairs option 10 with the int-array overload and option 11 with the StringBuilder
 * overload.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.ParameterAssistant.GpibProviders;
using NationalInstruments.VSDesigner.ErrorHandling;

namespace NationalInstruments.ParameterAssistant.GpibProviders
{
	internal class UnmanagedCode
	{
		public UnmanagedCode()
		{
		}

		public const int	GetDescriptionOption = 11;
		public const int	GetInterfacesOptions = 10;

		[DllImport("gpib-32.dll", CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="ibexpert")]
		public static extern int ibexpert( int	ud,
											int	option,
											IntPtr input,
											int[] output
											);
	
		/// <summary>
		/// The ref int is marshalled as a pointer to the slot number, and the StringBuilder as a
		/// writable ANSI character buffer.
		/// </summary>
		[DllImport("gpib-32.dll", CharSet=CharSet.Ansi, ExactSpelling=false, EntryPoint="ibexpert")]
		public static extern int ibexpert( int ud,
											int option,
											ref	int interfaceNumber,
											System.Text.StringBuilder output
											);
	}
}
