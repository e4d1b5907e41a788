/*
 * Writes the version-sync request and reads its reply. Serialize emits the 0xfd code, a one-byte
 * count and that many version bytes; ResponseMsg reads a flags byte and then a version byte,
 * starting after the 0xfe message code, which it does not read itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.NetworkCommunication.LogosXT.DSC;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    static class LogosVersionSync
    {
        public const byte VersionSyncMessage = 0xfd;

        internal static void Serialize(byte[] supportedVersions, BinaryWriter writer)
        {
            writer.Write(VersionSyncMessage);
            // The count is a single byte, so the list is limited to 255 versions; e.g. three
            // versions write fd, 03 and then the three bytes.
            byte versionsLength = (byte)supportedVersions.Length;
            writer.Write(versionsLength);
            writer.Write(supportedVersions, 0, versionsLength);
        }

        public struct ResponseMsg
        {
            public const byte MessageCode = 0xfe;
            private byte _flags;
            private byte _version;

            internal ResponseMsg(BinaryReader stream) 
            {
                _flags = stream.ReadByte();
                _version = stream.ReadByte();
            }

            internal byte Version { get { return _version; } }
            internal byte Flags { get { return _flags; } }
        }
    }
}
