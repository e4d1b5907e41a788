using System;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Serializes runtime configuration properties in the older wire format.
    /// CalculateFlattenedSizeForCurrentGenProtocol must stay in step with
    /// FlattenInCurrentGenProtocolFormat, field for field.
    /// </summary>
    internal static class CurrentGenProtocolTargetRuntimeConfigurationPropertyHelpers
    {
        /// <summary>
        /// Category identifier used for the LabVIEW preferences category.
        /// </summary>
        public const int LvPreferencesCategoryIdentifier = 1;

        public static int GetRuntimePropertyIndex(this TargetRuntimeConfigurationProperty property)
        {
            return property.Identifier.GetRuntimePropertyIndex();
        }

        public static int GetRuntimePropertyIndex(this TargetRuntimeConfigurationPropertyIdentifier identifier)
        {
            // The wire indices are fixed by the target; any identifier that is not listed throws
            // rather than sending a guessed index.
            return identifier switch
            {
                // Values here come from EnvRTPublicTypes.h or LibLvRT/VIServer/RemotePanel.h in LabVIEW, as noted below
                // see, e.g., RTEXTEND svserv_enablevi_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.VIServerEnableTcp => 0xCE, // 206, see LibLvRT/VIServer/VIServer.h, SOFT_SVR_con_svport_enable_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessList => 0xD6, // 214, see LibLvRT/VIServer/VIServer.h, SOFT_SVR_active_hosts_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessIsParanoid => 0xDC, // 220, see LibLvRT/VIServer/VIServer.h, SOFT_SVR_peer_access_mode_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.VIServerVIAccessList => 0xDE, // 222, see LibLvRT/VIServer/VIServer.h, SOFT_SVR_vi_path_list_prop_i
                // see RTEXTEND rt_panel_control_namespace_id_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelServerEnabled => 0xE5, // 229, see LibLvRT/VIServer/RemotePanel.h, FP_SVR_con_enable_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelTcpAccessList => 0xEE, // 238, see LibLvRT/VIServer/RemotePanel.h, FP_SVR_req_host_list_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelVIAccessList => 0xF6, // 246, see LibLvRT/VIServer/RemotePanel.h, FP_SVR_required_ctrls_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.RtProtocolTcpAccessList => 0xFE, // 254, see EnvRTPublicTypes.h, svRTProp_SocketTyped_TCPAccess
                // see RTEXTEND app_path_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.ApplicationPath => 0x107, // 263, see EnvRTPublicTypes.h, svRTProp_ApplicationFilePath
                // see RTEXTEND app_vi_path_prop_i
                TargetRuntimeConfigurationPropertyIdentifier.BaseVirtualInstrumentPath => 0x109, // 265, see EnvRTPublicTypes.h, svRTProp_VirtualInstrumentPath
                TargetRuntimeConfigurationPropertyIdentifier.EnableFileSharing => 0x10A, // 266, see EnvRTPublicTypes.h, svRTProp_FileSharingEnabled
                _ => throw new ArgumentException("unsupported configuration property: " + identifier)
            };
        }

        /// <summary>
        /// For example, an Integer or Boolean property takes 4 + 8 + 4 = 16 bytes, covering the
        /// index, the length and value, and the error code.
        /// </summary>
        public static int CalculateFlattenedSizeForCurrentGenProtocol(this TargetRuntimeConfigurationProperty property)
        {
            // low-level serialization: existing properties get serialized as (property-index-value, serialized data length, serialized data)
            // plus there are four bytes at the end for the runtime error code.  Of course all of this stuff is Big Endian.

            // property index first (4 bytes);
            var size = 4;

            // then the serialized data; which varies by type
            switch (property.ValueType)
            {
                case TargetRuntimeConfigurationPropertyValueType.Integer:
                case TargetRuntimeConfigurationPropertyValueType.Boolean:
                    // For frontpanel properties int32 is valid. Service sends type Boolean for these properties,
                    // but we push them as integer to not break the old protocol.
                    size += 8; // well-known bytes: (32-bit length, 32-bit value)
                    break;
                case TargetRuntimeConfigurationPropertyValueType.StringArray:
                    // The true argument here differs from the false used by Flatten, so the size
                    // estimate may count bytes that the serialized data leaves out.
                    var contentSizeOfStringArray = SerializationHelpers.GetConcatenatedPascalEncodedStringArrayRequiredSize(property.GetValueAsStringArray(), true);
                    // A negative size signals that the content cannot be encoded in this format.
                    if (contentSizeOfStringArray < 0)
                    {
                        // UTF-8 size was too great; CG can't handle this.
                        throw new ArgumentException("string properties cannot be serialized in CG format");
                    }
                    size += 8 + contentSizeOfStringArray; // well-known bytes: (32-bit datalength, 32-bit offset to data, ... data ...)
                    break;
                case TargetRuntimeConfigurationPropertyValueType.Path:
                    var lvPath = new SerializableLvPath(property.GetValueAsStringArray());
                    size += 4 + lvPath.TotalFlattenedBinarySize; // well-known bytes: (data length, ... data ... )
                    break;
                case TargetRuntimeConfigurationPropertyValueType.String:
                    var contentSizeOfString = SerializationHelpers.GetPascalEncodingRequiredSize(property.GetValueAsString());
                    if (contentSizeOfString < 0)
                    {
                        // UTF-8 size was too great; CG can't handle this.
                        throw new ArgumentException("string properties cannot be Pascal-encoded without truncation");
                    }
                    size += 8 + contentSizeOfString; // well-known bytes: (32-bit datalength, 32-bit offset to data, ... data ...)
                    break;
                // Unhandled value types add nothing between the index and the error code, and
                // Flatten writes nothing for them either.
                default:
                    break;
            }

            // finally we get the error code
            size += 4;
            return size;
        }

        public static void FlattenInCurrentGenProtocolFormat(this TargetRuntimeConfigurationProperty property, IMessageSerializer serializer, ByteOrder byteOrder)
        {
            serializer.WriteSigned32(property.GetRuntimePropertyIndex(), byteOrder);

            switch (property.ValueType)
            {
                case TargetRuntimeConfigurationPropertyValueType.Integer:
                case TargetRuntimeConfigurationPropertyValueType.Boolean:
                    // Booleans reach the target as a 4-byte integer value.
                    serializer.WriteUnsigned32(4, byteOrder);
                    serializer.WriteSigned32(property.GetValueAsInteger(), byteOrder);
                    break;
                case TargetRuntimeConfigurationPropertyValueType.StringArray:
                    {
                        var array = property.GetValueAsStringArray();
                        var trimSize = SerializationHelpers.GetConcatenatedPascalEncodedStringArrayRequiredSize(array, false);
                        // The outer length counts itself and the inner length; for example, 10
                        // bytes of string data gives 18 here followed by 10.
                        serializer.WriteSigned32(trimSize + 4 + 4, byteOrder);  // unsigned data length (32) include this length, the data length of the data below (32)
                        serializer.WriteSigned32(trimSize, byteOrder);          // unsigned data length (32)
                        serializer.WriteConcatenatedPascalEncodedStringArray(array, byteOrder);
                        break;
                    }
                case TargetRuntimeConfigurationPropertyValueType.Path:
                    {
                        var purePath = new SerializableLvPath(property.GetValueAsStringArray());
                        var flattenedSize = purePath.TotalFlattenedBinarySize;
                        // Unlike the string cases, there is only one length field here, and it
                        // covers just the path bytes.
                        serializer.WriteSigned32(flattenedSize, byteOrder);
                        serializer.WriteLabVIEWPath(purePath);
                        break;
                    }
                case TargetRuntimeConfigurationPropertyValueType.String:
                    {
                        var s = property.GetValueAsString();
                        var trimSize = SerializationHelpers.GetPascalEncodingRequiredSize(s);
                        serializer.WriteSigned32(trimSize + 4 + 4, byteOrder);  // unsigned data length (32) include this length, the data length of the data below (32)
                        serializer.WriteSigned32(trimSize, byteOrder);          // unsigned data length (32)
                        // Written without byteOrder, unlike the surrounding fields.
                        serializer.WritePascalEncodedString(s);
                        break;
                    }
            }

            // the "Error" member of the property
            serializer.WriteUnsigned32(0, byteOrder);
        }
    }
}
