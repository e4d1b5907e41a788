/*
 * Extends external-function save info with a linkage name. The name is read as a long string right
 * after the base fields, but only when the base Unflatten returns zero.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource(@"//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = @"XNodeToExtFuncLinkSaveInfo")]
    class XNodeToExtFuncLinkSaveInfo : ExtFuncLinkSaveInfo
    {
        /// <summary>
        /// Set only when the base read returned zero; otherwise it keeps its earlier value, which
        /// is null on a new instance.
        /// </summary>
        public string LinkageName
        {
            get;
            set;
        }

        public XNodeToExtFuncLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int result = base.Unflatten(reader, vi, referName);

            // For any nonzero result the linkage name is skipped, and the stream is left at the
            // end of the base fields.
            if (result == 0)
            {
                LinkageName = reader.ReadLongString();
            }

            return result;
        }
    }
}
