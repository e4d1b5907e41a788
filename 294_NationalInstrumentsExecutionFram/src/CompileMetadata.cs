using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Class that provides a strong type around the compiler metadata.
	/// </summary>
	[Serializable]
	public sealed class CompileMetadata : ISerializable, IDeserializationCallback, IEquatable<CompileMetadata>
	{
		/// <summary>
		/// A shareable, empty <see cref="CompileMetadata"/> instance.
		/// </summary>
		public static CompileMetadata Empty { get; } = new(Enumerable.Empty<KeyValuePair<string, object>>());

		/// <summary>
		/// Holds the raw pairs between the serialization constructor and OnDeserialization; it is
		/// never filled otherwise.
		/// </summary>
		private readonly KeyValuePair<string, object>[] _deserializedKeyValuePairs;
		private IReadOnlyDictionary<string, object> _metadata;

		/// <summary>
		/// Gets the key-value pairs of the metadata.
		/// </summary>
		public IReadOnlyDictionary<string, object> Metadata => _metadata;

		/// <summary>
		/// Creates a new instance of <see cref="CompileMetadata"/>.
		/// </summary>
		public CompileMetadata()
		{
			this._metadata = new Dictionary<string, object>();
		}

		/// <summary>
		/// Creates a new instance of <see cref="CompileMetadata"/> from a set of key-value pairs.
		/// </summary>
		/// <param name="metadata">The key-value pairs that make up this <see cref="CompileMetadata"/> </param>
		public CompileMetadata(IEnumerable<KeyValuePair<string, object>> metadata)
		{
			Verifier.VerifyArgumentIsNotNull(metadata, nameof(metadata));
			var dictionary = new Dictionary<string, object>();
			// Duplicate keys in the input are handled by AddRange, which is not shown here.
			dictionary.AddRange(metadata);
			this._metadata = dictionary;
		}

		/// <summary>
		/// _metadata stays null until OnDeserialization runs, so the object must not be used before
		/// then.
		/// </summary>
		private CompileMetadata(SerializationInfo info, StreamingContext context)
		{
			// The key matches the one written in GetObjectData; renaming Metadata would break data
			// already serialized.
			_deserializedKeyValuePairs = (KeyValuePair<string, object>[])info.GetValue(nameof(Metadata), typeof(KeyValuePair<string, object>[]));
		}

		/// <summary>
		/// <see cref="IDeserializationCallback"/>
		/// </summary>
		/// <param name="sender"></param>
		public void OnDeserialization(object sender)
		{
			var dictionary = new Dictionary<string, object>(_deserializedKeyValuePairs.Length);
			dictionary.AddRange(_deserializedKeyValuePairs);
			_metadata = dictionary;
		}

		/// <summary>
		/// <see cref="ISerializable"/>
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(nameof(Metadata), _metadata.ToArray());
		}

		/// <summary>
		/// Tries to get a value from the metadata.
		/// </summary>
		/// <param name="key">The key in the key-value pair.</param>
		/// <param name="value">The value in the key-value pair.</param>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <returns>True if it gets a value, otherwise false.</returns>
		public bool TryGetValue<T>(string key, out T value)
		{
			if (_metadata.TryGetValue(key, out var testValue))
			{
				// Throws InvalidCastException if the stored value is not a T; a missing key gives
				// default and false instead.
				value = (T)testValue;
				return true;
			}

			value = default;
			return false;
		}

		/// <inheritdoc />
		public bool Equals(CompileMetadata other)
		{
			if (other is null) return false;
			if (ReferenceEquals(this, other)) return true;
			// Equality ignores key order, and GetHashCode is order-invariant to match.
			return _metadata.UnorderedEquals(other._metadata);
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			return Equals(obj as CompileMetadata);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			return _metadata.CombineHashCodesOrderInvariant();
		}

		/// <summary>
		/// Determines whether two instances of <see cref="CompileMetadata"/> are equal.
		/// </summary>
		public static bool operator == (CompileMetadata left, CompileMetadata right)
		{
			// Calls the static object.Equals, which handles null on either side before reaching
			// Equals(object).
			return Equals(left, right);
		}

		/// <summary>
		/// Determines whether two instances of <see cref="CompileMetadata"/> are not equal.
		/// </summary>
		public static bool operator != (CompileMetadata left, CompileMetadata right)
		{
			return !Equals(left, right);
		}
	}
}
