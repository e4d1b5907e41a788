using System;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// Defines how a number is formatted.
	/// </summary>
	public enum DisplayFormat
	{
		/// <summary>
		/// Specifies that no display format is set.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Empty", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Empty", typeof(MocCommonResources))]
		Empty = 0,

		/// <summary>
		/// Specifies that the numbers are formatted using international prefixes.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_SystemInternational", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_SystemInternational", typeof(MocCommonResources))]
		SystemInternational = 1,

		/// <summary>
		/// Specifies the number is formatted in binary.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Binary", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Binary", typeof(MocCommonResources))]
		Binary = 2,

		/// <summary>
		/// Specifies the number is formatted in hexadecimal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Hexadecimal", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Hexadecimal", typeof(MocCommonResources))]
		Hexadecimal = 3,

		/// <summary>
		/// Specifies the number is formatted in octal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Octal", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Octal", typeof(MocCommonResources))]
		Octal = 4,

		/// <summary>
		/// Specifies the number is formatted in decimal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Decimal", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Decimal", typeof(MocCommonResources))]
		Decimal = 5,

		/// <summary>
		/// Specifies whether to use floating point.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_FloatingPoint", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_FloatingPoint", typeof(MocCommonResources))]
		FloatingPoint = 6,

		/// <summary>
		/// Specifies whether to use scientific notation, with each value in the following format: x.xxxxxxE+xxx.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Exponential", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Exponential", typeof(MocCommonResources))]
		Exponential = 7,

		/// <summary>
		/// Specifies whether the display format should be automatically managed.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Automatic", typeof(CommonResources))]
		[LocalizedDisplayName(@"DisplayFormat_Automatic", typeof(MocCommonResources))]
		Automatic = 8,
	}
}
