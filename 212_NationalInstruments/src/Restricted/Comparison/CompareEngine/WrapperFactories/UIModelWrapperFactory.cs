using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper factory for <see cref="UIModelWrapper"/>.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class UIModelWrapperFactory : GenericWrapperFactory<UIModel, UIModelWrapper>
    {
    }
}
