/*
 * Reads the file-link part of a link's saved data in a fixed order: a long string, padding to a
 * four-byte boundary, then a 32-bit value. Heap-side and VI-side save infos use it either directly
 * or by calling this Unflatten first and reading their own fields after it.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// This class is used by heap based and vi based linkrefs, and those do not inherit from each other
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "BaseToFileSaveInfo")]
    internal class BaseToFileSaveInfo
    {
        public IMessageLog ErrorLog { get; private set; }
        public string LinkageName { get; private set; }
        public UInt32 ModDate { get; private set; }

        public BaseToFileSaveInfo(IMessageLog errorLog)
        {
            ErrorLog = errorLog;
        }

        /// <summary>
        /// The stream has no tags, so the field order is fixed, and subclasses rely on the reader
        /// sitting just past ModDate when this returns.
        /// </summary>
        public virtual void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            LinkageName = reader.ReadLongString();
            // The string can end partway through a word, so the reader is padded before the 32-bit
            // value.
            reader.Align(4);
            ModDate = reader.ReadUInt32();
        }
    }
}
