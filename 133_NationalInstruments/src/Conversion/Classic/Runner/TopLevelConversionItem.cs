#region Using directives

using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.DiskLayout;
using System.Collections.Generic;

#endregion

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Base class of a file that we can use to start converting a project or package.
    /// </summary>
    public abstract class TopLevelConversionItem : ITopLevelItemDiskLayout
    {
        /// <summary>
        /// The original location where the top-level file came from.
        /// </summary>
        public LVPath SourceFullPath { get; private set; }

        /// <summary>
        /// Construct a TopLevelConvertedItem that has a source path.
        /// </summary>
        protected TopLevelConversionItem(LVPath sourceFilePath)
        {
            SourceFullPath = sourceFilePath;
        }

        /// <summary>
        /// With this constructor SourceFullPath stays null.
        /// </summary>
        protected TopLevelConversionItem()
        {
            // for derived types that don't have a LVPath SourceFullPath
        }

        /// <summary>
        /// Written internally by the conversion setup and exposed through
        /// ITopLevelItemDiskLayout.PackageDiskLayouts.
        /// </summary>
        internal List<ConversionPackage> ConversionPackages = new List<ConversionPackage>();

        IEnumerable<IPackageDiskLayout> ITopLevelItemDiskLayout.PackageDiskLayouts
        {
            get { return ConversionPackages; }
        }

        /// <summary>
        /// The path of  the folder (in the original location) - e.g. LVProj: location of the LVProj.
        /// </summary>
        public abstract LVPath SourceDirectory { get; }

        /// <summary>
        /// The folder path in the new converted structure.
        /// </summary>
        LVPath ITopLevelItemDiskLayout.OutputDirectory { get; set; }

        /// <summary>
        /// Typically app name of LVProj or package name for .nipkg file.
        /// </summary>
        public abstract string TopLevelName { get; }

        /// <summary>
        /// Name of the file we are converting.
        /// </summary>
        public abstract string TopLevelNameWithExtension { get; }

        #region ITopLevelItemDiskLayout Implementations

        LVPath ITopLevelItemDiskLayout.SourceDirectory
        {
            get { return SourceDirectory; }
        }

        string ITopLevelItemDiskLayout.TopLevelName
        {
            get { return TopLevelName; }
        }

        #endregion ITopLevelItemDiskLayout Implementations
    }
}
