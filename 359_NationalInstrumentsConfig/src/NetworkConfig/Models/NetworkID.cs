using System;
using System.Linq;
using NationalInstruments.Config.Constants;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.NetworkConfig.Models
{
    /// <summary>
    /// Where a NetworkID was read from. The property-bag constructor accepts only Connected,
    /// Available and Saved and throws for any other value. The explicit-value constructor always
    /// records Other.
    /// </summary>
    enum NetworkIDSource
    {
        Unknown = 0,
        Connected,
        Available,
        Configured,
        Saved,
        Corrupted,
        Other,
    }

    /// <summary>
    /// Identifies a wireless network by SSID, connection type and security type. Equality compares
    /// those three fields only, so IDs read from different sources can compare equal.
    /// </summary>
    struct NetworkID
    {
        #region State Variables
        public string SSID;
        public WlanConnectionType ConnectionType;
        public WlanSecurityType SecurityType;

        private NetworkIDSource _source;
        #endregion

        #region Class Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkID"/> struct.
        /// </summary>
        /// <param name="bag">The bag.</param>
        public NetworkID(SysPropertyBag bag)
            : this(bag, 0, NetworkIDSource.Connected)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkID"/> struct.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="index">The index.</param>
        /// <param name="source">The source.</param>
        /// <exception cref="ArgumentOutOfRangeException">index is negative.</exception>
        /// <exception cref="ArgumentOutOfRangeException">index is not 0 when source is Connected.</exception>
        /// <exception cref="ArgumentOutOfRangeException">An unsupported NetworkIDSource value is passed in.</exception>
        public NetworkID(SysPropertyBag bag, int index, NetworkIDSource source)
        {
            // Index is added to the first-slot attribute below, so a negative value would address
            // an attribute before slot 0. No upper bound is checked here.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            
            _source = source;
            AttributeTagID ssidAttrID;
            AttributeTagID connTypeAttrID;
            AttributeTagID securityTypeAttrID;

            switch (source)
            {
                case NetworkIDSource.Connected:
                    // There is only one current network, so Connected accepts index 0 alone.
                    if (index != 0)
                    {
                        throw new ArgumentOutOfRangeException("index");
                    }
                    ssidAttrID = (AttributeTagID)NetworkAttribute.WlanCurrentSsid;
                    connTypeAttrID = (AttributeTagID)NetworkAttribute.WlanCurrentConnectionType;
                    securityTypeAttrID = (AttributeTagID)NetworkAttribute.WlanCurrentSecurityType;
                    break;

                case NetworkIDSource.Available:
                    // Per-slot attributes are assumed to be consecutive from the ...0 member; for
                    // example, index 2 reads WlanAvailableSsid0 + 2.
                    ssidAttrID = (AttributeTagID)(NetworkAttribute.WlanAvailableSsid0 + index);
                    connTypeAttrID = (AttributeTagID)(NetworkAttribute.WlanAvailableConnectionType0 + index);
                    securityTypeAttrID = (AttributeTagID)(NetworkAttribute.WlanAvailableSecurityType0 + index);
                    break;

                case NetworkIDSource.Saved:
                    ssidAttrID = (AttributeTagID)(NetworkAttribute.WlanSavedNetworksSsid0 + index);
                    connTypeAttrID = (AttributeTagID)(NetworkAttribute.WlanSavedNetworksConnectionType0 + index);
                    securityTypeAttrID = (AttributeTagID)(NetworkAttribute.WlanSavedNetworksSecurityType0 + index);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("source");
            }

            // If any of the three properties is missing, all three are reset, so a partial read
            // never survives. The result is an empty ID (IsEmpty true, both types None) rather
            // than an exception, and Source still records where it was looked for.
            try
            {
                SSID = bag.GetProperty<string>(ssidAttrID);
                ConnectionType = (WlanConnectionType)bag.GetProperty<UInt32>(connTypeAttrID);
                SecurityType = (WlanSecurityType)bag.GetProperty<UInt32>(securityTypeAttrID);
            }
            catch (SysApiPropertyDoesNotExistException)
            {
                SSID = null;
                ConnectionType = WlanConnectionType.None;
                SecurityType = WlanSecurityType.None;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkID"/> struct from explicit values.
        /// </summary>
        /// <param name="ssid">The SSID.</param>
        /// <param name="connectionType">The connection type.</param>
        /// <param name="securityType">The security type.</param>
        public NetworkID(string ssid, WlanConnectionType connectionType, WlanSecurityType securityType)
        {
            _source = NetworkIDSource.Other;
            SSID = ssid;
            ConnectionType = connectionType;
            SecurityType = securityType;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Prop name: Source
        /// Gets a value indicating the location from which the nwID was pulled.
        /// </summary>
        public NetworkIDSource Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Prop name: IsEmpty
        /// Gets whether or not the ssid is null or empty.
        /// </summary>
        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(SSID); }
        }
        #endregion

        #region Equality Members
        /// <summary>
        /// Function name: Equals
        /// Compares this instance of NetworkID to another.
        /// </summary>
        public override bool Equals(object other)
        {
            if (other is NetworkID)
            {
                return Equals((NetworkID)other);
            }

            return false;
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool Equals(NetworkID other)
        {
            // Source is not compared. SSIDs are compared with string ==, which is ordinal and
            // case-sensitive, and two null SSIDs are equal.
            if (other.SSID == this.SSID && other.ConnectionType == this.ConnectionType && other.SecurityType == this.SecurityType)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Function name: GetHashCode
        /// Hashes the instance of NetworkID.
        /// </summary>
        public override int GetHashCode()
        {
            // Since SSID is our unique identifier, it should be enough to hash:
            return SSID != null ? SSID.GetHashCode() : string.Empty.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator ==(NetworkID lhs, NetworkID rhs)
        {
            // Goes straight to the typed Equals, so comparing two NetworkIDs does not box either
            // operand.
            return lhs.Equals(rhs);
        }
        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>
        /// The result of the operator.
        /// </returns>
        public static bool operator !=(NetworkID lhs, NetworkID rhs)
        {
            return !lhs.Equals(rhs);
        }
        #endregion
    }
}
