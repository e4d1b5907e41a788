/*
 * Checks that the palette loader's entry-creation predicate accepts a content reference whose
 * model definition type names the DSP diagram model and rejects one that names a virtual
 * instrument model.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Palette;
using NationalInstruments.Restricted.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    public class PaletteEditorLoaderTests
    {
        [Fact]
        public void PaletteEditorOffersEntries_OnlyForMultirateDiagramFiles()
        {
            // Only ModelDefinitionType is set on each reference, so that field alone decides what
            // the predicate answers.
            var isSupported = new PaletteEditorDspDiagramPaletteLoader().GetPaletteEntryCreationIsSupportedFunction();

            Assert.True(isSupported(new ContentReference { ModelDefinitionType = (BindingKeyword)"NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel" }));
            Assert.False(isSupported(new ContentReference { ModelDefinitionType = (BindingKeyword)"NationalInstruments.VI.SourceModel.VirtualInstrument" }));
        }
    }
}
