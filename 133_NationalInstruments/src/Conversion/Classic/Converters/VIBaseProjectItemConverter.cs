using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Base project item converter for converting VI-based items
    /// </summary>
    public class VIBaseProjectItemConverter : ProjectItemConverter
    {
        /// <inheritdoc />
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            // Base converter for VI-based project items
            context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemNotSupported(item.ItemName, item.ItemType));
            // Returning null marks the item as failed, so the project converter skips every child
            // of it.
            return null;
        }
    }

    /// <summary>
    /// Project item converter for VIs
    /// </summary>
    [ExportProjectItemConverter("VI")]
    public class VIProjectItemConverter : VIBaseProjectItemConverter
    {
        /// <inheritdoc />
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            // Items below a target get envoys from the conversion entries of the resolved file.
            return item.ConvertProjectItemWithConversionEntries(parent, context);
        }

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<LVPath> GetItemDependencies(
            ItemNode item,
            ClassicProjectPackageBuilder projectPackageBuilder)
        {
            LVPath path;

            // An item whose URL does not resolve against the project file adds no dependency.
            if (projectPackageBuilder.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out path))
            {
                yield return path;
            }
        }

        /// <inheritdoc />
        public override void OnItemSkipped(ItemNode item, ProjectConversionContext context)
        {
            LVPath path;
            // Records the file of a skipped item; it is reported later as not converted only if no
            // conversion entry exists for it.
            if (context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out path))
            {
                context.ProjectContext.AddSkippedFilePath(path);
            }
        }
    }

    /// <summary>
    /// Project item converter for Method VIs
    /// </summary>
    [ExportProjectItemConverter("Method VI")]
    public class MethodVIProjectItemConverter : VIBaseProjectItemConverter
    {
    }

    /// <summary>
    /// Project item converter for Ability VIs
    /// </summary>
    [ExportProjectItemConverter("Ability VI")]
    public class AbilityVIProjectItemConverter : VIBaseProjectItemConverter
    {
    }

    /// <summary>
    /// Project item converter for Property VIs
    /// </summary>
    [ExportProjectItemConverter("Property VI")]
    public class PropertyVIProjectItemConverter : VIBaseProjectItemConverter
    {
    }

    /// <summary>
    /// Project item converter for State VIs
    /// </summary>
    [ExportProjectItemConverter("LVStatechartVIItem")]
    public class LVStatechartVIProjectItemConverter : VIBaseProjectItemConverter
    {
    }

    /// <summary>
    /// Project item converter for Class Private Data
    /// </summary>
    [ExportProjectItemConverter("Class Private Data")]
    public class ClassPrivateDataVIProjectItemConverter : VIBaseProjectItemConverter
    {
    }
}
