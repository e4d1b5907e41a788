using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="LoopWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class LoopWrapperFactory : GenericWrapperFactory<Loop, LoopWrapper>
  {
  }
}
