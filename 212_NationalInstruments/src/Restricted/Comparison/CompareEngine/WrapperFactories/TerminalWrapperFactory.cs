using System.ComponentModel.Composition;
using NationalInstruments.Comparison.CompareEngine.WrapperFactories;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.WrapperFactories
{
    /// <summary>
    /// Wrapper factory for terminals.
    /// </summary>
    [Export(typeof(ICompareWrapperFactory))]
    public class TerminalWrapperFactory : GenericWrapperFactory<Terminal, TerminalWrapper>
    {
    }
}
