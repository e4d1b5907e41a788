/*
 * Declares one pattern-generator editor over BaseAnalysisEditor, with only a constructor that
 * passes its model through to the base.
 */
using System.ComponentModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PatternGeneratorEditor : BaseAnalysisEditor
    {
        public PatternGeneratorEditor(BaseAnalysisNode model) : base(model) { }
    }
}
