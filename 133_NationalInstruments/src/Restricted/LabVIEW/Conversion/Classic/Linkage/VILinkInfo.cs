using System;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// VILinkInfo payload
    /// </summary>
    internal class VILinkInfo : IEquatable<VILinkInfo>
    {
        /// <summary>
        /// VI Type
        /// </summary>
        public BaseType VIType { get; set; }
        /// <summary>
        /// In Scope
        /// </summary>
        public uint InScope { get; set; }
        /// <summary>
        /// library version
        /// </summary>
        public Version LibraryVersion { get; set; }
        /// <summary>
        /// toolkit creator
        /// </summary>
        public string ToolkitCreator { get; set; }
        /// <summary>
        /// Toolkit Id
        /// </summary>
        public string ToolkitId { get; set; }
        /// <summary>
        /// toolkit version
        /// </summary>
        public int ToolkitVersion { get; set; }

        /// <summary>
        /// Unflatten the VI Link Information.
        /// </summary>
        /// <param name="reader">The reader</param>
        /// <param name="vi">The <see cref="VirtualInstrumentBase"/></param>
        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi)
        {
            var viTypeIndex = reader.ReadInt32VariableSized();
            VIType = vi.ConsolidatedTypes[viTypeIndex];
            bool lOld = true;
            byte tLoaderFlagStuff = (byte)reader.ReadByte();
            if (tLoaderFlagStuff != 0xFF)
            {
                InScope = (uint)((tLoaderFlagStuff >> 6) & 0x03);
                LibraryVersion = new Version((tLoaderFlagStuff >> 1) & 0x1F, (tLoaderFlagStuff & 0x01), 0, 0);
                ToolkitCreator = "\0\0\0\0";
                ToolkitId = "\0\0\0\0";
                ToolkitVersion = 0;
                lOld = false;
            }
            if (lOld)
            {
                InScope = reader.ReadUInt32();
                LibraryVersion = reader.ReadVersion();
                ToolkitCreator = reader.Read4ByteString();
                ToolkitId = reader.Read4ByteString();
                ToolkitVersion = reader.ReadInt32();
            }
            //ConditionalTagDef structure
            reader.ReadInt32();
        }

        /// <summary>
        /// Determines equality between classes.
        /// </summary>
        public static bool operator ==(VILinkInfo left, VILinkInfo right)
        {
            if ((object)left == null)
                return (object)right == null;
            return left.Equals(right);
        }

        /// <summary>
        /// Determines inequality between classes.
        /// </summary>
        public static bool operator !=(VILinkInfo left, VILinkInfo right)
        {
            if ((object)left == null)
                return (object)right != null;
            return !left.Equals(right);
        }

        /// <summary>
        /// Determines equality between classes.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as VILinkInfo;
            return other != null && Equals(other);
        }

        /// <summary>
        /// Determines equality between classes.
        /// </summary>
        public override int GetHashCode()
        {
            return InScope.GetHashCode() ^ LibraryVersion.GetHashCode();
        }

        /// <summary>
        /// Determines equality between classes.
        /// </summary>
        public bool Equals(VILinkInfo other)
        {
            if (other == null)
                return false;
            return InScope == other.InScope
                && LibraryVersion.Equals(other.LibraryVersion)
                && ToolkitCreator.Equals(other.ToolkitCreator)
                && ToolkitId.Equals(other.ToolkitId)
                && ToolkitVersion.Equals(other.ToolkitVersion);
        }
    }
}
