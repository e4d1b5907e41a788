using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Utility for creating string package architectures and determining which packages are compatible with this RT system.
	/// </summary>
	public static class IpkPackageArchitecture
	{
		/// <summary>
		/// The architectures of the RT systems using an Intel processor
		/// </summary>
		public static readonly string Linux64 = "core2-64".NotLocalized();

		/// <summary>
		/// The architecture of the RT systems using an ARM processor
		/// </summary>
		public static readonly string LinuxArm = "cortexa9hf-vfpv3".NotLocalized();

		/// <summary>
		/// Gets the architecture strings for systems which are compatible with this RT code module.
		/// </summary>
		/// <param name="codeId">The code module for identifying compatible systems.</param>
		/// <returns>See Description.</returns>
		public static IEnumerable<string> CreateFromCodeId(CodeId codeId)
		{
			// Because this is an iterator, the switch runs on enumeration, not at the call, so an
			// unsupported CodeId throws only once the result is enumerated.
			yield return ArchitectureFromCodeId(codeId);
		}

		/// <summary>
		/// Only the ARM and Linux x64 code ids map; every other CodeId throws. A new target needs its own
		/// case.
		/// </summary>
		private static string ArchitectureFromCodeId(CodeId codeId)
		{
			switch (codeId)
			{
				case CodeId.kArmCodeID:
					return LinuxArm;
				case CodeId.kx86Linux64CodeID:
					return Linux64;
				default:
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
						"Unsupported CodeId {0}".NotLocalized(), codeId));
			}
		}
	}
}
