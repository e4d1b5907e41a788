/*
 * Holds a vendor and model name pair that compares without regard to case. The constructor turns
 * null names into empty strings, so IsValid only needs to check that both are non-empty, and
 * Invalid is the empty pair. Equals and GetHashCode use the same ordinal ignore-case rule, so
 * equal values always hash alike.
 */
using System;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines a model of a HardwareIdentifier that is only identified by names.
    /// </summary>
    internal struct HardwareNameIdentifier : IEquatable<HardwareNameIdentifier>
    {
        public static readonly HardwareNameIdentifier Invalid = new HardwareNameIdentifier(string.Empty, string.Empty);

        private readonly string _vendorName;
        private readonly string _modelName;

        public HardwareNameIdentifier(string vendorName, string modelName)
        {
            _vendorName = vendorName ?? string.Empty;
            _modelName = modelName ?? string.Empty;
        }

        /// <summary>
        /// The fallback covers default(HardwareNameIdentifier), whose fields stay null because no
        /// constructor runs.
        /// </summary>
        public string VendorName => _vendorName ?? string.Empty;

        public string ModelName => _modelName ?? string.Empty;

        public bool IsValid
        {
            get
            {
                return !string.IsNullOrEmpty(VendorName) &&
                       !string.IsNullOrEmpty(ModelName);
            }
        }

        public override bool Equals(object obj)
        {
            return (obj is HardwareNameIdentifier) && Equals((HardwareNameIdentifier)obj);
        }

        public bool Equals(HardwareNameIdentifier other)
        {
            // Ordinal ignore-case, not culture-aware: "abc" and "ABC" match, and a null name
            // matches an empty one.
            return string.Equals(ModelName, other.ModelName, StringComparison.OrdinalIgnoreCase) &&
                string.Equals(VendorName, other.VendorName, StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator ==(HardwareNameIdentifier left, HardwareNameIdentifier right) => left.Equals(right);

        public static bool operator !=(HardwareNameIdentifier left, HardwareNameIdentifier right) => !(left == right);

        /// <summary>
        /// Hashing with the same ignore-case comparer as Equals keeps values that differ only in
        /// case in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return HashCodeHelper.CombineHashCodes(
                StringComparer.OrdinalIgnoreCase.GetHashCode(VendorName),
                StringComparer.OrdinalIgnoreCase.GetHashCode(ModelName));
        }

        public override string ToString() => FormattableString.Invariant($"{{ {nameof(VendorName)}: {VendorName}, {nameof(ModelName)}: {ModelName}}}");
    }
}
