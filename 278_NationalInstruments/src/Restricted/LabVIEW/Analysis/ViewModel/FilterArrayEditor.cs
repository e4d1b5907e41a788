/*
 * Two sibling editors, each deriving directly from FilterEditor rather than from the other.
 * Neither adds behavior, and each constructor only forwards the analysis node.
 */
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.ComponentModel;
using System.ComponentModel.Design;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FilterArrayEditor : FilterEditor
    {
        public FilterArrayEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Filter2DArrayEditor : FilterEditor
    {
        public Filter2DArrayEditor(BaseAnalysisNode model)
            : base(model)
        {
        }
    }
}
