using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Separates parameter terminals from data terminals, except as in the case of decimators which need data
    /// token boundaries to filter against the parameter token boundaries in a later stage of compilation.
    /// </summary>
    /// <remarks>
    /// Parameter terminals should not have any throughput associated, but the requirement to match zero and non-zero rates are
    /// something this stage of compilation needs to manage.  Splitting the parameter and data terminals across different stubs
    /// and wrapping them in diagrams makes them easier to treat as stubs with resolvable properties/values.
    /// </remarks>
    public interface IParameterizedNodeDecomposer
    {
        /// <summary>
        /// Separates parameter terminals from data terminals of a node to enable a clean separation of concerns
        /// during compilation analysis stages and to simplify response to parameter tokens.
        /// </summary>
        /// <param name="removeConstants">
        /// Indicate whether to remove constants after the decomposition.
        /// This can be false when some optimization is disabled which would
        /// otherwise not be able to see a constant.
        /// </param>
        void DecomposeParameterTerminal(bool removeConstants);
    }
}
