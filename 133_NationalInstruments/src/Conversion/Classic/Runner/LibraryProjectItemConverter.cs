/*
 * Converts library items through conversion entries and reports the resolved library file as a
 * dependency. When a library item is skipped, its path is recorded in the project context. None of
 * these steps depends on a host feature check.
 */
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.Library)]
    public class LibraryProjectItemConverter : ProjectItemConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            // Operating directly with conversion entries
            return ProjectConversionContextExtensions.ConvertProjectItemWithConversionEntries(item, parent, context);
        }

        public override IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder)
        {
            // This is to make sure the lvlib and its children are converted before the project
            LVPath fullPath;
            // An unresolved path yields no dependency.
            if (projectPackageBuilder.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                yield return fullPath;
            }
        }

        public override void OnItemSkipped(ItemNode item, ProjectConversionContext context)
        {
            LVPath fullPath;
            // Only a resolvable path is recorded as skipped; an unresolvable one is ignored
            // without a message.
            if (context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                context.ProjectContext.AddSkippedFilePath(fullPath);
            }
        }
    }
}
