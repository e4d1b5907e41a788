using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="BasePropertyNodeWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class BasePropertyNodeWrapperFactory : GenericWrapperFactory<BasePropertyNode, BasePropertyNodeWrapper>
  {
  }
}
