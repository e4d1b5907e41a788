/*
 * Editor view model that adds nothing to AmplitudeMeasurementsEditor; its constructor only
 * forwards the analysis node up the chain to BaseAnalysisEditor, so it behaves exactly as its
 * base.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AmplitudeMeasurementsDblArrayEditor : AmplitudeMeasurementsEditor
    {
        public AmplitudeMeasurementsDblArrayEditor( BaseAnalysisNode model)
            : base( model )
        {
        }
    }
}
