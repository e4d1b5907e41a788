/*
 * Holds a bus type, vendor id and product id as an immutable value. Equality and hashing use all
 * three fields, while validity ignores the bus type and needs only a nonzero vendor or product id.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines a model of a HardwareIdentifier that is only identified by numbers.
    /// </summary>
    internal struct HardwareNumericIdentifier : IEquatable<HardwareNumericIdentifier>
    {
        public static readonly HardwareNumericIdentifier Invalid = new HardwareNumericIdentifier(0, 0, 0);

        public HardwareNumericIdentifier(int busType, int vendorId, int productId)
        {
            BusType = busType;
            VendorId = vendorId;
            ProductId = productId;
        }

        public int BusType { get; }

        public int VendorId { get; }

        public int ProductId { get; }

        /// <summary>
        /// For example, (5, 0, 0) is invalid despite its bus type, while (0, 0, 7) is valid;
        /// Invalid therefore never counts as valid.
        /// </summary>
        public bool IsValid => VendorId != 0 || ProductId != 0;

        public override bool Equals(object obj)
        {
            return (obj is HardwareNumericIdentifier) && Equals((HardwareNumericIdentifier)obj);
        }

        public bool Equals(HardwareNumericIdentifier other)
        {
            // The bus type counts here although IsValid ignores it, so (1, 0, 7) and (2, 0, 7) are
            // both valid yet unequal.
            return BusType == other.BusType &&
                   VendorId == other.VendorId &&
                   ProductId == other.ProductId;
        }

        public static bool operator ==(HardwareNumericIdentifier left, HardwareNumericIdentifier right) => left.Equals(right);

        public static bool operator !=(HardwareNumericIdentifier left, HardwareNumericIdentifier right) => !(left == right);

        /// <summary>
        /// The nested combine feeds all three fields into the hash, matching the fields Equals
        /// compares.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(BusType.GetHashCode(), VendorId.GetHashCode()),
                ProductId.GetHashCode());
        }

        public override string ToString() => FormattableString.Invariant($"{{{nameof(BusType)}: {BusType}, {nameof(VendorId)}: {VendorId}, {nameof(ProductId)}: {ProductId}}}");
    }
}
