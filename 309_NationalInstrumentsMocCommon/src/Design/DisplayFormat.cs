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
		[LocalizedDescription(@"DisplayFormat_Empty", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Empty", typeof(Resources.LocalizedStrings))]
		Empty = 0,

		/// <summary>
		/// Specifies that the numbers are formatted using international prefixes.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_SystemInternational", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_SystemInternational", typeof(Resources.LocalizedStrings))]
		SystemInternational = 1,

		/// <summary>
		/// Specifies the number is formatted in binary.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Binary", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Binary", typeof(Resources.LocalizedStrings))]
		Binary = 2,

		/// <summary>
		/// Specifies the number is formatted in hexadecimal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Hexadecimal", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Hexadecimal", typeof(Resources.LocalizedStrings))]
		Hexadecimal = 3,

		/// <summary>
		/// Specifies the number is formatted in octal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Octal", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Octal", typeof(Resources.LocalizedStrings))]
		Octal = 4,

		/// <summary>
		/// Specifies the number is formatted in decimal.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Decimal", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Decimal", typeof(Resources.LocalizedStrings))]
		Decimal = 5,

		/// <summary>
		/// Specifies whether to use floating point.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_FloatingPoint", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_FloatingPoint", typeof(Resources.LocalizedStrings))]
		FloatingPoint = 6,

		/// <summary>
		/// Specifies whether to use scientific notation, with each value in the following format: x.xxxxxxE+xxx.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Exponential", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Exponential", typeof(Resources.LocalizedStrings))]
		Exponential = 7,

		/// <summary>
		/// Specifies whether the display format should be automatically managed.
		/// </summary>
		[LocalizedDescription(@"DisplayFormat_Automatic", typeof(Resources.LocalizedStrings))]
		[LocalizedDisplayName(@"DisplayFormat_Automatic", typeof(Resources.LocalizedStrings))]
		Automatic = 8,
	}
}
