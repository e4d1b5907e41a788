using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// A palette item that creates a new Multirate Diagram code module using NewDocumentMethodCallPaletteItem.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("DspDiagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    public class NewMultirateDiagramPaletteItem : NewDocumentMethodCallPaletteItem
    {
        /// <summary>
        /// Get the unique Id for this item.
        /// </summary>
        protected override string UniqueId
        {
            // Identifier of this palette entry, returned as a fixed string.
            get { return "NI.LabVIEW.DspDiagram:MethodCall"; }
        }

        /// <summary>
        /// Get the default icon associated with this palette item.
        /// </summary>
        protected override string Icon
        {
            // Path into the NationalInstruments.LabVIEW.DspDiagram assembly; moving or renaming
            // the icon file means updating this string.
            get { return "/NationalInstruments.LabVIEW.DspDiagram;component/Editor/Resources/Software_MultirateDiagram_40x40.xml"; }
        }

        /// <summary>
        /// Get the name of the palette item that should be displayed to the user.
        /// </summary>
        protected override string Name
        {
            get { return LocalizedStrings.DspDiagramPalette_CreateNewSubDspDiagramDisplayName; }
        }

        /// <summary>
        /// Get the Model definition type that this PaletteItem creates 
        /// </summary>
        protected override BindingKeyword ModelDefinitionType
        {
            // This and the overriding type both name DspDiagramModel by its full name, so the item
            // creates that model type.
            get { return (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel"; }
        }

        /// <summary>
        /// Get the model identfier for the model this palette item creates
        /// </summary>
        protected override BindingKeyword OverridingModelDefinitionType
        {
            get { return (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel"; }
        }

        /// <summary>
        /// The element is built synchronously. Task.FromResult only wraps it for the async
        /// override, so callers never wait on real work.
        /// </summary>
        protected override Task<Element> CreateElementAsync(ElementCreateInfo createInfo)
        {
            return Task.FromResult((Element)DspMethodCall.Create(createInfo));
        }
    }
}
