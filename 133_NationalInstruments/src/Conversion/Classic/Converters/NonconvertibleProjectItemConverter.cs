using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base class for converting project items that are not convertible (AKA unsupported).
    /// </summary>
    public abstract class NonconvertibleProjectItemConverter : ProjectItemConverter
    {
        /// <summary>
        /// Gets the LabVIEW project item type that maps to the project item converter that is a child of the class
        /// </summary>
        protected abstract string ErrorMessageItemType { get; }

        /// <inheritdoc />
        public override IEnumerable<LVPath> GetItemDependencies(
            ItemNode item,
            ClassicProjectPackageBuilder projectPackageBuilder)
        {
            // Logged while dependencies are gathered, before conversion, and no files are
            // returned, so nothing beneath an unsupported item is queued for conversion.
            projectPackageBuilder.ProjectFile.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemNotSupported(item.ItemName, ErrorMessageItemType));
            return Enumerable.Empty<LVPath>();
        }

        /// <inheritdoc />
        public override ConvertedProjectItem ConvertItem(
            ItemNode item,
            ConvertedProjectItem parent,
            ProjectConversionContext context)
        {
            // Returning null makes the project converter mark this item as failed, so its children
            // are skipped rather than converted.
            context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemNotSupported(item.ItemName, ErrorMessageItemType));
            return null;
        }
    }

    /// <summary>
    /// Packed project libraries are not supported.
    /// </summary>
    [ExportProjectItemConverter("LVLibp")]
    public class PackedLibraryProjectItemConverter : NonconvertibleProjectItemConverter
    {
        /// <inheritdoc />
        protected override string ErrorMessageItemType { get { return "LabVIEW Packed Library"; } }
    }
}
