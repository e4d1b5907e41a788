using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a Classic LabVIEW project file (which we handle based on its
    /// contents) and its most immediate dependencies.
    /// </summary>
    internal class ProjectTopLevelConversionItem : TopLevelConversionItem
    {
        /// <summary>
        /// The <see cref="SourceDirectory"/>.
        /// </summary>
        public override LVPath SourceDirectory => SourceFullPath.GetDirectoryName();

        /// <summary>
        /// Top level name of the <see cref="TopLevelConversionItem" />.
        /// </summary>
        public override string TopLevelName => SourceFullPath.GetFileNameWithoutExtension();

        /// <summary>
        /// Top level name of the <see cref="TopLevelConversionItem" /> with the extension.
        /// </summary>
        public override string TopLevelNameWithExtension => SourceFullPath.GetFileName();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectTopLevelConversionItem"/> class.
        /// </summary>
        /// <param name="path">The LabVIEW project file.</param>
        public ProjectTopLevelConversionItem(LVPath path)
            : base(path)
        {
        }
    }
}
