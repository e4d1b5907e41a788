using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper Factory for <see cref="RingConstantInfo"/>
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class RingConstantInfoWrapperFactory : GenericWrapperFactory<RingConstantInfo, RingConstantInfoWrapper>
    {
    }
}
