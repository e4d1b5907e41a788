using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="FloatToFixedTerminalWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class FloatToFixedTerminalWrapperFactory : GenericWrapperFactory<FloatToFixedTerminal, FloatToFixedTerminalWrapper>
  {
  }
}
