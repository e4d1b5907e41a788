using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Represents a package version.
	/// </summary>
	public struct IpkPackageVersion : IEquatable<IpkPackageVersion>
	{
		/// <summary>
		/// Only the joined text is stored; equality and hashing compare that text, so "1.0" and "1"
		/// are different versions.
		/// </summary>
		private const char Separator = '.';

		private static readonly string SeparatorAsString = new string('.', 1);

		private readonly string _versionString;

		/// <summary>
		/// The default package version value expected by the packaging system when the version of the package is unknown.
		/// </summary>
		public static IpkPackageVersion Default
		{
			// "0", a valid version, so a package whose version is never set still generates.
			get { return CreateFromNumbers(0); }
		}

		/// <summary>
		/// The constructor for a package version
		/// </summary>
		/// <param name="components">The components of the version number</param>
		public static IpkPackageVersion CreateFromNumbers(params uint[] components)
		{
			Verifier.VerifyArgumentIsNotNullOrEmpty(components, "components");
			return CreateFromNumbers((IEnumerable<uint>)components);
		}

		/// <summary>
		/// Parses an IpkPackageVersion from an input string
		/// </summary>
		/// <param name="input">The input string to parse</param>
		/// <returns>The parsed IpkPackageVersion</returns>
		internal static IpkPackageVersion Parse(string input)
		{
			Verifier.VerifyArgumentIsNotNullOrEmpty(input, "input");
			// Every dot-separated part must parse as a uint. "1.2.3" works; "1..2", "1.2-rc" and
			// values above 4294967295 fail. Leading zeros are normalized, so "01.00" becomes
			// "1.0".
			var parts = input.Split(Separator);
			try
			{
				// Select is lazy, but string.Join enumerates it inside this try, so any parse
				// error is rethrown as ArgumentException with the original error as inner
				// exception.
				return CreateFromNumbers(parts.Select(uint.Parse));
			}
			catch (Exception e)
			{
				throw new ArgumentException(string.Format(
					CultureInfo.InvariantCulture,
					"Invalid input: \"{0}\"".NotLocalized(),
					input)
					, e);
			}
		}

		private static IpkPackageVersion CreateFromNumbers(IEnumerable<uint> components)
		{
			Verifier.VerifyArgumentIsNotNullOrEmpty(components, "components");
			return new IpkPackageVersion(string.Join(SeparatorAsString, components));
		}

		private IpkPackageVersion(string versionString)
		{
			_versionString = versionString;
		}

		/// <summary>
		/// Converts the package version to it's string representation.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			return _versionString;
		}

		/// <summary>
		/// Determines if an obj is equal to the current instance
		/// </summary>
		public override bool Equals(object obj)
		{
			return (obj is IpkPackageVersion) && (this == (IpkPackageVersion)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			return _versionString == null ? 0 : _versionString.GetHashCode();
		}

		/// <summary>
		/// Determines if the input package version is equal to the current instance
		/// </summary>
		/// <param name="other">The version to test</param>
		/// <returns><c>True</c> if the inputs are equal, <c>False</c> otherwise</returns>
		public bool Equals(IpkPackageVersion other)
		{
			return _versionString == other._versionString;
		}

		/// <summary>
		/// Equality operator
		/// </summary>
		public static bool operator ==(IpkPackageVersion first, IpkPackageVersion second)
		{
			return first.Equals(second);
		}

		/// <summary>
		/// Inequality operator
		/// </summary>
		public static bool operator !=(IpkPackageVersion first, IpkPackageVersion second)
		{
			return !first.Equals(second);
		}
	}
}
