using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="LoopCountWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class LoopCountWrapperFactory : GenericWrapperFactory<LoopMax, LoopCountWrapper>
  {
  }
}
