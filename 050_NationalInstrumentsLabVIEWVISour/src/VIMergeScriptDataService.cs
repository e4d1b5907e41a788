/*
 * Builds merge script text for the associated project item as one merge group rooted at ".". The
 * group holds a single MethodCall item only when the item is a source file reference whose
 * document type is the virtual instrument type; otherwise it stays empty. The script is serialized
 * through an XmlWriter into a string, rebuilt on every read of the property.
 */
using System.Text;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using System.Xml;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A VI merge script service.
    /// </summary>
    [ExportProjectService("NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData")]
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionTypeAttribute(
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIMergeScriptDataService : ProjectService, IProvideMergeScriptData
    {
        #region IProvideMergeScriptData Members

        /// <inheritdoc />
        public string MergeScriptData
        {
            get
            {
                MergeScriptBuilder builder = new MergeScriptBuilder();
                builder.BeginMergeGroup(".");
                // Stays null, and nothing is added, for any other item or document type.
                MergeItemInfo mergeItem = null;

                // Dependency to a VI 
                if (AssociatedItem is SourceFileReference)
                {
                    SourceFileReference sourceFile = AssociatedItem as SourceFileReference;

                    // The name is taken before the document type check, so it is computed for
                    // every source file reference.
                    string transientSubVIName = sourceFile.Name.ToEncodedString();
                    if (sourceFile.DocumentTypeIdentifier == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")
                    {
                        mergeItem = new MergeItemInfo("<MethodCall Target=\"" + transientSubVIName + "\" xmlns=\"http://www.vendor.example/VirtualInstrument.xsd\"/>");
                        builder.AddItem(mergeItem);
                    }
                }
                // Closed on every path, so the output contains the group even when it is empty.
                builder.EndMergeGroup();

                StringBuilder resultBuilder = new StringBuilder();
                // Disposing the writer flushes its buffered output into resultBuilder before the
                // string is read.
                using (XmlWriter writer = XmlWriter.Create(resultBuilder))
                {
                    builder.WriteToStream(writer);
                }
                return resultBuilder.ToString();

            }
        }

        #endregion
    }
}
