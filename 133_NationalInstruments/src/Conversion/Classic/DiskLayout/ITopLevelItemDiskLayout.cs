using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.DiskLayout
{
    /// <summary>
    /// This interface represents the disk layout of a <see cref="TopLevelConversionItem"/>.  Since <see cref="TopLevelConversionItem"/> is scoped
    /// as internal, though, this interface is not accessible outside of <see cref="ConversionApi"/>.
    /// </summary>
    [Obsolete("This interface is no longer relevant, now that conversion only has one algorithm for determining disk layout. Use TopLevelConversionItem directly.")]
    public interface ITopLevelItemDiskLayout
    {
        /// <summary>
        /// Gets the package disk layouts of the top-level VI.
        /// </summary>
        /// <remarks>
        /// A top-level VI may logically belong to more than one package.  This occurs most commonly with libraries.  A <see cref="ITopLevelItemDiskLayout"/>
        /// will have one entry in this collection for each logical package.
        /// </remarks>
        IEnumerable<IPackageDiskLayout> PackageDiskLayouts { get; }
        /// <summary>
        /// Gets the source directory of this top-level item.
        /// </summary>
        LVPath SourceDirectory { get; }
        /// <summary>
        /// Gets the top-level item's name as specified in the project.
        /// </summary>
        string TopLevelName { get; }
        /// <summary>
        /// Gets or sets the next-generation converted output directory of the package.
        /// </summary>
        /// <remarks>
        /// <para>
        /// By default, nothing is set to this, so it is relative to <see cref="SourceDirectory"/>.  It can be set to any expression
        /// @-reachable from the source directory.  If it evaluates to a rooted path, it is used directly.  Otherwise, it is made
        /// relative to the source directory.
        /// </para>
        /// <para>
        /// Some second-generation packages don't use source directories because they use file symlinks instead.  For these packages,
        /// this property will be a clone of <see cref="SourceDirectory"/>.
        /// </para>
        /// </remarks>
        LVPath OutputDirectory { get; set; }
    }
}
