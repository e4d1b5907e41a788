using System;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// Unbuffered storage: the native side uses the data item type itself, and equality depends
	/// only on DataItemType.
	/// </summary>
	[Serializable]
	public class BasicNativeDataItemStorage : INativeDataItemStorage, IEquatable<INativeDataItemStorage>, IEquatable<BasicNativeDataItemStorage>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BasicNativeDataItemStorage" /> class.
		/// </summary>
		public BasicNativeDataItemStorage(Type dataItemType)
		{
			// There is no null check, so GetHashCode maps a null type to 0.
			DataItemType = dataItemType;
		}

		#region INativeDataItemStorage

		/// <summary>
		/// Gets the type of data item represented by the storage.
		/// </summary>
		public Type DataItemType { get; private set; }

		/// <summary>
		/// Gets the CLR type of the underlying native data. This is the data type to pass to the native runtime.
		/// </summary>
		/// <remarks>For this class, it is the same as the "bindable data type"</remarks>
		public Type BindableDataType => DataItemType;

		/// <summary>
		/// The default value is empty
		/// </summary>
		[Obsolete("2020-07-07: No longer supported but left for serialization compatibility.")]
		public object DefaultValue => null;

		/// <summary>
		/// Gets if the storage is buffered or not.
		/// </summary>
		public bool IsBuffered => false;

		#endregion

		public bool Equals(BasicNativeDataItemStorage other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return DataItemType == other.DataItemType;
		}

		public bool Equals(INativeDataItemStorage other)
		{
			// Only another BasicNativeDataItemStorage can be equal. A buffered storage with the
			// same type is not.
			return ReferenceEquals(other, this) || ((other is BasicNativeDataItemStorage dataItemStorge) && Equals(dataItemStorge));
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			// An exact runtime type match is required, so a derived instance never equals a base
			// one.
			return obj.GetType() == GetType() && Equals((BasicNativeDataItemStorage)obj);
		}

		public override int GetHashCode()
		{
			return DataItemType != null ? DataItemType.GetHashCode() : 0;
		}

		public static bool operator ==(BasicNativeDataItemStorage left, BasicNativeDataItemStorage right)
		{
			// Static object.Equals handles null on either side before calling the override.
			return Equals(left, right);
		}

		public static bool operator !=(BasicNativeDataItemStorage left, BasicNativeDataItemStorage right)
		{
			return !Equals(left, right);
		}
	}
}
