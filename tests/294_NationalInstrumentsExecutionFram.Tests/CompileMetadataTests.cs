/*
 * Checks that CompileMetadata built from key-value pairs is equal regardless of pair order,
 * survives a BinaryFormatter round trip, and gives typed values back by key.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

namespace NationalInstruments.ExecutionFramework.Tests
{
	/// <summary>
	/// The metadata a compile attaches to a built package: a key of the compiled code cache, kept with it on disk.
	/// </summary>
	public class CompileMetadataTests
	{
		/// <summary>
		/// Copies the tuples in order into a list of KeyValuePair, so each test controls the order
		/// in which the pairs reach the CompileMetadata constructor.
		/// </summary>
		private static CompileMetadata Metadata(params (string Key, object Value)[] pairs)
		{
			var list = new List<KeyValuePair<string, object>>();
			foreach (var pair in pairs)
			{
				list.Add(new KeyValuePair<string, object>(pair.Key, pair.Value));
			}
			return new CompileMetadata(list);
		}

		[Fact]
		public void MetadataIsEqualWhateverTheOrderOfItsPairs()
		{
			var metadata = Metadata(("Optimize", true), ("Level", 3));
			var reordered = Metadata(("Level", 3), ("Optimize", true));

			// The same pairs in another order give == true and equal hash codes, while changing
			// one value, "Optimize" to false, makes the metadata unequal.
			Assert.True(metadata == reordered);
			Assert.Equal(metadata.GetHashCode(), reordered.GetHashCode());
			Assert.True(metadata != Metadata(("Level", 3), ("Optimize", false)));
			Assert.NotEqual(CompileMetadata.Empty, metadata);
		}

		[Fact]
		public void MetadataReadBackFromAStreamHasItsPairs()
		{
			var metadata = Metadata(("Optimize", true), ("Level", 3));
			var formatter = new BinaryFormatter();
			var stream = new MemoryStream();
			formatter.Serialize(stream, metadata);
			// Deserialize reads from the current position, so the stream has to be rewound after
			// writing.
			stream.Position = 0;

			var back = (CompileMetadata)formatter.Deserialize(stream);

			Assert.Equal(metadata, back);
			// The stored 3 comes back as an int; a key that is absent gives false.
			Assert.True(back.TryGetValue("Level", out int level));
			Assert.Equal(3, level);
			Assert.False(back.TryGetValue("Missing", out string _));
		}
	}
}
