/*
 * Holds one service's ports for up to three protocols, plus vendor, version and optional extra
 * bytes. Each protocol owns a slot in _ports at index protocol minus one, and a slot of 0 means
 * the service is not published on that protocol. Ports are kept in network byte order as produced
 * by IPAddress.HostToNetworkOrder, and only the upper 16 bits of each are written to the binary
 * stream. AdsMap uses Merge and Pull to add and withdraw advertisements. Serialize, Deserialize
 * and SerializationSize share one layout: vendor, version, port count, protocol/port pairs, then a
 * length-prefixed extra block.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Xml;
    using NationalInstruments.NetworkCommunication.LogosXT.DSC;

    /// <summary>
    /// Data container expressing a service's standard properties.
    /// </summary>
    internal class AdsMapValue : ISerializable
    {
        private const int NumSupportedProtocolTypes = 3;
        /// <summary>
        /// Three fixed slots indexed through ProtocolTypeToIndex; a value of 0 marks an unused
        /// protocol, which counting, serialization and GetServiceData all depend on.
        /// </summary>
        private int[] _ports = new int[NumSupportedProtocolTypes];
        private string _vendor = string.Empty;
        private string _version = string.Empty;
        /// <summary>
        /// Null and zero-length both mean no extra data: Serialize writes length 0 for null, and
        /// Deserialize turns length 0 back into null.
        /// </summary>
        private byte[] _extra;

        /// <summary>
        /// Leaves all ports at 0 and vendor and version empty; DeserializeAd fills such an instance
        /// through Deserialize.
        /// </summary>
        internal AdsMapValue()
        {
            // Allow the members to be assigned individually
        }

        /// <summary>
        /// Sets one protocol's port while the other two slots stay 0, and the port is stored
        /// exactly as given, with no byte-order conversion.
        /// </summary>
        internal AdsMapValue(ProtocolType protocol, int port, string vendor, string version, byte[] extra)
        {
            Modify(protocol, port, vendor, version, extra);
        }

        /// <summary>
        /// Builds a value from the current XML element's Port, Vendor and Version attributes, and a
        /// missing Vendor or Version is stored as null.
        /// </summary>
        internal AdsMapValue(ProtocolType protocol, XmlReader reader)
            : this()
        {
            string vendor = reader.GetAttribute("Vendor");
            string version = reader.GetAttribute("Version");
            try
            {
                // A missing Port attribute (null) or non-numeric text makes int.Parse throw, and
                // the catch below wraps that exception.
                int port = int.Parse(reader.GetAttribute("Port"), CultureInfo.InvariantCulture);

                // Zero and negative ports are refused, but this IOException is itself caught below
                // and rewrapped, so callers see the "invalid port number string" message with it
                // as the inner exception.
                if (port <= 0)
                {
                    throw new IOException("port out of range").SetLabVIEWErrorCode(-1967362028);
                }
                else
                {
                    // Converted to network order, the form that Serialize writes and Deserialize
                    // rebuilds.
                    Modify(protocol, IPAddress.HostToNetworkOrder(port), vendor, version, null);
                }
            }
            catch (Exception parsingException)
            {
                throw new IOException("invalid port number string", parsingException).SetLabVIEWErrorCode(-1967362028);
            }
        }

        /// <summary>
        /// Replaces all metadata, including extra, and writes one port slot; a protocol with no
        /// slot leaves the ports unchanged.
        /// </summary>
        private void Modify(ProtocolType protocol, int port, string vendor, string version, byte[] extra) 
        {
            _vendor = vendor;
            _version = version;
            _extra = extra;
            SetPort(protocol, port);
        }

        internal int LogosPort 
        { 
            get 
            { 
                return _ports[ProtocolTypeToIndex(ProtocolType.Logos)];
            }

            private set 
            { 
                _ports[ProtocolTypeToIndex(ProtocolType.Logos)] = value; 
            } 
        }

        internal int LogosXTPort 
        { 
            get 
            { 
                return _ports[ProtocolTypeToIndex(ProtocolType.LogosXT)];
            }
            
            private set 
            { 
                _ports[ProtocolTypeToIndex(ProtocolType.LogosXT)] = value; 
            } 
        }

        internal int LogosXTSilverlightPort 
        { 
            get 
            { 
                return _ports[ProtocolTypeToIndex(ProtocolType.LogosXTSilverlight)];
            }
            
            private set 
            { 
                _ports[ProtocolTypeToIndex(ProtocolType.LogosXTSilverlight)] = value; 
            } 
        }

        /// <summary>
        /// Counts non-zero slots, so the result is 0 to 3; Merge and the serialized port count both
        /// rely on it.
        /// </summary>
        internal ushort NumPortsPublishedOn 
        { 
            get 
            { 
                return (ushort)_ports.Count(port => 0 != port); 
            }
        }

        internal byte[] Extra 
        { 
            get 
            { 
                return _extra; 
            } 
        }

        internal string Vendor 
        { 
            get 
            { 
                return _vendor; 
            } 
        }

        internal string Version 
        { 
            get 
            { 
                return _version; 
            } 
        }

        /// <summary>
        /// Returns true only for a protocol that has a slot holding a non-zero port; port receives
        /// 0 for a protocol outside the slots and the stored 0 for an unpublished one.
        /// </summary>
        internal bool GetPort(ProtocolType protocol, out int port)
        {
            int index = ProtocolTypeToIndex(protocol);

            // Rejects any protocol whose index falls outside 0 to 2, such as an enum value of 0,
            // which maps to index -1.
            if ((0 <= index) && (NumSupportedProtocolTypes > index))
            {
                port = _ports[index];
                return 0 != port;
            }
            else
            {
                port = 0;
                return false;
            }
        }

        internal void SetPort(ProtocolType protocol, int port)
        {
            int index = ProtocolTypeToIndex(protocol);

            // Out-of-range protocols are ignored without error, which is how Deserialize drops
            // pairs carrying an unknown protocol number.
            if ((0 <= index) && (NumSupportedProtocolTypes > index))
            {
                _ports[index] = port;
            }
        }

        /// <summary>
        /// Protocols and Ports are parallel lists in slot order, holding only published ports in
        /// their stored network-order form.
        /// </summary>
        internal ServiceData GetServiceData(bool retrievePorts, bool retrieveMetadata)
        {
            ServiceData serviceData = default(ServiceData);

            if (retrievePorts)
            {
                serviceData.Protocols = new List<ProtocolType>();
                serviceData.Ports = new List<int>();
                
                for (int index = 0; index < NumSupportedProtocolTypes; index++)
                {
                    if (_ports[index] != 0)
                    {
                        serviceData.Protocols.Add(IndexToProtocolType(index));
                        serviceData.Ports.Add(_ports[index]);
                    }
                }
            }

            if (retrieveMetadata)
            {
                serviceData.Vendor = _vendor;
                serviceData.Version = _version;
                // Extra is set only for non-empty data, as a read-only wrapper over the same
                // array; otherwise it keeps its default.
                if (_extra != null && _extra.Length > 0)
                {
                    serviceData.Extra = Array.AsReadOnly(_extra);
                }
            }

            return serviceData;
        }

        /// <summary>
        /// Adds protocol to an existing advertisement. If the 'newProtocol' parameter has vendor, version or extra data,
        /// that data is used to replace existing (new data obsolesces old data).
        /// </summary>
        /// <returns>
        /// True if the service had no protocols/ports, false otherwise
        /// </returns>
        internal bool Merge(AdsMapValue newProtocols)
        {
            // Sampled before the loop so it reflects the state before this merge.
            bool servicePreviouslyUnpublished = 0 == NumPortsPublishedOn;
            // Metadata is replaced unconditionally, so merging a value with an empty vendor or
            // null extra clears the old values.
            _vendor = newProtocols._vendor;
            _version = newProtocols._version;
            _extra = newProtocols._extra;

            // Only non-zero incoming ports overwrite, so a 0 in the new value never unpublishes an
            // existing port.
            for (int index = 0; index < NumSupportedProtocolTypes; index++)
            {
                if (newProtocols._ports[index] != 0)
                {
                    _ports[index] = newProtocols._ports[index];
                }
            }

            return servicePreviouslyUnpublished;
        }

        /// <summary>
        /// Removes the specified protocols from a service advertisement.
        /// </summary>
        /// <returns>
        /// True if the service has no remaining protocols/ports, false otherwise
        /// </returns>
        internal bool Pull(AdsMapValue newProtocols, out bool portMismatch)
        {
            portMismatch = false;
            int numProtocols = 0;
            for (int index=0; index<NumSupportedProtocolTypes; index++)
            {
                // Equal values clear the slot, and two zeros also count as equal, which leaves an
                // already empty slot at 0.
                if (newProtocols._ports[index] == _ports[index])
                {
                    _ports[index] = 0;
                }
                else
                {
                    // A different non-zero port is a mismatch; that slot is kept and the loop
                    // still visits the remaining slots.
                    if (0 != newProtocols._ports[index])
                    {
                        // Port numbers are inconsistent
                        portMismatch = true;
                    }

                    // Item in the map was not removed
                    if (0 != _ports[index])
                    {
                        numProtocols++;
                    }
                }
            }

            // Example: stored ports {A, B, 0} pulled with {0, B, 0} clear slot 1, count slot 0 as
            // remaining, and return false with no mismatch.
            return 0 == numProtocols;
        }

        #region Helpers

        public int SerializationSize
        {
            get
            {
                // Matches Serialize byte for byte: with two published ports and 10 extra bytes
                // this is the two string sizes plus 2 + 8 + 4 + 10.
                int size = LittleEndian.SerializationSize(_vendor) + LittleEndian.SerializationSize(_version);

                // Count of protocol/port mappings
                size += sizeof(ushort);

                // Size of each protocol/port (uint16 port, uint16 protocol)
                size += (sizeof(ushort) + sizeof(ushort)) * NumPortsPublishedOn;

                // Size of the extra data (uint32 + data)
                size += sizeof(uint);
                // A null extra adds only its 4-byte length field.
                if (_extra != null)
                {
                    size += _extra.Length;
                }

                return size;
            }
        }

        public void Serialize(BinaryWriter stream)
        {
            // Send the vendor and version
            LittleEndian.Serialize(_vendor, stream);
            LittleEndian.Serialize(_version, stream);

            // Send the count of ports
            ushort portsSize = NumPortsPublishedOn;
            // The count written equals the number of pairs the loop below emits, since both test
            // for non-zero slots.
            LittleEndian.Serialize(portsSize, stream);

            // Send the port information
            for (int i = 0; i < NumSupportedProtocolTypes; ++i)
            {
                if (_ports[i] != 0)
                {
                    // The protocol number is derived from the slot index, so slot 0 is written as
                    // 1.
                    LittleEndian.Serialize((ushort)IndexToProtocolType(i), stream);
                    // The port is stored in network byte order, so its value
                    // sits in the upper 2 octets of the four byte value.
                    UInt16 ipPart = (UInt16)((UInt32)_ports[i] >> 16);
                    // BinaryWriter writes this 16-bit value little-endian; on a little-endian host
                    // port 2343 is stored as 0x27090000, so 0x2709 goes out as bytes 09 27, the
                    // port in big-endian order.
                    stream.Write(ipPart);
                }
            }

            // Send any extra data
            if (_extra != null)
            {
                // The length is written as a uint ahead of the bytes, the value Deserialize checks
                // before reading them.
                uint extraSize = (uint)_extra.Length;
                LittleEndian.Serialize(extraSize, stream);
                stream.Write(_extra);
            }
            else
            {
                LittleEndian.Serialize((uint)0, stream);
            }
        }

        public void Deserialize(BinaryReader stream)
        {
            // Read vendor and version
            LittleEndian.Deserialize(out _vendor, stream);
            LittleEndian.Deserialize(out _version, stream);

            // Read port data
            ushort ports;
            // Pairs are read in stream order; a repeated protocol overwrites the earlier port, and
            // slots not named keep their existing values.
            LittleEndian.Deserialize(out ports, stream);
            for (ushort i = 0; i < ports; i++)
            {
                // Port data is serialized as a ushort protocol indication followed
                // by a ushort holding the upper 2 octets of the stored port value,
                // which is shifted back into place
                ushort protocol;
                LittleEndian.Deserialize(out protocol, stream);
                // Shifting by 16 rebuilds the stored form, and a ushort of 0x8000 or more sets the
                // sign bit, giving a negative int that is still non-zero.
                int port = (int)stream.ReadUInt16() << 16;
                this.SetPort((ProtocolType)protocol, port);
            }

            // Read any extra data
            uint extraSize;
            LittleEndian.Deserialize(out extraSize, stream);
            // Rejects lengths that cannot be an array size or that, on a seekable stream, exceed
            // the bytes left, before ReadBytes allocates; a non-seekable stream gets only the
            // int.MaxValue check.
            if (extraSize > int.MaxValue
                || (stream.BaseStream.CanSeek && extraSize > stream.BaseStream.Length - stream.BaseStream.Position))
            {
                throw new EndOfStreamException("extra data size exceeds message length").SetLabVIEWErrorCode(-1967362028);
            }

            // A zero length yields null rather than an empty array.
            if (extraSize > 0)
            {
                _extra = stream.ReadBytes((int)extraSize);
            }
            else
            {
                _extra = null;
            }
        }

        /// <summary>
        /// Example: a ProtocolType value of 1 maps to slot 0 and 3 maps to slot 2, while 0 maps to
        /// -1, which GetPort and SetPort reject.
        /// </summary>
        private static int ProtocolTypeToIndex(ProtocolType type)
        {
            // By design, 0 is an invalid slot in this data structure.
            return (int)type - 1;
        }

        /// <summary>
        /// Inverse of ProtocolTypeToIndex, used when reporting and writing the published slots.
        /// </summary>
        private static ProtocolType IndexToProtocolType(int index)
        {
            // By design, 0 is an invalid slot in this data structure.
            return (ProtocolType)(index + 1);
        }
        #endregion
    }

    #pragma warning restore 1591
}
