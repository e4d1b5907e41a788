using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using XmlHelpers = NationalInstruments.VI.SourceModel.XmlHelpers;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
	/// <summary>
	/// Provides merge fragments to insert a new DspDiagram block into a LabVIEW target.
	/// </summary>
    public class DspDiagramProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService, 
        IProvideMergeScriptData
    {
        /// <summary>
        /// Helper that fetches the name of the document from this <see cref="Envoy"/>.
        /// Note that, we need to encode the name so that we handle filenames with international characters.
        /// </summary>
        protected virtual string DocumentName => AssociatedEnvoy.MakeRelativeDependencyName().ToEncodedString();

        #region IProjectItemInfo

        /// <summary>
        /// Gets the icon to use in the project.
        /// </summary>
        public override PlatformImage Icon => ResourceHelpers.LoadBitmapImage(typeof(DspDiagramProjectItemInfoService), "Editor/Resources/DSPDProjectItem_16x16.png");

        #endregion



        #region IProvideMergeScriptData Members

        /// <summary>
        /// Gets the merge script data that will be inserted to include a
        /// DspDiagram block, as well as an FPGA VI that includes that block, into a project.
        /// </summary>
        /// <returns>An enumeration <see cref="MergeScriptData"/> for each palette this component support.</returns>
        #pragma warning disable CreateInterfaceInstancesWithFactoryMethods
        public IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                // VI type is intentionally omitted as DSPD is special cased and should not specify a VI type

                // It was intentionally omitted. Otherwise, we will end up in a loop of warnings when we generate the hostTop VI. Since it contains a DSP block.

                MergeScriptBuilder target = new MergeScriptBuilder(this.Host);
                // The first script pastes a DspMethodCall element that targets this document,
                // using the DspDiagram palette and the diagram clipboard format.
                target.AddItem(
                    new MergeItemInfo("<DspMethodCall " +
                        XmlHelpers.CreateXmlAttribute("Target", DocumentName) + " " +
                        XmlHelpers.CreateXmlAttribute("xmlns", Constants.DspDiagramDocument.Namespace) +
                        "/>"
                        ));

                // This is an iterator, so the scripts are rebuilt every time the property is
                // enumerated.
                yield return CreateMergeScript(target, "DspDiagram", DspDiagramModel.ClipboardDataFormat);

                MergeScriptBuilder host = new MergeScriptBuilder(this.Host);
                // {0} is filled with the node element name below; both host nodes share the same
                // Target, Bounds, Guid and namespace. A fresh Guid is generated on each
                // enumeration, so the host script text differs between enumerations.
                var pasteFormat =
                    "<{0} " + XmlHelpers.CreateXmlAttribute("Target", DocumentName) + " " +
                     XmlHelpers.CreateXmlAttribute("Bounds", "0 0 58 77") + " " +
                     XmlHelpers.CreateXmlAttribute("Guid", Guid.NewGuid().ToString()) + " " +
                     XmlHelpers.CreateXmlAttribute("xmlns", "http://www.ni.com/LabVIEW.VI") + "/>";
                // InvariantCulture keeps the formatting independent of the user's locale.
                host.AddItem(new MergeItemInfo(string.Format(CultureInfo.InvariantCulture, pasteFormat, "FpgaDspIntegrationNode")));
                host.AddItem(new MergeItemInfo(string.Format(CultureInfo.InvariantCulture, pasteFormat, "HostDspIntegrationNode")));

                // The host script uses the VI diagram clipboard format under the "Diagram" palette
                // name.
                yield return CreateMergeScript(host, "Diagram", NationalInstruments.VI.Design.VIDiagramControl.ClipboardDataFormat);
            }
        }
        #pragma warning restore CreateInterfaceInstancesWithFactoryMethods

        /// <summary>
        /// Get merge script data filters asynchronously.
        /// </summary>
        /// <param name="filter">Merge script data filter.</param>
        /// <returns>Task that returns a collection of merge script data filters.</returns>
        public Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            // Filtering enumerates MergeScriptData, which regenerates both scripts, including new
            // Guids.
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
        }
        #endregion

        #region Helpers

        private static MergeScriptData CreateMergeScript(MergeScriptBuilder builder, string paletteName, string clipboardDataFormat)
        {
            using (var writer = new StringBuilder().CreatePersistenceWriter())
            {
                builder.WriteToStream(writer);
            }

            // Argument order is text, clipboard format, then palette name.
            return new MergeScriptData(builder.ToString(), clipboardDataFormat, paletteName);
        }


        #endregion
    }
}
