/*
 * Holds a fixed snapshot of a data accessor's direction, item type, item name, compiled name and
 * wired flag, and gives it value equality. Equals, GetHashCode and both operators all rest on the
 * same five properties. Two instances built from equal arguments therefore compare equal and hash
 * alike, so they can serve as dictionary or set keys.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Immutable represenation of a <see cref="NationalInstruments.CommonModel.DataAccessor" />.
    /// 
    /// This class is exposed for use by DFIR extenders.
    /// </summary>
    public struct DataAccessorInformation : System.IEquatable<DataAccessorInformation>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataAccessorInformation"/> class.
        /// </summary>
        public DataAccessorInformation(Direction dataAccessorDirection, ValriTor dataItemType, string dataItemName, string dataItemCompiledName, bool isWired)
            : this()
        {
            // The this() chain zero-initializes the struct so its auto-properties can be assigned
            // here; no other member of the struct calls the private setters, so values are fixed
            // after construction.
            DataAccessorDirection = dataAccessorDirection;
            DataItemType = dataItemType;
            DataItemName = dataItemName;
            DataItemCompiledName = dataItemCompiledName;
            IsWired = isWired;
        }

        /// <nodoc />
        public Direction DataAccessorDirection { get; private set; }

        /// <nodoc />
        public ValriTor DataItemType { get; private set; }

        /// <nodoc />
        public string DataItemName { get; private set; }

        /// <nodoc />
        public string DataItemCompiledName { get; private set; }

        /// <nodoc />
        public bool IsWired { get; private set; }

        /// <nodoc />
        public bool Equals(DataAccessorInformation other)
        {
            // All five properties must match; the names use static string.Equals, an ordinal
            // comparison under which two null names count as equal and a null never throws.
            return DataAccessorDirection == other.DataAccessorDirection
                   && DataItemType.Equals(other.DataItemType)
                   && string.Equals(DataItemName, other.DataItemName)
                   && string.Equals(DataItemCompiledName, other.DataItemCompiledName)
                   && IsWired == other.IsWired;
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            // A boxed value of any other type fails the is test and yields false; a boxed
            // DataAccessorInformation is unboxed and compared field by field.
            return obj is DataAccessorInformation && Equals((DataAccessorInformation)obj);
        }

        public override int GetHashCode()
        {
            // Folds the five values in the same order Equals checks them; a null name contributes
            // 0, which keeps instances that Equals treats as equal on the same hash.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes((int)DataAccessorDirection, DataItemType.GetHashCode()),
                        DataItemName != null ? DataItemName.GetHashCode() : 0),
                    DataItemCompiledName != null ? DataItemCompiledName.GetHashCode() : 0),
                IsWired.GetHashCode());
        }

        public static bool operator ==(DataAccessorInformation left, DataAccessorInformation right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DataAccessorInformation left, DataAccessorInformation right)
        {
            return !left.Equals(right);
        }
    }
}
