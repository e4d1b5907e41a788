using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Propagate max type under type propagation rules for primitive dfir.
    /// </summary>
    internal sealed partial class PrimitiveTypePropagation : NodeVisitor
    {
        /// <summary>
        /// For the scenario of cast conversion node, this method check if two terminals of the same node has compatible type block each other
        /// </summary>
        private delegate bool AreCastPrimitivesTerminalTypesCompatible(ValriTor referenceType, ValriTor targetType);
    }
}
