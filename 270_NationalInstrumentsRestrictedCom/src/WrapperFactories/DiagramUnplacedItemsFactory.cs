using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="DiagramUnplacedItemsWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class DiagramUnplacedItemsFactory : GenericWrapperFactory<DiagramUnplacedItems, DiagramUnplacedItemsWrapper>
  {
  }
}
