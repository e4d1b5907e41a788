using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// API to accesss the properties and methods of the TerminalVariable element in SourceModel as ContentWrapper.
    /// </summary>
    public class VariableTerminalWrapper : NodeTerminalWrapper
    {
        /// <summary>
        /// Gets the value indicating whether the nodeTerminal participates node terminal comparison.
        /// </summary>
        /// <value>Boolean value indicates whether NodeTerminal is comparable</value>
        public override bool IsComparableTerminal => true;

        /// <summary>
        /// Constructor of the VariableTerminalWrapper.
        /// </summary>
        /// <param name="terminalVariable">The TerminalVariable element which will be wrapped into this VariableTerminalWrapper.</param>
        /// <param name="owner">The ContentWrapper wrapping the owner Element of this TerminalVariable.</param>
        public VariableTerminalWrapper(TerminalVariable terminalVariable, ContentWrapper owner)
            : base(terminalVariable, owner)
        {
        }
    }
}
