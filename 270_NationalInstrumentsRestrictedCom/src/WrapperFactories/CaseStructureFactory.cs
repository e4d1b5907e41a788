using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories
{
  /// <summary>
  /// Wrapper factory for <see cref="CaseStructureWrapper"/>.
  /// </summary>
  [Export(typeof(ICompareWrapperFactory))]
  public class CaseStructureFactory : GenericWrapperFactory<CaseStructure, CaseStructureWrapper>
  {
  }
}
