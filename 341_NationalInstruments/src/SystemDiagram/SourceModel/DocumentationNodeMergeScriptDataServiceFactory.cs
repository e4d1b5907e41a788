/*
 * Supplies merge-script data for envoys bound to external files, describing an image file as a
 * system diagram decoration. The factory creates the nested service. Its MergeScriptData yields
 * one item when the envoy is an external file whose storage path is an image, and nothing
 * otherwise. That item is an XML decoration element holding the image path and bounds at origin 0,
 * 0, sized to the documentation node's initial width and height. A MergeScriptBuilder wraps it in
 * the system diagram clipboard format. Filtered requests apply the filter to that same sequence.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A factory used to create a service that generates merge script data for a DocumentationNode.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType("ExternalFile", PlatformFrameworkNamespace.NamespaceName)]
    internal sealed class DocumentationNodeMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new DocumentationNodeMergeScriptDataService();
        }

        /// <summary>
        /// The class used to format mergescriptdata for documentation nodes.
        /// </summary>
        private sealed class DocumentationNodeMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            /// <summary>
            /// The bounds are written as four space-separated numbers: x, y, width, height.
            /// </summary>
            private readonly string _boundsMergeScriptFormat = "{0} {1} {2} {3}";

            /// <inheritdoc />
            public IEnumerable<MergeScriptData> MergeScriptData
            {
                get
                {
                    // This is an iterator, so the check runs on each enumeration and reflects the
                    // envoy's current file; the storage path is read once for the check and again
                    // for the data.
                    if (IsValidItemWithValidStoragePath(AssociatedEnvoy))
                    {
                        yield return MakeImageData(GetStoragePath(AssociatedEnvoy));
                    }
                }
            }

            /// <inheritdoc />
            public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
            }

            /// <summary>
            /// Makes merge script data from an image path.
            /// </summary>
            /// <param name="imagePath">The image path.</param>
            /// <returns>A merge script data object.</returns>
            private MergeScriptData MakeImageData(string imagePath)
            {
                var msBuilder = new MergeScriptBuilder(AssociatedEnvoy.Host);
                // The invariant culture keeps number formatting independent of locale. If the
                // initial size were 200 by 150, the text would be "0 0 200 150".
                var imageInfo = string.Format(
                    CultureInfo.InvariantCulture,
                    _boundsMergeScriptFormat,
                    0,
                    0,
                    DocumentationNode.InitialWidth,
                    DocumentationNode.InitialHeight);
                var info = new MergeItemInfo(new XElement(
                    XName.Get("DecorationElements", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram"),
                        new XAttribute("ImagePath", imagePath),
                        new XAttribute("Bounds", imageInfo)).ToString());
                msBuilder.AddItem(info);
                // The resulting data is tagged with the system diagram clipboard format and the
                // name "SystemDiagram".
                return new MergeScriptData(msBuilder.ToString(), SystemDiagramConstants.ClipboardDataFormat, "SystemDiagram");
            }

            private static bool IsValidItemWithValidStoragePath(Envoy associatedEnvoy)
            {
                // Because of short-circuiting, the referenced file service is queried only for
                // envoys that are external files.
                return associatedEnvoy.IsExternalFile() &&
                       ImagePersistenceManager.IsPathAnImage(GetStoragePath(associatedEnvoy));
            }

            private static string GetStoragePath(Envoy associatedEnvoy)
            {
                var fileService = associatedEnvoy.GetReferencedFileService();
                return fileService.StoragePath;
            }
        }
    }
}
