using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
    /// <summary>
    /// Provides implementation of ICompareWrapperFactory for wrapping DisableDiagram.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class DisableDiagramFactory : GenericWrapperFactory<DisableDiagram, DisableDiagramWrapper>
    {
    }
}
