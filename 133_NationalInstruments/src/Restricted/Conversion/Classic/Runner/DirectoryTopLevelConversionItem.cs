/*
 * A top-level conversion item for a directory: the source directory is the path itself, and the
 * plain name and the name with extension are both the directory's own name.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Top level item representing a directory to convert.
    /// </summary>
    internal class DirectoryTopLevelConversionItem : TopLevelConversionItem
    {
        public override LVPath SourceDirectory => SourceFullPath;

        /// <summary>
        /// Falls back to "Root" when LVPathHelper.GetFileName yields null for the path.
        /// </summary>
        public override string TopLevelName => LVPathHelper.GetFileName(SourceFullPath) ?? "Root";

        public override string TopLevelNameWithExtension => TopLevelName;

        public DirectoryTopLevelConversionItem(LVPath sourceFilePath)
            : base(sourceFilePath)
        {
        }
    }
}
