using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper factory for structures
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class StructureWrapperFactory : GenericWrapperFactory<Structure, StructureWrapper>
    {
    }
}
