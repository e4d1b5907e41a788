using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper Factory for <see cref="SelectorInfoModel"/>.
    /// </summary>
    [Export(typeof (ICompareWrapperFactory))]
    public class SelectorInfoModelWrapperFactory : GenericWrapperFactory<SelectorInfoModel, SelectorInfoModelWrapper>
    {
    }
}
