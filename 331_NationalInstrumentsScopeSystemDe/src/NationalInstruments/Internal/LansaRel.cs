/*
 * Holds the assembly's version strings and build year as compile-time constants in one internal
 * class.
 */
using System;
namespace NationalInstruments.Internal
{
	 internal class LansaRel
	{
		public const System.String Version = "9.0.0.0";
		public const System.String ReadableFileVersion = "9.10.0f779";
		public const System.String FileVersion = "9.10.0.49931";
		public const System.String ProductVersion = "2023 Q4";
		public const Int32 FileBuildYear = 2023;
	}
}
