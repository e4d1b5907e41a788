/*
 * Common base of the amplitude measurements editors; it adds no members and passes the analysis
 * node straight to BaseAnalysisEditor.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AmplitudeMeasurementsEditor : BaseAnalysisEditor
    {
        public AmplitudeMeasurementsEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
