/*
 * Describes how the shell opens a DSP diagram document for editing: the document's root diagram is
 * the edited content, with the model's clipboard format and a palette icon.
 */
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.View
{
    public class DspDiagramControlInfo : DocumentEditControlInfo<DspDiagramControl>
    {
        public DspDiagramControlInfo(string uniqueId, DspDiagramDocument document) : base(uniqueId, document, document.DspDiagramModel.RootDiagram, LocalizedStrings.DspDiagramControlInfo_Diagram_Label, "DspDiagram", "Editor/Resources/GotResources.png", "Resources/GotResources.png")
        {
            // Copy and paste use the model's own clipboard format, so diagram content copied here
            // is tagged as diagram model data.
            ClipboardDataFormat = DspDiagramModel.ClipboardDataFormat;
            PaletteIconPath = "Editor/Resources/G_Diagram.xml";
        }
    }
}
