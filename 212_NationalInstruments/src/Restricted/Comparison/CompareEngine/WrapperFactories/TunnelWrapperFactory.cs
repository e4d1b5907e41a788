using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper Factory for <see cref="Tunnel"/>.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class TunnelWrapperFactory : GenericWrapperFactory<Tunnel, TunnelWrapper>
    {
    }
}
