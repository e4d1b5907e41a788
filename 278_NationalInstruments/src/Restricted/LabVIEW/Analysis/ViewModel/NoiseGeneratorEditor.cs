/*
 * Declares one noise-generator editor over BaseAnalysisEditor, whose only member forwards its
 * model to the base constructor.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NoiseGeneratorEditor : BaseAnalysisEditor
    {
        public NoiseGeneratorEditor(BaseAnalysisNode model) : base(model) { }
    }
}
