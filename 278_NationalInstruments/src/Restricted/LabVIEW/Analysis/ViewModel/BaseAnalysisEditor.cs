/*
 * Abstract root of the analysis editors. Its protected constructor accepts only a BaseAnalysisNode
 * and hands it to VIMethodCallViewModel, since this class adds no behavior of its own.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class BaseAnalysisEditor : VIMethodCallViewModel
    {
        protected BaseAnalysisEditor(BaseAnalysisNode model) : base(model)
        {
        }
    }
}
