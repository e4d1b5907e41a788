/*
 * Wraps a uint as a value-typed storage id; equality, hash code and text all come from that one
 * number, and the text uses the invariant culture.
 */
using System.Globalization;

namespace NationalInstruments.Restricted.DataTypes
{
	internal struct AttributeStorageId : System.IEquatable<AttributeStorageId>
	{
		/// <summary>
		/// Invalid holds id 0, and the factory's ids start at 1.
		/// </summary>
		public static AttributeStorageId Invalid = new AttributeStorageId(0);

		readonly uint _id;

		public AttributeStorageId(uint id)
		{
			_id = id;
		}

		public override bool Equals(object obj)
		{
			return (obj is AttributeStorageId && Equals((AttributeStorageId)obj));
		}

		public override int GetHashCode()
		{
			return _id.GetHashCode();
		}

		public override string ToString()
		{
			return _id.ToString(CultureInfo.InvariantCulture);
		}

		public bool Equals(AttributeStorageId other)
		{
			return _id == other._id;
		}
	}
}
