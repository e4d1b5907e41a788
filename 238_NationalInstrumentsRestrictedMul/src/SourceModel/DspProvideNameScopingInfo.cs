/*
 * Supplies the localized document language name for name-scoping information about DSP diagram
 * documents.
 */
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    public class DspProvideNameScopingInfo : ProvideNameScopingInfo
    {
        public override string DocumentLanguageName => LocalizedStrings.DspDiagramDocument_DocumentLanguageName;
    }
}
