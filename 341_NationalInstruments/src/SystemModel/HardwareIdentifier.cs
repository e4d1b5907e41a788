using System;
using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Identifier that uniquely identifies a particular device by using either numeric or name-based identifiers.
    /// </summary>
    [StableApi]
    public sealed class HardwareIdentifier : IEquatable<HardwareIdentifier>
    {
        /// <summary>
        /// The vendor name used for the manufacturer's own devices.
        /// </summary>
        public const string NiVendorName = "National Instruments";

        /// <summary>
        /// The PCI/PXI vendor id used for the manufacturer's own devices.
        /// </summary>
        public const int NiPciPxiVendorNumber = 0x1093;

        /// <summary>
        /// The USB vendor id used for the manufacturer's own devices.
        /// </summary>
        public const int GaltaVoVendorNumber = 0x3923;

        /// <summary>
        /// The vendor id used for the manufacturer's own switchblock devices.
        /// </summary>
        public const int GaldaLorBlockVendorNumber = 0x1093;

        /// <summary>
        /// Bus type for built-in system: defined here for convenience.
        /// </summary>
        public const int BuiltInSystemBusType = 0x0;

        /// <summary>
        /// Bus type for PCI/PXI: defined here for convenience.
        /// </summary>
        public const int PciPxiBusType = 0x1;

        /// <summary>
        /// Bus type for USB: defined here for convenience.
        /// </summary>
        public const int UsbBusType = 0x2;

        /// <summary>
        /// Bus type for GPIB: defined here for convenience.
        /// </summary>
        public const int GpibBusType = 0x3;

        /// <summary>
        /// Bus type for serial: defined here for convenience.
        /// </summary>
        public const int SerialBusType = 0x5;

        /// <summary>
        /// Bus type for ethernet: defined here for convenience.
        /// </summary>
        public const int EthernetBusType = 0x6;

        /// <summary>
        /// Bus type for CompactRio: defined here for convenience.
        /// </summary>
        public const int CompactRioBusType = 0x7;

        /// <summary>
        /// Bus type for CompactDaq: defined here for convenience.
        /// </summary>
        public const int CompactDaqBusType = 0x9;

        /// <summary>
        /// Bus type for SwitchBlock: defined here for convenience.
        /// </summary>
        public const int SwitchBlockBusType = 0xA;

        /// <summary>
        /// Bus type for Accessory: defined here for convenience.
        /// </summary>
        public const int AccessoryBusType = 0xD;

        /// <summary>
        /// Bus type for SwitchBlockDevice: defined here for convenience.
        /// </summary>
        public const int SwitchBlockDeviceBusType = 0xF;

        /// <summary>
        /// Constructs a new HardwareIdentifier.
        /// </summary>
        /// <param name="vendorName">The vendor name.</param>
        /// <param name="modelName">The model name.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public HardwareIdentifier(string vendorName, string modelName)
            : this(new HardwareNameIdentifier(vendorName, modelName), HardwareNumericIdentifier.Invalid)
        {
        }

        /// <summary>
        /// Constructs a new HardwareIdentifier.
        /// </summary>
        /// <param name="busType">The numeric bus type that uniquely identifies the bus.</param>
        /// <param name="vendorId">The numeric vendor id.</param>
        /// <param name="productId">The numeric product id.</param>
        public HardwareIdentifier(int busType, int vendorId, int productId)
            : this(HardwareNameIdentifier.Invalid, new HardwareNumericIdentifier(busType, vendorId, productId))
        {
        }

        /// <summary>
        /// Constructs a new HardwareIdentifier.
        /// </summary>
        /// <param name="vendorName">The vendor name.</param>
        /// <param name="modelName">The model name.</param>
        /// <param name="busType">The numeric bus type that uniquely identifies the bus.</param>
        /// <param name="vendorId">The numeric vendor id.</param>
        /// <param name="productId">The numeric product id.</param>
        public HardwareIdentifier(string vendorName, string modelName, int busType, int vendorId, int productId)
            : this(new HardwareNameIdentifier(vendorName, modelName), new HardwareNumericIdentifier(busType, vendorId, productId))
        {
        }

        /// <summary>
        /// Either half may be the invalid value, but not both. The name half needs both names
        /// non-empty. The numeric half needs a non-zero vendor or product id; the bus type is not
        /// checked.
        /// </summary>
        internal HardwareIdentifier(HardwareNameIdentifier nameIdentifier, HardwareNumericIdentifier numericIdentifier)
        {
            NameIdentifier = nameIdentifier;
            NumericIdentifier = numericIdentifier;

            if (!HasValidNameIdentifiers() && !HasValidNumericIdentifiers())
            {
                // An empty parameter name is passed because the two failing values come from
                // different arguments.
                throw new ArgumentOutOfRangeException(string.Empty, "You must specify the vendor and model (name or preferably numeric)");
            }
        }

        /// <summary>
        /// When the name half is invalid, VendorName and ModelName return empty strings, never
        /// null.
        /// </summary>
        internal HardwareNameIdentifier NameIdentifier { get; }

        /// <summary>
        /// Gets the name of the vendor of the device referenced by this identifier.
        /// </summary>
        public string VendorName => NameIdentifier.VendorName;

        /// <summary>
        /// Gets the name of the device referenced by this identifier.
        /// </summary>
        public string ModelName => NameIdentifier.ModelName;

        /// <summary>
        /// When the numeric half is invalid, BusType, VendorId and ProductId all return 0.
        /// </summary>
        internal HardwareNumericIdentifier NumericIdentifier { get; }

        /// <summary>
        /// Gets the numeric bus type.
        /// </summary>
        /// <remarks>For example, PCI is 0x0001</remarks>
        public int BusType => NumericIdentifier.BusType;

        /// <summary>
        /// Gets the numeric id of the vendor that manufactures the device referenced by this identifier.
        /// </summary>
        public int VendorId => NumericIdentifier.VendorId;

        /// <summary>
        /// Gets the numeric id of the device referenced by this identifier.
        /// </summary>
        public int ProductId => NumericIdentifier.ProductId;

        /// <summary>
        /// Checks if both the vendor and model names are valid.
        /// </summary>
        /// <returns>True if both the vendor and model are non null and non-empty; false otherwise.</returns>
        public bool HasValidNameIdentifiers() => NameIdentifier.IsValid;

        /// <summary>
        /// Checks if both vendor and model names passed in are valid
        /// </summary>
        /// <param name="vendorName">The vendor name</param>
        /// <param name="modelName">The model name</param>
        /// <returns>True if both are non null and non-empty; false otherwise</returns>
        public static bool AreValidNameIdentifiers(string vendorName, string modelName) =>
            new HardwareNameIdentifier(vendorName, modelName).IsValid;

        /// <summary>
        /// Checks if the numeric identifiers are valid.
        /// </summary>
        /// <returns>True if either the vendorId or the productId is not 0, false otherwise.</returns>
        public bool HasValidNumericIdentifiers() => NumericIdentifier.IsValid;

        /// <summary>
        /// Checks if the numeric identifiers passed in are valid.
        /// </summary>
        public static bool AreValidNumericIdentifiers(int busType, int vendorId, int productId) =>
                new HardwareNumericIdentifier(busType, vendorId, productId).IsValid;

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A string that represents this instance.</returns>
        public override string ToString() => FormattableString.Invariant($"{{NameIdentifier {NameIdentifier}, NumericIdentifier: {NumericIdentifier}}}");

        /// <summary>
        /// Object Equals for HardwareIdentifier.
        /// </summary>
        /// <param name="obj">Object to compare against.</param>
        /// <returns>True if the object is the same.</returns>
        public override bool Equals(object obj) => obj is HardwareIdentifier other && Equals(other);

        /// <summary>
        /// HardwareIdentifier specific compare function.
        /// </summary>
        /// <param name="other">The HardwareId to compare against.</param>
        /// <returns>Returns true if the HardwareId is identical.</returns>
        public bool Equals(HardwareIdentifier other)
        {
            // Strict equality: both the numeric and name halves must match. An identifier with
            // names only never equals the same device given with numbers and names.
            if (other is null)
            {
                return false;
            }

            // Names compare without regard to case, so "PXIe-1082" equals "pxie-1082" here. The
            // numbers must match exactly.
            return (NumericIdentifier == other.NumericIdentifier) &&
                   (NameIdentifier == other.NameIdentifier);
        }

        /// <summary>
        /// Checks if this identifier matches another identifier
        /// </summary>
        /// <param name="other">The other identifier</param>
        /// <returns>True if they are the same</returns>
        public bool IsEquivalentTo(HardwareIdentifier other)
        {
            // Numeric ids win when both sides have them, and the names are then ignored. For
            // example, (1, 0x1093, 0x7000) with different model names is still equivalent.
            if (HasValidNumericIdentifiers() && other.HasValidNumericIdentifiers())
            {
                // Otherwise the names are compared. If one side has only numbers, its empty names
                // match only another empty pair.
                return this.NumericIdentifier == other.NumericIdentifier;
            }

            // If numeric identifiers don't exist, do a comparison by name only.
            return NameIdentifier == other.NameIdentifier;
        }

        /// <summary>
        /// Checks if this identifier matches passed in identifiers
        /// </summary>
        /// <param name="vendorName">The vendor name</param>
        /// <param name="modelName">The model name</param>
        /// <returns>True if valid identifiers exist and match; false if invalid identifiers</returns>
        public bool IsEquivalentTo(string vendorName, string modelName)
        {
            // A name-only query against an identifier that has only numbers is always false, even
            // when the query names are empty.
            if (HasValidNameIdentifiers())
            {
                return NameIdentifier.Equals(new HardwareNameIdentifier(vendorName, modelName));
            }

            // If names don't exist, it can't be determined to be equivalent.
            return false;
        }

        /// <summary>
        /// Checks if this identifier matches passed in identifiers
        /// </summary>
        /// <param name="busType">The bus type</param>
        /// <param name="vendorId">The vendor id</param>
        /// <param name="productId">The product id</param>
        /// <returns>True if valid identifiers exist and match; false if invalid identifiers</returns>
        public bool IsEquivalentTo(int busType, int vendorId, int productId)
        {
            // A numeric query against an identifier that has only names is always false. The bus
            // type must match as well as the vendor and product ids.
            if (HasValidNumericIdentifiers())
            {
                return NumericIdentifier.Equals(new HardwareNumericIdentifier(busType, vendorId, productId));
            }

            // If numeric identifiers don't exist, it can't be determined to be equivalent.
            return false;
        }

        /// <summary>HashCode Function.</summary>
        /// <returns>Returns the appropriate HashCode.</returns>
        public override int GetHashCode()
        {
            // The hash mixes both halves, in line with Equals. It is not suitable for
            // IsEquivalentTo, which can match identifiers whose hashes differ.
            return HashCodeHelper.CombineHashCodes(NumericIdentifier.GetHashCode(), NameIdentifier.GetHashCode());
        }
    }
}
