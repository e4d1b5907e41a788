using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper factory for structures
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class StructureBuiltInWrapperFactory : GenericWrapperFactory<StructureBuiltIn, StructureBuiltInWrapper>
    {
    }
}
