/*
 * Decomposes property nodes whose instance data types it supports. It reports its strategy and
 * which instance types it handles, and says how long a leading part of a property path it can
 * decompose. It also says when decomposition should happen for a node and target, then performs
 * the decomposition asynchronously into a diagram through a terminal associator.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Dfir.Transforms
{
    public interface IPropertyNodeDecomposition
    {
        PropertyNodeDecompositionStrategy Strategy { get; }

        bool CanDecomposeInstanceDataType(ValriTor instanceDataType);

        int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path);

        DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo);

        Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo);
    }
}
