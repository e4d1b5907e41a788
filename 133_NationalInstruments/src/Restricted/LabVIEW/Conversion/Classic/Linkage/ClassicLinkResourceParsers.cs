using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{
    /// <summary>
    /// Parent class of LinkObjInlineInfo.
    /// Translates set of linkrefs for Inline to LabVIEW BD.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/xlinker.cpp#10", Symbol = "GILinkInfo")]
    public class GInterfaceLinkInfo : IEquatable<GInterfaceLinkInfo>
    {
        /// <summary>
        /// Library version
        /// </summary>
        public Version LibraryVersion
        {
            get; set;
        }
        /// <summary>
        /// Timestamp
        /// </summary>
        public uint Timestamp
        {
            get; set;
        }

        /// <summary>
        /// Unflatten
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void Unflatten(EndianBinaryReader reader)
        {
            LibraryVersion = reader.ReadVersion();
            Timestamp = reader.ReadUInt32();
        }

        /// <summary>
        /// Is two of these equal
        /// </summary>
        /// <param name="other">The other <see cref="GInterfaceLinkInfo"/>.</param>
        /// <returns>True if equal. False otherwise.</returns>
        public bool Equals(GInterfaceLinkInfo other)
        {
            if (other == null)
                return false;

            return other.LibraryVersion.Equals(LibraryVersion) && other.Timestamp == Timestamp;
        }
    }

    /// <summary>
    /// Class used to unflatten OMHeapToRCFileLinkRef and OMHeapToZipLinkRef
    /// </summary>
    public class HeapObjectIdCollection : HashSet<int>, IEquatable<HeapObjectIdCollection>
    {
        /// <summary>
        /// Unflatten this object.
        /// </summary>
        /// <param name="reader">Reads the object.</param>
        public void Unflatten(BinaryReader reader)
        {
            int count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
            {
                Add(reader.ReadInt32());
            }
        }

        /// <summary>
        /// Checks equality.
        /// </summary>
        /// <param name="other">Other <see cref="HeapObjectIdCollection"/>.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public bool Equals(HeapObjectIdCollection other)
        {
            if (other == null)
                return false;
            if (Count != other.Count)
                return false;

            foreach (var item in this)
                if (!other.Contains(item))
                    return false;

            return true;
        }
    }


    /// <summary>
    /// The conditional compile symbol information, that is used
    /// </summary>
    public class ConditionalCompileSymbolLinkInfo : IEquatable<ConditionalCompileSymbolLinkInfo>
    {
        /// <summary>
        /// Has the stub been patched
        /// </summary>
        public bool Patched
        {
            get; set;
        }

        private byte[] _data;

        /// <summary>
        /// Load the type information.
        /// </summary>
        /// <param name="reader">The reader</param>
        public void Unflatten(BinaryReader reader)
        {
            int size = reader.ReadInt32();
            _data = reader.ReadBytes(size);
            Patched = reader.ReadBoolean();
        }

        /// <summary>
        /// Determines whether this is equal.
        /// </summary>
        /// <param name="other">The other stub.</param>
        /// <returns>True if equal, false otherwise.</returns>
        public bool Equals(ConditionalCompileSymbolLinkInfo other)
        {
            if (other == null)
                return false;
            return other.Patched == Patched && GetData().SequenceEqual(other.GetData());
        }

        /// <summary>
        /// returns the serialized data of this type.
        /// </summary>
        public byte[] GetData()
        {
            return _data;
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="data">The new data.</param>
        public void SetData(byte[] data)
        {
            _data = data;
        }
    }

}
