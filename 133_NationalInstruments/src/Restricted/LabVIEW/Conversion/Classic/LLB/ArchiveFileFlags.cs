using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB
{
    /// <summary>
    /// The flags of an archive file.
    /// </summary>
    [Flags] 
    [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/LVFileContainer.h#1", Symbol = "FileEntryFlags")]
    [ClassicSource("//labview/branches/2014/dev/source/include/LabVIEW/archive.h#2", Symbol = "ADEntry")]
    public enum ArchiveFileFlags
    {
        /// <summary>
        /// If a file is a top level VI.
        /// </summary>
        TopLevelVI = (1 << 4),
        
        /// <summary>
        /// If the file is an instance VI.
        /// </summary>
        InstanceVI = (1 << 7)
    }
}
