/*
 * Keeps a case-insensitive table of advertised services keyed by "name/type". Each key maps to an
 * AdsMapValue that holds per-protocol ports and metadata. AddService merges repeated
 * advertisements into one entry, and RemoveService pulls ports until an entry is empty and then
 * drops it. The table is filled either from a little-endian binary stream (a count, then name,
 * type and value records) or from an XML service list. Both loaders clear the map first and again
 * on any failure, so bad input leaves it empty, while GetServiceData and FindServicePort read
 * entries back out.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Xml;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC;

    /// <summary>
    /// Data container expressing the set of services and port numbers that are available on a service host.
    /// This map is used internally in the service broadcasting and discovery layer.
    /// </summary>
    internal partial class AdsMap : ISerializable
    {
        #region Member Variables

        /// <summary>
        /// Keys come from BuildFullServiceName, and the comparer set in the constructor makes
        /// "Svc/Type" and "svc/TYPE" the same entry.
        /// </summary>
        private IDictionary<string, AdsMapValue> _ads;

        #endregion
        #region Static Methods

        /// <summary>
        /// Matches the fixed name and type of the classified-ads service, ignoring case under the
        /// current culture rather than the ordinal rule the map itself uses.
        /// </summary>
        internal static bool IsClassifiedAds(string serviceName, string serviceType)
        {
            return (0 == String.Compare(serviceName, "LogosClassifieds", StringComparison.CurrentCultureIgnoreCase))
                && (0 == String.Compare(serviceType, @"CLASSADS", StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// The port goes through HostToNetworkOrder, matching the network-order form AdsMapValue
        /// stores; for example 2343 (0x0927) on a little-endian host becomes 0x27090000.
        /// </summary>
        internal static ServiceInfo GetClassAdsServiceInfo()
        {
            return new ServiceInfo(@"127.0.0.1", "LogosClassifieds", "CLASSADS", IPAddress.Loopback, IPAddress.HostToNetworkOrder(2343));
        }

        /// <summary>
        /// No escaping is done and SplitFullServiceName splits at the first '/', so name "a/b" with
        /// type "c" gives "a/b/c", which splits back into "a" and "b/c".
        /// </summary>
        internal static string BuildFullServiceName(string serviceName, string serviceType)
        {
            return serviceName + "/" + serviceType;
        }

        /// <summary>
        /// Both parts must be non-empty: "Svc/Type" has the delimiter at 3, giving "Svc" and
        /// "Type", while a key with no slash, a leading slash or a trailing slash takes the else
        /// branch.
        /// </summary>
        internal static void SplitFullServiceName(string fullServiceName, out string serviceName, out string serviceType)
        {
            int delimiter = fullServiceName.IndexOf('/');

            if ((0 < delimiter) && (fullServiceName.Length - 1 > delimiter))
            {
                serviceName = fullServiceName.Substring(0, delimiter);
                serviceType = fullServiceName.Substring(delimiter + 1);
            }
            else
            {
                // A malformed key is logged and returned whole as the name with an empty type, so
                // Serialize still writes a record for it instead of throwing.
                TraceTags.Error("AdsMap.SplitFullServiceName)", "improper fullServiceName format: {0}", fullServiceName);
                serviceName = fullServiceName;
                serviceType = string.Empty;
            }
        }

        /// <summary>
        /// Record layout is name, then type, then the value's own Serialize output, and
        /// DeserializeAd must read them in this same order.
        /// </summary>
        internal static void SerializeAd(string name, string type, AdsMapValue value, BinaryWriter stream)
        {
            LittleEndian.Serialize(name, stream);
            LittleEndian.Serialize(type, stream);
            LittleEndian.Serialize(value, stream);
        }

        /// <summary>
        /// The value is created here and filled in place by its Deserialize, so each record gets a
        /// fresh AdsMapValue whose ports start at 0.
        /// </summary>
        internal static void DeserializeAd(out string name, out string type, out AdsMapValue value, BinaryReader stream)
        {
            LittleEndian.Deserialize(out name, stream);
            LittleEndian.Deserialize(out type, stream);
            value = new AdsMapValue();
            LittleEndian.Deserialize(value, stream);
        }

        #endregion

        #region Constructors

        internal AdsMap()
        {
            _ads = new Dictionary<string, AdsMapValue>(StringComparer.OrdinalIgnoreCase);
        }

        #endregion

        #region Methods

        internal void Clear()
        {
            _ads.Clear();
        }

        /// <summary>
        /// Add the specified service to the AdsMap.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serviceType"></param>
        /// <param name="value"></param>
        internal void AddService(string serviceName, string serviceType, AdsMapValue value)
        {
            // Repeated advertisements of one name and type land on the same key, and the first
            // call stores the passed object itself, so later merges change that caller's instance.
            string fullServiceName = BuildFullServiceName(serviceName, serviceType);
            AdsMapValue mapValue;

            if (_ads.TryGetValue(fullServiceName, out mapValue))
            {
                // Non-zero ports in value overwrite the matching slots and the metadata is
                // replaced; the return value of Merge is not used here.
                mapValue.Merge(value);
            }
            else
            {
                _ads.Add(fullServiceName, value);
            }
        }

        /// <summary>
        /// Remove a service from the AdsMap.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serviceType"></param>
        /// <param name="value"></param>
        internal bool RemoveService(string serviceName, string serviceType, AdsMapValue value)
        {
            bool removed = false;

            string fullServiceName = BuildFullServiceName(serviceName, serviceType);
            AdsMapValue mapValue;

            // An unknown service raises ArgumentException with a fixed error code; a false return
            // means only that the entry still has ports left.
            if (!_ads.TryGetValue(fullServiceName, out mapValue))
            {
                throw new ArgumentException("service not found", "serviceName").SetLabVIEWErrorCode(-1967362038);
            }
            else
            {
                bool mismatch;
                // Pull clears each slot whose port equals the one given, flags a differing
                // non-zero port as a mismatch, and returns true when no port remains; an entry
                // with Logos and LogosXT ports pulled with only its LogosXT port keeps one port
                // and stays.
                bool empty = mapValue.Pull(value, out mismatch);
                if (mismatch)
                {
                    // The unpublished service protocol/port is inconsistent with this AdsMap
                    throw new ArgumentException("service port mismatch", "serviceName").SetLabVIEWErrorCode(-1967362038); ;
                }
                else
                {
                    // The entry is dropped only once no port remains, so it disappears when its
                    // last protocol is unpublished.
                    if (empty)
                    {
                        _ads.Remove(fullServiceName);
                        removed = true;
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// Retrieve the port number of the service matching the specified parameters.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="serviceType"></param>
        /// <param name="protocol"></param>
        /// <returns></returns>
        internal int FindServicePort(string serviceName, string serviceType, ProtocolType protocol)
        {
            string fullServiceName = BuildFullServiceName(serviceName, serviceType);
            AdsMapValue value;

            if (_ads.TryGetValue(fullServiceName, out value))
            {
                int port = 0;
                // GetPort fails both for a protocol outside the three slots and for a slot holding
                // 0, so a known service not published on this protocol also raises
                // NoSuchServiceException.
                if (value.GetPort(protocol, out port))
                {
                    return port;
                }
                else
                {
                    throw new NoSuchServiceException(BuildFullServiceName(serviceName, serviceType));
                }
            }
            else
            {
                throw new NoSuchServiceException(BuildFullServiceName(serviceName, serviceType));
            }
        }

        /// <summary>
        /// Builds one record per entry, in the dictionary's enumeration order, which is not sorted.
        /// </summary>
        internal ServiceData[] GetServiceData(bool retrievePorts, bool retrieveMetadata)
        {
            var serviceData = new ServiceData[_ads.Count];

            int index = 0;
            foreach (var pair in _ads)
            {
                // With both flags false the element stays default(ServiceData) and only its name
                // and type are filled in.
                if (retrievePorts || retrieveMetadata)
                {
                    serviceData[index] = pair.Value.GetServiceData(retrievePorts, retrieveMetadata);
                }

                // Name and type come from the stored key, whose casing is that of the first
                // advertisement that created the entry.
                serviceData[index].AssignNameAndTypeFromFullServiceName(pair.Key);

                index++;
            }

            return serviceData;
        }

        #endregion

        #region Properties

        public int SerializationSize
        {
            get
            {
                return 0;
            }
        }

        #endregion

        #region ISerializable Members

        #region Serialization

        /// <summary>
        /// Writes the count of services, then a name, type and value record for each, as Deserialize reads them.
        /// </summary>
        public void Serialize(BinaryWriter stream)
        {
            // The count is written as a uint ahead of the records, the same prefix Deserialize
            // reads first.
            LittleEndian.Serialize((uint)_ads.Count, stream);
            foreach (var pair in _ads)
            {
                string name;
                string type;
                // Keys are split back into name and type because each record carries them as
                // separate strings.
                SplitFullServiceName(pair.Key, out name, out type);
                SerializeAd(name, type, pair.Value, stream);
            }
        }

        public void Deserialize(BinaryReader stream)
        {
            // Cleared first so the map ends up holding only what this stream contains.
            Clear();
        
            try
            {
                // Read the count of services
                uint serviceCount;
                LittleEndian.Deserialize(out serviceCount, stream);

                for (uint count = 0; count < serviceCount; count++)
                {
                    // Call the serializer utility to deserialize a service
                    string name;
                    string type;
                    AdsMapValue value;
                    // Each record is passed to AddService, so duplicate names within one stream
                    // merge into one entry instead of throwing.
                    AdsMap.DeserializeAd(out name, out type, out value, stream);

                    // Add the service entry to the map
                    AddService(name, type, value);
                }
            }
            catch (Exception)
            {
                // Don't let a corrupt packet lead to a corrupt AdsMap
                Clear();
                // After clearing, the original exception is rethrown, so the caller sees the read
                // failure and finds the map empty.
                throw;
            }
        }

        #endregion

        internal void DeserializeFromXml(XmlReader reader)
        {
            Clear();

            // Skips nodes until a ServiceList start element, and reaching the end of the document
            // first throws EndOfStreamException.
            while (!reader.IsStartElement("ServiceList"))
            {
                reader.Read();
                if (reader.EOF)
                {
                    throw new EndOfStreamException("invalid XML service list").SetLabVIEWErrorCode(-1967362028);
                }
            }

            // The single Protocol attribute on ServiceList applies to every Service inside it;
            // this call sits outside the try, but the map has already been cleared if it throws.
            ProtocolType protocol = ParseXmlProtocolString(reader);

            try
            {
                // Reads to the end of the document, handling each Service start element and
                // ignoring every other node.
                while (reader.Read())
                {
                    if (reader.IsStartElement("Service"))
                    {
                        string serviceName = reader.GetAttribute("Name");
                        string serviceType = reader.GetAttribute("Type");

                        // Name and Type are both required, and an absent attribute reads as null
                        // and fails this test.
                        if (String.IsNullOrEmpty(serviceName) || String.IsNullOrEmpty(serviceType))
                        {
                            throw new IOException("XML service list was missing service name").SetLabVIEWErrorCode(-1967362028);
                        }
                        else
                        {
                            // The value constructor reads Port, Vendor and Version from the
                            // current element and may throw, which the catch below turns into an
                            // empty map.
                            AdsMapValue value = new AdsMapValue(protocol, reader);
                            this.AddService(serviceName, serviceType, value);
                        }
                    }
                }
            }
            catch (Exception)
            {
                Clear();
                throw;
            }
        }

        private static ProtocolType ParseXmlProtocolString(XmlReader reader)
        {
            string protocolString = reader.GetAttribute("Protocol");
            try
            {
                // Case-insensitive parse; a missing attribute (null) raises ArgumentNullException,
                // which derives from ArgumentException, so it is wrapped as IOException just like
                // an unknown name.
                return (ProtocolType)Enum.Parse(typeof(ProtocolType), protocolString, true);
            }
            catch (ArgumentException parseErr)
            {
                throw new IOException("invalid protocol type string", parseErr).SetLabVIEWErrorCode(-1967362028);
            }
        }
        #endregion
    }

    #pragma warning restore 1591
}
