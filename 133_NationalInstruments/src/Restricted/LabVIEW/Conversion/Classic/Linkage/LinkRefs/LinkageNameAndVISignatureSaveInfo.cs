/*
 * Holds a linkage name and a VI signature GUID read from the stream. Their setters are private, so
 * the static Unflatten builds the instance and fills both values.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    public class LinkageNameAndVISignatureSaveInfo
    {
        public string LinkageName {get; private set; }
        public Guid VISignature { get; private set; }
       
        public IMessageLog ErrorLog { get; private set; }

        /// <summary>
        /// Stores only the log; the name stays null and the signature stays an empty Guid until
        /// Unflatten fills them.
        /// </summary>
        public LinkageNameAndVISignatureSaveInfo(IMessageLog errorLog)
        {
            this.ErrorLog = errorLog;
        }

        [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "VIToVISigSaveInfo::UnFlatten")]
        public static LinkageNameAndVISignatureSaveInfo Unflatten(EndianBinaryReader reader, IMessageLog log)
        {
            // Initializer assignments run in the order written, so the long string is read before
            // the GUID, matching the stream layout.
            return new LinkageNameAndVISignatureSaveInfo(log)
            {
                LinkageName = reader.ReadLongString(),
                VISignature = GuidParser.UnflattenGuid(reader, log)
            };
        }
     }
}
