using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.DiskLayout
{
    /// <summary>
    /// This interface represents the disk layout of a <see cref="ConversionPackage"/>.  Since <see cref="ConversionPackage"/> is scoped
    /// as internal, though, this interface is not accessible outside of <see cref="ConversionApi"/>.
    /// </summary>
    [Obsolete("This interface is no longer relevant, now that conversion only has one algorithm for determining disk layout. Use ConversionPackage directly.")]
    public interface IPackageDiskLayout
    {
        /// <summary>
        /// Gets the disk layouts of every entry contained within the package.
        /// </summary>
        IEnumerable<IConversionEntryDiskLayout> EntryDiskLayouts { get; }
        /// <summary>
        /// Gets the disk layout of the top-level VI whose disk layout contains this package disk layout.
        /// </summary>
        ITopLevelItemDiskLayout ParentTopLevelItemDiskLayout { get; }
        /// <summary>
        /// Gets a value indicating whether the package is intended to be converted.
        /// </summary>
        bool WillBeConverted { get; }
        /// <summary>
        /// Gets the current-gen project path of the package.
        /// </summary>
        LVPath CurrentGenProjectPath { get; }
        /// <summary>
        /// Gets the converted file name.
        /// </summary>
        string NextGenFileName { get; }
        /// <summary>
        /// Gets or sets the next-generation converted file path of the package.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This path is initialized by the conversion system to be the directory of the parent top-level item.  However, clients
        /// can set this to any path.  If it is rooted, it is used directly; if it is relative, it is made relative to the
        /// directory of the parent top-level item.
        /// </para>
        /// <para>
        /// If this property is set to <see langword="null"/>, the converted file will output into
        /// the directory of the parent top-level item.
        /// </para>
        /// <para>
        /// If <see cref="WillBeConverted"/> returns <see langword="false"/>, this property is <see langword="null"/> and no exception
        /// is thrown if it is set.
        /// </para>
        /// </remarks>
        LVPath NextGenProjectPath { get; set; }
    }
}
