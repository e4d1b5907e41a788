using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Reporting;

namespace NationalInstruments.Conversion.Classic.DiskLayout
{
    /// <summary>
    /// This interface represents the disk layout of a <see cref="ConversionEntry"/>.  Since <see cref="ConversionEntry"/> is scoped
    /// as internal, though, this interface is not accessible outside of <see cref="ConversionApi"/>.
    /// </summary>
    [Obsolete("This interface is no longer relevant, now that conversion only has one algorithm for determining disk layout. Use ConversionEntry directly.")]
    public interface IConversionEntryDiskLayout
    {
        /// <summary>
        /// Gets the package disk layouts of the entry's parent package.
        /// </summary>
        /// <remarks>
        /// A top-level VI may belong to more than one package.  In this case, two <see cref="IConversionEntryDiskLayout"/> instances
        /// are used to represent the one on-disk VI.  The full list of package disk layouts are included in
        /// both entries.
        /// </remarks>
        IEnumerable<IPackageDiskLayout> ParentPackageDiskLayouts { get; }
        /// <summary>
        /// Gets the current-generation source path of the entry.
        /// </summary>
        LVPath CurrentGenFilePath { get; }
        /// <summary>
        /// Gets the converted file name.
        /// </summary>
        string NextGenFileName { get; }
        /// <summary>
        /// Gets or sets the next-generation converted file path of the entry.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This path is initialized by the conversion system to be the directory of the parent package.  However, clients
        /// can set this to any path.  If it is rooted, it is used directly; if it is relative, it is made relative to the
        /// directory of the parent package.
        /// </para>
        /// <para>
        /// If this property is set to <see langword="null"/>, the converted file will output into
        /// the directory of the parent package.
        /// </para>
        /// </remarks>
        LVPath NextGenFilePath { get; set; }
        /// <summary>
        /// Gets the log file for messages dealing with this item.
        /// </summary>
        IMessageLog ErrorLog { get; }
    }
}
