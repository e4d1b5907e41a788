/*
 * Converts class items through conversion entries, but only when the host supports object-oriented
 * programming; otherwise the item becomes a plain converted node. Under the same host check, the
 * class file is reported as a dependency. When a class item is skipped, its resolved path is
 * recorded as skipped in the project context.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.LVClass)]
    public class LVClassProjectItemConverter : ProjectItemConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            if (context.Host.IsObjectOrientedProgrammingSupported())
                return ProjectConversionContextExtensions.ConvertProjectItemWithConversionEntries(item, parent, context);

            return new ConvertedProjectItem(parent);
        }

        public override IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder)
        {
            // This is to make sure the lvclass and its children are converted before the project
            LVPath fullPath;
            // Without object-oriented support or a resolvable path, no dependency is reported.
            if (projectPackageBuilder.Host.IsObjectOrientedProgrammingSupported() &&
                projectPackageBuilder.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                yield return fullPath;
            }
        }

        public override void OnItemSkipped(ItemNode item, ProjectConversionContext context)
        {
            LVPath fullPath;
            if (context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                // Items whose path does not resolve are ignored here and are not recorded as
                // skipped.
                context.ProjectContext.AddSkippedFilePath(fullPath);
            }
        }
    }
}
