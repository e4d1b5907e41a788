/*
 * Helpers for package files: ParsePackageMetadata reads a package stream into a
 * PackageEntryMetadataModel, ValidatePackage checks the fields later steps need, and the checksum
 * helpers read a stored MD5 attribute or compute one from a stream. WriteToStream produces a
 * Debian-style control listing with one stanza per package, writing each stored attribute and then
 * a Filename built from the caller's URI base.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;


namespace NationalInstruments.RepositoryService.WebApi.Repository
{
	public static class PackageSubsystem
	{
		private const string DefaultPackageUri = "files/packages";
		internal const string Md5sum = "MD5sum";
		/// <summary>
		/// Older spelling of the checksum key, which GetChecksum reads only when the current
		/// spelling is absent.
		/// </summary>
		internal const string DeprecatedMd5Sum = "MD5Sum";

		/// <summary>
		/// Returns null when the metadata is usable; a missing file name, architecture or version
		/// yields the invalid-package error for the URI, and a file name containing a space yields
		/// the file-name error.
		/// </summary>
		internal static ErrorModel ValidatePackage(PackageEntryMetadataModel metadata, string packageUri)
		{
			if (metadata.FileName == null || metadata.Architecture == null || metadata.Version == null)
                return ErrorSubsystem.MakeInvalidPackageError(packageUri);
			
			if (metadata.FileName.Contains(" ", StringComparison.InvariantCulture))
				return ErrorSubsystem.MakeInvalidPackageFileNameError(metadata.FileName);

			return null;
		}

		internal static (PackageEntryMetadataModel, ErrorModel) ParsePackageMetadata(Stream package, string fileName)
		{
			var parser = new DebianPackageMetadataParser();
			Package packageMetadata = parser.ParseNipkg(package);

			// The parser signals an unreadable package by returning null, which is reported as an
			// invalid package under the given file name.
			if (packageMetadata == null)
			{
				return (null, ErrorSubsystem.MakeInvalidPackageError(fileName));
			}

			var metadata = new PackageEntryMetadataModel
			               {
				               FileName = fileName,
				               Architecture = packageMetadata.Architecture,
				               Breaks = packageMetadata.Breaks,
				               Conflicts = packageMetadata.Conflicts,
				               Depends = packageMetadata.Depends,
				               Description = packageMetadata.Description,
				               Enhances = packageMetadata.Enhances,
				               Essential = packageMetadata.Essential,
				               Homepage = packageMetadata.Homepage,
				               InstalledSize = packageMetadata.InstalledSize,
				               Maintainer = packageMetadata.Maintainer,
				               PackageName = packageMetadata.PackageName,
				               Predepends = packageMetadata.PreDepends,
				               Priority = ParsePriority(packageMetadata.Priority),
				               Provides = packageMetadata.Provides,
				               Recommends = packageMetadata.Recommends,
				               ReleaseNotes = packageMetadata.ReleaseNotes,
				               Replaces = packageMetadata.Replaces,
				               Section = packageMetadata.Section,
				               Size = packageMetadata.Size,
				               Source = packageMetadata.Source,
				               Suggests = packageMetadata.Suggests?.ToList(),
				               Tags = ConvertToCommaSeparatedString(packageMetadata.Tags),
				               Version = packageMetadata.PackageVersion,
				               Attributes = packageMetadata.Attributes
			               };
			return (metadata, null);
		}

		/// <summary>
		/// Maps the priority word to a rank regardless of case, e.g. "optional" gives 5 and
		/// "Essential" gives 1; null or any other word gives 0.
		/// </summary>
		private static int ParsePriority(string priority)
		{
			switch (priority?.ToUpperInvariant())
			{
				case "ESSENTIAL":
					return 1;
				case "REQUIRED":
					return 2;
				case "IMPORTANT":
					return 3;
				case "STANDARD":
					return 4;
				case "OPTIONAL":
					return 5;
				case "EXTRA":
					return 6;
				case null:
				default:
					return 0;
			}
		}

		/// <summary>
		/// Joins tags with a comma and a space, e.g. ["a", "b"] becomes "a, b"; a null sequence
		/// stays null.
		/// </summary>
		private static string ConvertToCommaSeparatedString(IEnumerable<string> value)
		{
			return value != null ? string.Join(", ", value) : null;
		}

		/// <summary>
		/// The current key wins when both spellings are present; with no attributes or neither key,
		/// the result is an empty string.
		/// </summary>
		internal static string GetChecksum(IDictionary<string, string> attributes)
		{
			if (attributes != null 
			    && (attributes.TryGetValue(Md5sum, out string md5sum) || attributes.TryGetValue(DeprecatedMd5Sum, out md5sum)))
			{
				return md5sum;
			}

			return string.Empty;
		}

		/// <summary>
		/// Hashes the stream from its current position to its end; BitConverter yields upper-case
		/// bytes joined by dashes, e.g. "AB-0F", which become "ab0f".
		/// </summary>
		public static async Task<string> CalculateChecksum(Stream stream)
		{
			using var md5 = MD5.Create();
			byte[] hash = await md5.ComputeHashAsync(stream);
			string hashString = BitConverter.ToString(hash);
			return hashString.Replace("-", string.Empty, StringComparison.InvariantCulture).ToLowerInvariant();
		}

		/// <summary>
		/// For example "tool.nipkg" gives "files/packages/tool.nipkg".
		/// </summary>
		internal static string GetPackageUri(string fileName)
		{
			return $"{DefaultPackageUri}/{fileName}";
		}

		internal static readonly string[] WindowsPlatformExtensions = { ".nipkg" };
        internal static readonly string[] LinuxPlatformExtensions = { ".ipk", ".deb" };

		internal static async Task WriteToStream(Stream stream, IEnumerable<PackageModel> packages, string packageUriBase)
		{
			await using var writer = new DebianControlFileWriter(stream);
			
			foreach (var package in packages)
			{
				foreach (var attribute in package.Metadata.Attributes)
				{
					await WriteAttribute(writer, attribute);
				}

				//append Filename
				string fileName = $"{packageUriBase}/{package.Metadata.FileName}";
				await WriteAttribute(writer, "Filename", fileName);

				// Ends the current stanza so the next package's attributes start a new entry.
				await writer.StartNewPackage();
			}
		}

		/// <summary>
		/// Drops any stored Filename so the one built from packageUriBase is the only Filename in
		/// the stanza.
		/// </summary>
		private static async Task WriteAttribute(DebianControlFileWriter writer, KeyValuePair<string,string> attribute)
		{
			if (attribute.Key != "Filename") //this will have to be added afterwards -- the url of the file is different
			{
				await WriteAttribute(writer, attribute.Key, attribute.Value);
			}
		}

		public static async Task WriteAttribute(DebianControlFileWriter writer, string name, string value)
		{
			// Attributes with a null or empty value are left out of the output entirely.
			if (string.IsNullOrEmpty(value))
			{
				return;
			}

			await writer.WriteAttribute(name, value);
		}
	}
}
