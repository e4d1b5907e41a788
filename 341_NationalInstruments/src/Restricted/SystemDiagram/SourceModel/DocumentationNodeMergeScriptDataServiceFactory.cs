/*
 * Supplies clipboard merge-script data for project items bound to the external file model type.
 * The envoy service yields at most one script, and only when the associated envoy is an external
 * file whose storage path is an image. That script holds a DecorationElements item with the image
 * path and initial bounds. The async filtered method sends that same sequence through a shared
 * helper, so both ways of asking see identical data.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExternalFileSupport.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType")]
    internal class DocumentationNodeMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new DocumentationNodeMergeScriptDataService();
        }

        private sealed class DocumentationNodeMergeScriptDataService : EnvoyService, IProvideMergeScriptData
        {
            /// <summary>
            /// Four space-separated values; MakeImageData fills them with 0, 0, then the initial
            /// width and height.
            /// </summary>
            private readonly string _boundsMergeScriptFormat = "{0} {1} {2} {3}";

            /// <summary>
            /// As an iterator, it reruns the checks on each enumeration and so reflects the envoy's
            /// current storage path. It yields zero or one item.
            /// </summary>
            public IEnumerable<MergeScriptData> MergeScriptData
            {
                get
                {
                    if (IsValidItemWithValidStoragePath(AssociatedEnvoy))
                    {
                        yield return MakeImageData(GetStoragePath(AssociatedEnvoy));
                    }
                }
            }

            public System.Threading.Tasks.Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
            {
                return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
            }

            // Creates an XML MergeScript which contains an XElement item.
            // It describes the properties of the DecorationElements class from SystemDiagram schema,
            // like the path for the image to be copied and the bounds on the diagram on paste.
            private MergeScriptData MakeImageData(string imagePath)
            {
                // The builder is created for the host of the associated envoy, cast to Element.
                MergeScriptBuilder builder = new MergeScriptBuilder(((Element)AssociatedEnvoy).Host);
                // The bounds are formatted with the invariant culture, so locale settings cannot
                // change the number format. With an initial size of W by H the attribute reads "0
                // 0 W H".
                var mergeItem = new XElement(XName.Get(LocalizationHelpers.NotLocalized("DecorationElements"),
                                                        "http://www.maker.example/SystemDesigner/Common/Decoration/SystemDiagram"),
                                                new XAttribute("ImagePath", imagePath),
                                                new XAttribute("Bounds",
                                                                string.Format(CultureInfo.InvariantCulture,
                                                                              _boundsMergeScriptFormat,
                                                                              0, 0,
                                                                              DocumentationNode.InitialWidth,
                                                                              DocumentationNode.InitialHeight)));

                // The element is serialized to text and wrapped as the script's single merge item.
                MergeItemInfo mergeItemInfo = new MergeItemInfo(mergeItem.ToString());
                builder.AddItem(mergeItemInfo);
                return new MergeScriptData(builder.ToString(), SystemDiagramConstants.ClipboardDataFormat, "SystemDiagram");
            }

            /// <summary>
            /// Returns true when the EnvoyService's associated envoy is an ExternalFileType and it has valid image storage path
            /// </summary>
            private static bool IsValidItemWithValidStoragePath(Envoy associatedEnvoy)
            {
                // For a null envoy the ?. yields null, which fails the type test. The && then
                // stops short, so GetStoragePath, which dereferences the envoy, is never reached.
                return 
                    associatedEnvoy?.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType" &&
                    ImagePersistenceManager.IsPathAnImage(GetStoragePath(associatedEnvoy));
            }

            private static string GetStoragePath(Envoy associatedEnvoy)
            {
                // Falls back to an empty string when the reference definition is not an
                // ExternalFileType or has no storage path, so callers never receive null.
                return (associatedEnvoy.ReferenceDefinition as ExternalFileType)?.StoragePath ?? string.Empty;
            }
        }
    }
}
