using NationalInstruments.SourceModel;
using System;
using System.Xml.Linq;

namespace NationalInstruments.Gpib.SystemModel
{
	/// <summary>
	/// Used to indicate a Gpib catalog item is end-of-life.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class EndOfLifeMetadataAttribute : BaseExportMetadataAttribute
	{
		/// <summary>
		/// Used to indicate a Gpib catalog item is end-of-life.
		/// </summary>
		public EndOfLifeMetadataAttribute()
		{
			// Only the presence of this key matters; readers ignore the stored true value.
			AddMetadataValue(EndOfLifeMetadata.Keys.Value, true);
		}
	}

	/// <summary>
	/// Allows clients to retrieve end-of-life information from metadata.
	/// </summary>
	public sealed class EndOfLifeMetadata
	{
		/// <summary>
		/// Returns the end-of-life metadata from given metadata with Gpib namespace, or
		/// null if not exists.
		/// </summary>
		/// <param name="metadata">The metadata to retieve end-of-life metadata from.</param>
		/// <returns>End-of-Life metadata from given metadata, otherwise null.</returns>
		public static EndOfLifeMetadata GetFrom(IMetadataDictionary metadata)
		{
			// A null dictionary is treated the same as one without the end-of-life key.
			if (metadata == null)
			{
				return null;
			}

			bool value;
			// A key that is present yields metadata even if its value is false, because the value
			// itself is never checked.
			if (!metadata.TryGetValue(EndOfLifeMetadata.Keys.Value, out value))
			{
				return null;
			}

			// The returned object carries no data; a non-null result alone means end-of-life.
			return new EndOfLifeMetadata();
		}

		/// <summary>
		/// Metadata keys for end-of-life information.
		/// </summary>
		internal static class Keys
		{
			/// <summary>
			/// Namespaced so this key cannot clash with keys of the same local name from other
			/// metadata.
			/// </summary>
			public static readonly XName Value = XName.Get(
				FormattableString.Invariant($"{nameof(EndOfLifeMetadata)}.Value"),
				"http://www.vendor.example/Gpib/SystemModel");
		}
	}
}
