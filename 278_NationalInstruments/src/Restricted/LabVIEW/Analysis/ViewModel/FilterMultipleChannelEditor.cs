/*
 * Multiple-channel filter editor that adds nothing to FilterEditor; its constructor only passes
 * the analysis node up.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FilterMultipleChannelEditor : FilterEditor
    {
        public FilterMultipleChannelEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
