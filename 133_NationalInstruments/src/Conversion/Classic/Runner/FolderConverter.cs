/*
 * Converts folder items into plain converted items. For folders marked as auto-populating from
 * disk, it reports the files found in the folder's disk directory as dependencies. A folder whose
 * path does not resolve is logged but still yields a converted item.
 */
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.Folder)]
    public class FolderConverter : ProjectItemConverter
    {
        /// <summary>
        /// Name of the Boolean item property that marks an auto-populating disk folder.
        /// </summary>
        private const string AutoPopulatingDiskFolderProperty = "NI.DISK";

        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        { 
            LVPath fullPath;
            if (!context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemPathNotResolved(item.ItemName));
            }
            return new ConvertedProjectItem(parent); 
        }

        public override IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder)
        {
            // The property must both exist and be true; otherwise the base converter's
            // dependencies apply.
            if (item.HasTypedProperty<Boolean>(AutoPopulatingDiskFolderProperty)
                && item.GetTypedProperty<Boolean>(AutoPopulatingDiskFolderProperty))
            {
                LVPath fullPath;
                if (projectPackageBuilder.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
                {
                    var dependencies = new System.Collections.ObjectModel.Collection<LVPath>();
                    // A resolved path whose directory does not exist yields an empty list instead
                    // of an error.
                    if(LongPathDirectory.Exists(fullPath.ToString()))
                        FileHelper.EnumerateDirectory(dependencies, fullPath.ToString(), true);
                    // The project file itself is removed, so a folder that holds the project does
                    // not list the project as a dependency.
                    dependencies.Remove(projectPackageBuilder.ProjectFile.Path);
                    return dependencies;
                }
                // An auto-populating folder whose path does not resolve contributes no
                // dependencies.
                return new LVPath[0];
            }
            return base.GetItemDependencies(item, projectPackageBuilder);
        }
    }
}
