/*
 * Defines the fixed table of package control-file fields, each made of a name, a getter that
 * renders a description property as text and a setter that parses text back into it. The table
 * lists eight mandatory fields first, then ten optional ones. GetOrderedFields then appends one
 * optional field per user-defined field, which sets the order fields are written in. List fields
 * are joined with ", " and split on commas. Booleans are written as "yes" or as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	internal static class IpkPackageControlFileFieldInfo
	{
		/// <summary>
		/// Only this exact, case-sensitive text parses as true. False is written as an empty
		/// string, which the generator treats as an absent field.
		/// </summary>
		public static readonly string SerializedTrueValue = "yes".NotLocalized();

		/// <summary>
		/// Built once and shared. Its order is the order of lines in a generated control file.
		/// </summary>
		public static readonly IReadOnlyList<IpkPackageControlFileField> StandardFieldsInOrder = GenerateFields();

		/// <summary>
		/// Each setter parses text and can throw ArgumentException on malformed input. For example,
		/// Version "1.a" fails uint parsing, and a Priority text that matches no enum name
		/// (compared case-insensitively) also throws.
		/// </summary>
		private static IReadOnlyList<IpkPackageControlFileField> GenerateFields()
		{
			// The Maintainer getter calls ToString on the property, so it needs a non-null
			// Maintainer. MaintainerIdentifier.Default renders as an empty string, which then
			// fails the generator's mandatory-field check.
			return new[]
			{
				//Mandatory fields
				IpkPackageControlFileField.CreateMandatory(
					"Package",
					package => (string)package.Package,
					(package, value) => package.Package = (IpkPackageName)value),
				IpkPackageControlFileField.CreateMandatory(
					"Version",
					package => package.Version.ToString(),
					(package, value) => package.Version = IpkPackageVersion.Parse(value)),
				IpkPackageControlFileField.CreateMandatory(
					"Architecture",
					package => GenerateString(package.Architecture),
					(package, value) => package.Architecture = ParseListOfStrings(value)),
				IpkPackageControlFileField.CreateMandatory(
					"Maintainer",
					package => package.Maintainer.ToString(),
					(package, value) => package.Maintainer = MaintainerIdentifier.Parse(value)),
				IpkPackageControlFileField.CreateMandatory(
					"Description",
					package => package.Description,
					(package, value) => package.Description = value),
				IpkPackageControlFileField.CreateMandatory(
					"Section",
					package => package.Section,
					(package, value) => package.Section = value),
				IpkPackageControlFileField.CreateMandatory(
					"Priority",
					package => package.Priority.ToPriorityString(),
					(package, value) => package.Priority = IpkPackagePriorityExtensions.ParsePriority(value)),
				IpkPackageControlFileField.CreateMandatory(
					"Source",
					package => package.Source,
					(package, value) => package.Source = value),
				//Optional Fields
				IpkPackageControlFileField.CreateOptional(
					"Homepage",
					package => package.Homepage,
					(package, value) => package.Homepage = value),
				IpkPackageControlFileField.CreateOptional(
					"Depends",
					package => GenerateString(package.Depends),
					(package, value) => package.Depends = ParseListOfDepends(value)),
				IpkPackageControlFileField.CreateOptional(
					"Recommends",
					package => GenerateString(package.Recommends),
					(package, value) => package.Recommends = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Suggests",
					package => GenerateString(package.Suggests),
					(package, value) => package.Suggests = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Enhances",
					package => GenerateString(package.Enhances),
					(package, value) => package.Enhances = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Provides",
					package => GenerateString(package.Provides),
					(package, value) => package.Provides = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Conflicts",
					package => GenerateString(package.Conflicts),
					(package, value) => package.Conflicts = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Breaks",
					package => GenerateString(package.Breaks),
					(package, value) => package.Breaks = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Replaces",
					package => GenerateString(package.Replaces),
					(package, value) => package.Replaces = ParseListOfStrings(value).ToIpkPackageNameIEnumerable()),
				IpkPackageControlFileField.CreateOptional(
					"Essential",
					package => GenerateString(package.Essential),
					(package, value) => package.Essential = ParseBool(value))
			};
		}

		/// <summary>
		/// User-defined fields follow all standard ones, in the order UserDefinedFields lists them.
		/// The wrapping is lazy, so the collection is read when the result is enumerated, not when
		/// this method is called.
		/// </summary>
		public static IEnumerable<IpkPackageControlFileField> GetOrderedFields(this IIpkPackageControlFileDescription controlFile)
		{
			return StandardFieldsInOrder.Concat(controlFile.UserDefinedFields
				.Select(userDefinedField => IpkPackageControlFileField.CreateUserDefined(userDefinedField)));
		}

		/// <summary>
		/// Accepts only "yes". Any other text, including "no" or "Yes", throws, because false is
		/// represented by leaving the field out.
		/// </summary>
		private static bool ParseBool(string input)
		{
			Verifier.VerifyArgumentIsNotNull(input, "input");
			if (SerializedTrueValue.Equals(input))
			{
				return true;
			}
			throw new ArgumentException(string.Format(
				CultureInfo.InvariantCulture,
				"Invalid value for bool {0}".NotLocalized(),
				input));
		}

		/// <summary>
		/// Null passes through as null. Otherwise "a, b,,c " gives a, b, c. Empty pieces are
		/// dropped before trimming, so input ", ," still yields one empty string.
		/// </summary>
		private static IEnumerable<string> ParseListOfStrings(string input)
		{
			if (input == null)
			{
				return null;
			}
			return input.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(paddedVal => paddedVal.Trim());
		}

		/// <summary>
		/// Splits the same way as ParseListOfStrings but does not trim, so each piece reaches
		/// ParseIpkPackageDependency with its surrounding spaces.
		/// </summary>
		private static IEnumerable<IpkPackageDependency> ParseListOfDepends(string input)
		{
			if (input == null)
			{
				return null;
			}
			return input.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(arg => arg.ParseIpkPackageDependency());
		}

		/// <summary>
		/// True gives "yes" and false gives an empty string, so Essential is written only when it
		/// is true.
		/// </summary>
		private static string GenerateString(bool value)
		{
			return value
				? SerializedTrueValue
				: string.Empty;
		}

		/// <summary>
		/// Joins with a comma and a space: {core2-64, cortexa9hf-vfpv3} becomes "core2-64,
		/// cortexa9hf-vfpv3", which ParseListOfStrings splits back into the same two values.
		/// </summary>
		private static string GenerateString(IEnumerable<string> fieldValue)
		{
			return string.Join(", ".NotLocalized(), fieldValue);
		}

		/// <summary>
		/// Package names are converted to strings first, then joined the same way as plain strings.
		/// </summary>
		private static string GenerateString(IEnumerable<IpkPackageName> value)
		{
			return GenerateString(value.ToStringEnumerable());
		}

		/// <summary>
		/// Each dependency renders itself through its own GenerateString before the pieces are
		/// joined.
		/// </summary>
		private static string GenerateString(IEnumerable<IpkPackageDependency> value)
		{
			return GenerateString(value.Select(package => package.GenerateString()));
		}
	}
}
