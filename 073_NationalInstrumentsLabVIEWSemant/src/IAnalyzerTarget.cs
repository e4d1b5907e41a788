using System.Collections.Generic;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Provides the target-specific behavior that semantic analysis calls into.
    /// </summary>
    public interface IAnalyzerTarget
    {
        /// <summary>
        /// Convert a string to a valid name that can compile for this target.
        /// </summary>
        /// <param name="name">The name to be converted.</param>
        /// <returns>The converted name.</returns>
        string ConvertToValidCompiledName(string name);

        /// <summary>
        /// This method gets the names that are reserved for this target. Naming a variable
        /// with one of these values would cause the target to fail to compile.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IEnumerable<string> GetReservedPropertyNames();

        /// <summary>
        /// Performs semantic analysis specific to this target.
        /// </summary>
        /// <param name="node">The node to check.</param>
        /// <param name="typePropagationVisitor">The reference to the current internal type propagation visitor.</param>
        void TargetCheckNode(Node node, InternalTypePropagationVisitor typePropagationVisitor);

        /// <summary>
        /// This method determines if recursion is supported.
        /// </summary>
        /// <returns>true, if recursion is supported; otherwise, false.</returns>
        bool IsRecursionSupported();

        /// <summary>
        /// This method determines what to do for type coercion between two types: <paramref name="sourceType"/>
        /// to <paramref name="destinationType"/>.
        /// </summary>
        /// <param name="sourceType">The input type.</param>
        /// <param name="destinationType">The output type.</param>
        /// <returns>Outcome from the copy.</returns>
        CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType destinationType);
    }
}
