/*
 * Declares one wave-generator editor over BaseAnalysisEditor, whose sole member forwards its model
 * to the base constructor.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class WaveGeneratorEditor : BaseAnalysisEditor
    {
        public WaveGeneratorEditor(BaseAnalysisNode model) : base(model) { }
    }
}
