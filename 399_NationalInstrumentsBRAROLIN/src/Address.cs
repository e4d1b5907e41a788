using System;
using System.Globalization;

namespace NationalInstruments.BRAROLIN
{
    /// <summary>
    /// The address of an IEEE 488 device with a primary address and a secondary address.
    /// </summary>
    /// <remarks>
    /// Device messages from the host computer use the primary and secondary addresses
    /// to direct the message to the corresponding device. Each device on the IEEE 488 
    /// bus must have its own unique address to be distinct from the host computer and 
    /// other devices on the bus. Devices can have primary and secondary addresses.
    /// </remarks>
    [Serializable]
    public struct Address
    {
        // ToString text
        static readonly string ToStringText = 
            "{0}: PrimaryAddress={1}, SecondaryAddress={2}";

        // Member variables
        byte _primaryAddress;
        /// <summary>
        /// Both parts are plain bytes, so any value from 0 to 255 is accepted. Nothing here checks
        /// that an address fits a range the bus allows.
        /// </summary>
        byte _secondaryAddress;

        // Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Address"/> class using only 
        /// the specified primary address.
        /// </summary>
        /// <param name="primaryAddress">The primary address of a device.</param>
        public Address(byte primaryAddress) 
            : this(primaryAddress, 0) 
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Address"/> class using specified 
        /// the primary and secondary addresses.
        /// </summary>
        /// <param name="primaryAddress">The primary address of a device.</param>
        /// <param name="secondaryAddress">The secondary address of a device.</param>
        public Address(byte primaryAddress, byte secondaryAddress)
        {
            // The one-argument constructor chains here with a secondary address of 0. That makes
            // "no secondary address" the same value as a secondary address of 0.
            _primaryAddress = primaryAddress;
            _secondaryAddress = secondaryAddress;
        }

        // Properties

        /// <summary>
        /// Gets or sets the primary GPIB address for this <see cref="Address"/>.
        /// </summary>
        public byte PrimaryAddress { get { return _primaryAddress; } set { _primaryAddress = value; } }

        /// <summary>
        /// Gets or sets the secondary GPIB address for this <see cref="Address"/>.
        /// </summary>
        public byte SecondaryAddress { get { return _secondaryAddress; } set { _secondaryAddress = value; } }

        // Overridden from System.Object
        /// <summary>
        /// Gets the type name and the addresses of this instance.
        /// </summary>
        /// <returns>
        /// For this object, the <see cref="T:System.String"/> value of 
        /// this object, suitable for debugging purposes.
        /// </returns>
        public override string ToString()
        {
            // The invariant culture keeps the text the same on every machine. For example, primary
            // 5 and secondary 0 give "Address: PrimaryAddress=5, SecondaryAddress=0".
            return string.Format(CultureInfo.InvariantCulture, ToStringText, 
                GetType().Name, PrimaryAddress, SecondaryAddress);
        }
    }
}
