using NationalInstruments.Restricted.RemoteNativeTarget.Protocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    internal class OpenHeader
    {
        public OpenHeader()
        {
            Verifier = LvFpVerifier;
            Password = new byte[PasswordLength];
        }

        public OpenHeader(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.IMessageDeserializer deserializer)
        {
            Verifier = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.Raw);
            ProtocolVersion = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            ApiVersion = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            TargetProcessor = (NationalInstruments.RemoteNativeTarget.DataTypes.TargetProcessor)deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            VICount = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            Password = deserializer.ReadBytes(PasswordLength);
            AccessFlags = deserializer.ReadSigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            SystemFlags = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            TargetOperatingSystem = (NationalInstruments.RemoteNativeTarget.DataTypes.TargetOperatingSystem)deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
            LvLanguage = GetLvLanguage(deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian));
            TargetFlags = (TargetFlags)deserializer.ReadByte();
            Unused1 = deserializer.ReadByte();
            Unused2 = deserializer.ReadByte();
            Unused3 = deserializer.ReadByte();
            UiEnabled = deserializer.ReadUnsigned32(NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager.ByteOrder.BigEndian);
        }

        public uint Verifier { get; set; }

        public uint ProtocolVersion { get; set; }

        public uint ApiVersion { get; set; }

        public NationalInstruments.RemoteNativeTarget.DataTypes.TargetProcessor TargetProcessor { get; set; }

        public uint VICount { get; set; }

        public byte[] Password { get; set; }

        public int AccessFlags { get; set; }

        public uint SystemFlags { get; set; }

        public NationalInstruments.RemoteNativeTarget.DataTypes.TargetOperatingSystem TargetOperatingSystem { get; set; }

        internal LvLanguage LvLanguage { get; set; }

        internal static LvLanguage GetLvLanguage(uint language)
        {
            switch (language)
            {
            case 0x00:
                return LvLanguage.English;
            case 0x01:
                return LvLanguage.French;
            case 0x03:
                return LvLanguage.German;
            case 0x0E:
                return LvLanguage.Japanese;
            case 0x17:
                return LvLanguage.Korean;
            case 0x21:
                return LvLanguage.ChineseSimplified;
            default:
                return LvLanguage.Unknown;
            }
        }

        public TargetFlags TargetFlags { get; set; }

        public byte Unused1 { get; set; }

        public byte Unused2 { get; set; }

        public byte Unused3 { get; set; }

        public uint UiEnabled { get; set; }

        public bool IsLvFpVerifier
        {
            get { return Verifier == LvFpVerifier; }
        }

        public const int FlattenedSize = 76; // DO NOT EDIT. This is the size of the protocol open header.
        public const uint LvFpVerifier = 0x5050464c; // DO NOT EDIT.
        public const int PasswordLength = 32; // DO NOT EDIT. This is the password length.
    }
}
