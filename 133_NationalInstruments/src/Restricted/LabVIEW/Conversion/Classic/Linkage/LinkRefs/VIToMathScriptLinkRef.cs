/*
 * Reads a link from a VI to MathScript data and collects the .m file paths it lists. The link
 * creates an empty list and hands it to VIToMathScriptSaveInfo, which fills it while reading.
 * MathFilePaths on the link and on the save info are therefore the same list. DependencyType is
 * always Compile.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = "VIToMSLinkRef")]
    [LinkRefType(LinkRefType.VIToMathScriptLinkRef)]
    internal class VIToMathScriptLinkRef : VIToXLinkRef
    {
        public override DependencyType DependencyType 
        {
            // No extension test here: these links always count for compile.
            get { return DependencyType.Compile; } 
        }

        /// <summary>
        /// A list of LVPaths that point to the mathscript files that we need to parse
        /// </summary>
        public List<LVPath> MathFilePaths { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A fresh list per call, so repeated Unflatten calls do not pile up paths.
            MathFilePaths = new List<LVPath>();
            SaveInfo = new VIToMathScriptSaveInfo(ErrorLog, MathFilePaths);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }

        internal VIToMathScriptSaveInfo SaveInfo { get; private set; }
    }

    internal class VIToMathScriptSaveInfo : BasicLinkSaveInfo
    {
        /// <summary>
        /// The paths to the .m files that need to be parsed.
        /// </summary>
        public List<LVPath> MathFilePaths { get; }

        public VIToMathScriptSaveInfo(IMessageLog errorLog, List<LVPath> mathFilePaths) : base(errorLog)
        {
            // Keeps the caller's list itself, so additions during Unflatten appear in the link's
            // MathFilePaths.
            MathFilePaths = mathFilePaths;
        }

        [ClassicSource("//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = "VIToMSSaveInfo::UnFlatten")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int retVal = base.Unflatten(reader, vi, referName);

            // A 32-bit value read only to advance the reader.
            reader.ReadUInt32();
            // Held in a local and assigned to QualifiedName only after the whole record has been
            // read.
            var qualifiedName = reader.ReadQualifiedName();

            PathParser.Parse(reader);
            // Signed count; zero or a negative value reads no paths.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // For example, with a count of 3 where the second path is empty, all three paths
                // are consumed from the stream but only two LVPaths are added.
                var mPath = PathParser.Parse(reader);

                //Only add non-empty paths strings
                if (mPath != null && !mPath.IsEmpty())
                {
                    MathFilePaths.Add(LVPathHelper.CreateLVPath(mPath));
                }
            }
            // The trailing 32-bit value starts on a four-byte boundary after the path list.
            reader.Align(4);
            reader.ReadUInt32();
            QualifiedName = qualifiedName;

            return retVal;
        }
    }
}
