using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Describes entity responsible for maintaining a package
	/// </summary>
	public sealed class MaintainerIdentifier
	{
		private readonly string _maintainerString;

		/// <summary>
		/// Holds the already formatted "name &lt;email&gt;" text; ToString returns it as is.
		/// </summary>
		private MaintainerIdentifier(string maintainerString)
		{
			_maintainerString = maintainerString;
		}

		/// <summary>
		/// The package maintainer value used when the package is unmaintained.
		/// </summary>
		public static MaintainerIdentifier Default
		{
			// A new empty instance on each call. Because it renders as empty, a Maintainer set to
			// this makes control-file generation throw.
			get { return new MaintainerIdentifier(string.Empty); }
		}

		/// <summary>
		/// Creates a maintainer identifier from the name and email of the maintainer.
		/// </summary>
		/// <param name="name">The name of the maintainer</param>
		/// <param name="email">The email of the maintainer</param>
		/// <returns>The constructed maintainer identifier</returns>
		public static MaintainerIdentifier Create(string name, string email)
		{
			Verifier.VerifyArgumentIsNotNull(name, "name");
			Verifier.VerifyArgumentIsNotNull(email, "email");
			return new MaintainerIdentifier(CreateMaintainerString(name, email));
		}

		/// <summary>
		/// Parses a MaintainerIdentifier from an input string
		/// </summary>
		/// <param name="input">The input string to parse</param>
		/// <returns>The parsed MaintainerIdentifer</returns>
		internal static MaintainerIdentifier Parse(string input)
		{
			// Null yields null instead of throwing, unlike Create.
			if (input == null)
			{
				return null;
			}
			// Both angle brackets are separators and empty pieces are dropped: "Name <user@host>"
			// gives "Name " and "user@host". Text after ">" or a missing email changes the count
			// and throws.
			var parts = input.Split(new[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 2)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Unable to parse {0} as MaintainerIdentifier".NotLocalized(), input));
			}
			return Create(parts[0].Trim(), parts[1].Trim());
		}

		private static string CreateMaintainerString(string name, string email)
		{
			return string.Format(
				CultureInfo.InvariantCulture,
				"{0} <{1}>".NotLocalized(),
				name,
				email
				);
		}

		/// <summary>
		/// Converts the maintainer identifier to it's string representation.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			return _maintainerString;
		}
	}
}
