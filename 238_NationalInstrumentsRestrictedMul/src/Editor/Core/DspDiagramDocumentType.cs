using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Core
{
    /// <summary>
    /// Represents a .gmrd file on disk.
    /// </summary>
    [ExportDocumentAndFileType(typeof(DspDiagramDocument), "NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel", typeof(DspDiagramDocumentType), null, null, false, ".gmrd", "{0} for {1}", 0.11, "Icons/NationalInstruments.LabVIEW.DspDiagram.ico", true, false, true, "openDocument {0}", "Editor/Resources/ProjectItem_16x16.png", "Editor/Resources/ProjectItem_32x32.png", "Editor/PaletteResources/NewDiagram_40x40.xml", true, UserAddableState.UserAddable, true, false, "Editor/Resources/NewDiagram_16x16.png", "Editor/Resources/NewDiagram_32x32.png", true, true, CodeReadiness.Release, null, CodeReadiness.Release, true, false)]
    public sealed class DspDiagramDocumentType : SourceFileDocumentType
    {
        /// <summary>
        /// Gets an instance of a <see cref="DspDiagramDocument"/>.
        /// </summary>
        /// <param name="envoy">The <see cref="Envoy"/> that backs the document.</param>
        /// <returns>A new <see cref="DspDiagramDocument"/>.</returns>
        public override Document CreateDocument(Envoy envoy)
        {
            // The envoy argument is not used; the document is created through Host rather than
            // with new, so the host builds the instance.
            return Host.CreateInstance<DspDiagramDocument>();
        }
    }
}
