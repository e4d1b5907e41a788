using System;
using System.Globalization;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Generates a control file from a <see cref="IIpkPackageControlFileDescription"/> as text.
	/// </summary>
	internal static class IpkPackageControlFileGenerator
	{
		public static readonly string TargetNewLine = "\n".NotLocalized();

		/// <summary>
		/// Gets the format of the control file entry.
		/// </summary>
		public static readonly string FieldFormatSpecifier = "{0}: {1}".NotLocalized();

		/// <summary>
		/// Writes one "Name: value" line ending in "\n" for each non-empty field, in
		/// GetOrderedFields order. An empty mandatory field throws, and no partial text is
		/// returned.
		/// </summary>
		public static string GenerateControlFile(IIpkPackageControlFileDescription fileDescription)
		{
			var builder = new StringBuilder();
			foreach (var field in fileDescription.GetOrderedFields())
			{
				WriteField(builder, fileDescription, field);
			}
			return builder.ToString();
		}

		/// <summary>
		/// Writes the file entry for the given package control file field.
		/// </summary>
		/// <param name="field">The formal control file entry for the package field.</param>
		private static void WriteField(StringBuilder builder, IIpkPackageControlFileDescription package, IpkPackageControlFileField field)
		{
			var value = field.GetValue(package);
			// Null is an error; only empty text means "leave this field out".
			Verifier.VerifyValueIsNotNull(value, "value");
			if (!value.IsEmpty())
			{
				// Platform line breaks inside the value become "\n". No continuation indentation
				// is added to multi-line values.
				builder.AppendFormat(CultureInfo.InvariantCulture, FieldFormatSpecifier, field.Name, value.ToLinuxAdjustedString());
				AppendLinuxEndOfLine(builder);
				return;
			}
			if (field.IsMandatory)
			{
				ThrowForMissingRequiredField(field.Name);
			}
		}

		private static void ThrowForMissingRequiredField(string fieldName)
		{
			throw new ArgumentException(string.Format(
				CultureInfo.InvariantCulture,
				"No value for required field {0}".NotLocalized(),
				fieldName));
		}

		private static void AppendLinuxEndOfLine(StringBuilder builder)
		{
			builder.Append(TargetNewLine);
		}

		/// <summary>
		/// Converts an object <see cref="ToString"/> and adjusts line endings to be compatible with the Linux targets.
		/// </summary>
		/// <param name="value">The value to convert to a string.</param>
		/// <returns>The value as a Linux-compatible string,</returns>
		private static string ToLinuxAdjustedString(this object value)
		{
			// Null becomes empty text instead of throwing.
			return value == null
				? String.Empty
				: value.ToString().Replace(Environment.NewLine, IpkPackageControlFileGenerator.TargetNewLine);

		}
	}
}
