/*
 * Converts project items that point to document files. The item's URL is resolved against the
 * project file, the file type is chosen from the extension, and supported document types get a
 * converted item carrying a document reference. Failures are logged but still return a plain
 * converted item, so the project tree keeps a node for every item. GetItemDependencies uses the
 * same resolution and type test to report the document file as a dependency.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.Runner
{
    [ExportProjectItemConverter(ItemTypes.Document)]
    public class DocumentProjectItemConverter : ProjectItemConverter
    {
        public override ConvertedProjectItem ConvertItem(ItemNode item, ConvertedProjectItem parent, ProjectConversionContext context)
        {
            LVPath fullPath;
            //  verify the path and get the file type
            if (!context.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemPathNotResolved(item.ItemName));
                return new ConvertedProjectItem(parent);
            }

            var fileType = FileHelper.DetermineClassicFileTypeBasedOnExtension(fullPath, context.Host);

            // Any file type that is not a document type is logged further down as an unsupported
            // project item.
            if (fileType is DocumentType)
            {
                var convertedItem = new ConvertedProjectItem(parent);

                // External libraries and non-NI files stay as plain items without a reference
                // envoy; every other document type gets one.
                if (!(fileType is ExternalLibraryType) && !(fileType is NonNIFileType))
                {
                    // Searches the parent and its ancestors for the first target scope service;
                    // First throws if none of them provides one.
                    var nearestNonNullServiceProvider = parent.SelfAndAncestors.SelectMany(c => c.QueryService<ITargetScopeService>()).First();

                    // Use target scope service instead of container's service provider to create the envoy because
                    // references might be broken if using container's envoy.
                    var referenceEnvoy = context.CreateDocumentReference(nearestNonNullServiceProvider, LVPathHelper.CreateLVPath(item.Url), fileType);
                    // When no envoy is created, the item is still returned, just without the
                    // reference service.
                    if (referenceEnvoy != null)
                        convertedItem.AttachService(referenceEnvoy);
                }

                return convertedItem;
            }

            context.ErrorLog.LogMessage(ConversionMessageFactory.ProjectItemNotSupported(item.ItemName, item.ItemType));
            return new ConvertedProjectItem(parent);
        }

        public override IEnumerable<LVPath> GetItemDependencies(ItemNode item, ClassicProjectPackageBuilder projectPackageBuilder)
        {
            LVPath fullPath;
            if(projectPackageBuilder.ProjectFile.TryResolvePath(LVPathHelper.CreateLVPath(item.Url), out fullPath)
                && FileHelper.DetermineClassicFileTypeBasedOnExtension(fullPath, projectPackageBuilder.Host) is DocumentType)
            {
                yield return fullPath;
            }
        }
    }
}
