using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Helper methods for infrequently used <see cref="PackageControlFileDescription"/> values.
	/// </summary>
	public static class IpkPackageControlFileFieldHelpers
	{
		/// <summary>
		/// The text must start with a lowercase letter or digit, followed by at least two of
		/// lowercase letters, digits, '.', '+' or '-'. That makes three characters the minimum:
		/// "abc" passes, while "ab", "Abc" and "a_b" fail.
		/// </summary>
		private static readonly Regex _packageValidationRegex = new Regex("^[a-z0-9][a-z0-9.+-]{2,}$".NotLocalized());

		/// <summary>
		/// A const is compiled into calling assemblies, so changing it takes effect there only
		/// after they are rebuilt.
		/// </summary>
		public const string DefaultSection = "misc";

		/// <summary>
		/// The default package maintainer
		/// </summary>
		public static readonly MaintainerIdentifier DefaultMaintainer = MaintainerIdentifier.Create(
			"Linux Real-Time Maintainers".NotLocalized(),
			"maintainers@packages.example".NotLocalized()
			);

		/// <summary>
		/// Strict validation of a the value set for a string field, rather than the default <see cref="IpkPackageName"/> parsing.
		/// </summary>
		/// <param name="value">The string value to validate as a package name</param>
		/// <param name="fieldName">The name of the field to display in error messages.</param>
		/// <returns>The valided value.</returns>
		public static string StrictValidateStringValue(string value, string fieldName)
		{
			// Null throws before the pattern is tried.
			ValidateValueNotNull(value);
			return ValidateAsPackageNameCore(value, fieldName);
		}

		/// <summary>
		/// Strict validated a list of values, rather than the default <see cref="IpkPackageName"/> parsing.
		/// </summary>
		/// <param name="values">The list of values to validate.</param>
		/// <param name="fieldName">The field name for use in error messages.</param>
		/// <returns>The validated list.</returns>
		public static IReadOnlyList<string> StrictValidateStringValues(IEnumerable<string> values, string fieldName)
		{
			ValidateValueNotNull(values);
			// ToList validates every entry right away, so the first invalid value throws here, not
			// when the list is enumerated later.
			return values.Select(value => StrictValidateStringValue(value, fieldName)).ToList();
		}

		/// <summary>
		/// Validates the source value to make sure it is a Uri or a repository name
		/// </summary>
		/// <param name="sourceValue">The Uri string to validate</param>
		public static string ValidateSource(string sourceValue)
		{
			ValidateValueNotNull(sourceValue);
			// Either form is accepted: a package-style name or an absolute, well-formed URI.
			// Relative URIs that are not valid names are rejected.
			var isValidName = _packageValidationRegex.IsMatch(sourceValue);
			var isValidUrl = IsValidUri(sourceValue);
			if (!isValidName && !isValidUrl)
			{
				throw new ArgumentException(string.Format(
					CultureInfo.InvariantCulture,
					"Invalid source string {0}".NotLocalized(), sourceValue));
			}
			return sourceValue;
		}

		/// <summary>
		/// Validates the Homepage value to make sure an invalid value is not set.
		/// </summary>
		/// <param name="homepage">The value to validate</param>
		/// <returns>The value input if it is valid.</returns>
		public static string ValidateHomepage(string homepage)
		{
			ValidateValueNotNull(homepage);
			var validUri = IsValidUri(homepage);
			// Empty text is allowed and returned unchanged; the optional Homepage field is then
			// omitted from the file.
			if (!homepage.IsEmpty() && !validUri)
			{
				throw new ArgumentException(string.Format(
					CultureInfo.InvariantCulture,
					"Invalid homepage {0}".NotLocalized(), homepage));
			}
			return homepage;
		}

		/// <summary>
		/// Validates that a required value was provided
		/// </summary>
		/// <typeparam name="T">The type of the variable to validate</typeparam>
		/// <param name="value">The value to validate</param>
		/// <returns>The value value</returns>
		public static T ValidateValueNotNull<T>(T value) where T : class
		{
			Verifier.VerifyArgumentIsNotNull(value, "value");
			return value;
		}

		/// <summary>
		/// Validates that the value input was provided
		/// </summary>
		/// <param name="value">The priority to validate</param>
		/// <returns>The priority value</returns>
		public static IpkPackagePriority ValidatePriorityValue(IpkPackagePriority value)
		{
			return value;
		}

		/// <summary>
		/// Converts the input string to a Unix formatted string.
		/// </summary>
		/// <param name="content">The string to convert.</param>
		/// <returns>The Unix formatted sting</returns>
		public static string ToUnixLineEnding(this string content)
		{
			// Only the Environment.NewLine sequence is replaced; a lone carriage return is kept.
			return content.Replace(Environment.NewLine, "\n");
		}

		private static bool IsValidUri(string sourceString)
		{
			return Uri.IsWellFormedUriString(sourceString, UriKind.Absolute);
		}

		private static string ValidateAsPackageNameCore(string packageName, string field)
		{
			if (_packageValidationRegex.IsMatch(packageName))
			{
				return packageName;
			}

			throw new ArgumentException(string.Format(
				CultureInfo.InvariantCulture,
				"Invalid value for {0} {1}".NotLocalized(), field, packageName));
		}
	}
}
