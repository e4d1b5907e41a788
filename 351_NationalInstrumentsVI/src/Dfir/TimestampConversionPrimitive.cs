namespace NationalInstruments.VI.Dfir;

using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

/// <summary>
/// Represents a conversion function in the Timestamp class.
/// </summary>
public abstract class TimestampConversionPrimitive : TimestampUnaryPrimitive
{
    // The default type for this conversion.
    private readonly ValriTor _defaultOutputType;

    /// <summary>
    /// Constructor for TimestampConversionPrimitive.
    /// </summary>
    /// <param name="parentNode">Parent diagram of the node</param>
    /// <param name="terminalInfo">List of terminal data objects</param>
    protected TimestampConversionPrimitive(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        : base(parentNode, terminalInfo)
    {
        // The first terminal entry is taken as the output, so derived classes must list their
        // output terminal first.
        _defaultOutputType = terminalInfo[0].DataType;
    }

    /// <summary>
    /// Copy constructor for TimestampConversionPrimitive.
    /// </summary>
    /// <param name="parentNode">Parent diagram of the node</param>
    /// <param name="nodeToCopy">Node to copy</param>
    /// <param name="nodeCopyInfo">Copy info for the node</param>
    protected TimestampConversionPrimitive(
        Node parentNode,
        TimestampConversionPrimitive nodeToCopy,
        NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
        // The default output type is copied from the source node, not re-read from terminal info.
        _defaultOutputType = nodeToCopy._defaultOutputType;
    }

    /// <summary>
    /// Exposed method to perform new automatic type propagation.
    /// </summary>
    /// <param name="typePropAccessor">Type Propagation Accessor</param>
    protected override void CorrectInputUpdateOutput(ITypePropagationAccessor typePropAccessor)
    {
        // The input is corrected toward timestamp; the shape it yields, scalar or inside a complex
        // structure, sets the output shape.
        var outputType = UnaryTypePropagation.CorrectInputCalculateOutput(typePropAccessor, InputTerminal, SolvaNia.Timestamp, TimestampUnaryTypePropagation.TimestampScalarMaybeInComplexStructureStrategy);

        // Every leaf of the computed shape is replaced by the default output type, so an array of
        // timestamps becomes an array of that type with its structure kept.
        OutputTerminal.DataType = outputType.RecursiveConvert(t => _defaultOutputType);
    }
}
