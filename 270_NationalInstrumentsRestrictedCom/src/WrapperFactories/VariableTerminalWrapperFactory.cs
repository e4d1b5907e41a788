using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="VariableTerminalWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class VariableTerminalWrapperFactory : GenericWrapperFactory<TerminalVariable, VariableTerminalWrapper>
  {
  }
}
