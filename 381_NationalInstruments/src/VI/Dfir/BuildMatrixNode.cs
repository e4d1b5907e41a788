using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

#pragma warning disable 1591
namespace NationalInstruments.VI.Dfir
{
/// <summary>
/// Node with one output matrix at terminal 0 followed by a growable list of array inputs, lowered
/// to the runtime build-array operation.
/// </summary>
public sealed class BuildMatrixNode : PluginNode
{
    private const int FixedOutputTerminalCount = 1;
    private const int MaxAllowedRank = 2;
    /// <summary>
    /// Output comes first and inputs follow, so input k sits at terminal k + 1. For 3 elements that
    /// is 4 terminals.
    /// </summary>
    private static PluginNodeTerminalInfo GetTerminalInfo(int numberOfElements)
    {
        // At least one input is required. Zero or negative counts are rejected before any terminal
        // is built.
        Verifier.Verify(numberOfElements, numberOfElements > 0, ExceptionGenerator.ArgumentOutOfRange, nameof (numberOfElements));
        var terminalInfoList = new List<CommonPluginNodeTerminalInfo>()
        {
            new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.DoubleArray2D,
                Direction = Direction.Output,
                Name = "appended matrix"
            }
        };
        for (int index = 0; index < numberOfElements; index++)
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.DoubleArray1D,
                Direction = Direction.Input,
                Name = "element " + (index + 1)
            });
        return new PluginNodeTerminalInfo(terminalInfoList);
    }
    private BuildMatrixNode(NationalInstruments.Dfir.Diagram parentDiagram, int numberOfInputs) : base(parentDiagram, BuildMatrixNode.GetTerminalInfo(numberOfInputs))
    {
    }
    private BuildMatrixNode(NationalInstruments.Dfir.Diagram newParentDiagram, BuildMatrixNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The mode is set again on the copy so the new node appends in the same direction as this
        // one.
        return new BuildMatrixNode((NationalInstruments.Dfir.Diagram)newParentNode, this, copyInfo)
        {
            AppendMode = AppendMode
        };
    }
    public BuildMatrixMode AppendMode { get; set; }
    public Terminal AppendedMatrixTerminal
    {
        get
        {
            return Terminals[0];
        }
    }
    /// <summary>
    /// The index is zero-based and counts growable inputs only. Index 0 returns Terminals[1],
    /// because the output occupies slot 0.
    /// </summary>
    public Terminal GetGrowableTerminal(int index)
    {
        return Terminals[1 + index];
    }
    public int NumberOfGrowableInputs
    {
        get
        {
            // Every terminal except the single output is a growable input.
            return Terminals.Count - 1;
        }
    }
    protected override string GetTerminalNameByIndex(int index)
    {
        return Terminals[index].Name;
    }
    /// <summary>
    /// Returns 1 or 2. Inputs with rank above MaxAllowedRank are ignored rather than clamped, so a
    /// 3D input alone still yields 1.
    /// </summary>
    private int GetHighestRank()
    {
        int maxRank = 1;
        foreach (Terminal inputTerminal in InputTerminals)
        {
            ValriTor dataType = inputTerminal.DataType;
            // Once rank 2 is found no input can raise it further, so the scan stops.
            if (maxRank == MaxAllowedRank)
            {
                break;
            }
            if (maxRank < MaxAllowedRank && dataType.IsArray())
            {
                int rank = dataType.GetRank();
                if (rank > maxRank && rank <= MaxAllowedRank)
                {
                    maxRank = rank;
                }
            }
        }
        return maxRank;
    }
    private void UpdateNodeTerminalsType(ValriTor widestInputType, int highestRank)
    {
        // Unconnected or invalid inputs take the highest input rank, while the output is always
        // 2D.
        ValriTor newArrayType = widestInputType.MakeArray(highestRank);
        foreach (Terminal inputTerminal in InputTerminals)
        {
            ValriTor terminalType = inputTerminal.DataType;
            if (inputTerminal.IsConnected)
            {
                // If the type of the connected input terminal is numeric, change the data type of terminal
                // of the node to be the widest type.
                if (terminalType.IsNumeric())
                {
                    inputTerminal.DataType = widestInputType;
                }
                // If the type of the connected input terminal is a numeric array of at most MaxAllowedRank, keep
                // its rank and use the widest element type. Otherwise, change the data type of the terminal to be
                // the highest rank array.
                else if (terminalType.IsArray())
                {
                    if ((terminalType.GetRank() > MaxAllowedRank) || !terminalType.GetElementType().IsNumeric())
                    {
                        inputTerminal.DataType = newArrayType;
                    }
                    else
                    {
                        // A valid numeric 1D or 2D input keeps its own rank and only takes the
                        // widest element type.
                        inputTerminal.DataType = widestInputType.MakeArray(inputTerminal.DataType.GetRank());
                    }
                }
                // Otherwise, if the connected input terminal is a cluster or cluster array, it's invalid, set the 
                // input terminal to be the highest rank array of the widest input.
                else
                {
                    inputTerminal.DataType = newArrayType;
                }
            }
            // By default, if a node input terminal is not connected, just set the highest rank array of the widest
            // element type.
            else
            {
                inputTerminal.DataType = newArrayType;
            }
        }
    }

    #region Factory
    /// <summary>
    /// Creates a new instance of BuildMatrixNode.
    /// </summary>
    /// <param name="parentDiagram">The diagram to contain the new node.</param>
    public static BuildMatrixNode Create(NationalInstruments.Dfir.Diagram parentDiagram, int numberOfInputs) 
    {
        return new BuildMatrixNode(parentDiagram, numberOfInputs);
    }
    #endregion

    #region Decomposition
    /// <inheritdoc/>
    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
        return DecomposeStrategy.Execution;
    }

    /// <inheritdoc/>
    public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
        // Terminals are copied one-for-one by index, so the runtime node must keep the same
        // terminal order as this node.
        var lvNode = NationalInstruments.NativeTarget.Compiler.Dfir.LegacyNode.Create(diagram, "BuildArray", "bldAry", RuntimeBehavior.IsFunctional(), false, Terminals.Count);
        for (int i = 0; i < Terminals.Count; i++)
        {
            var newTerminal = lvNode.Terminals[i];
            newTerminal.DataType = Terminals[i].DataType;
            newTerminal.Direction = Terminals[i].Direction;
            terminalAssociator.AssociateTerminalByIndex(i, newTerminal);
        }
        bool appendedByColumns = AppendMode == BuildMatrixMode.AppendByColumns;

        // "col" and "row" are always set as opposites, so exactly one append direction reaches the
        // runtime.
        lvNode.Attributes.Add(new KeyValuePair<string, object>("col", appendedByColumns));
        lvNode.Attributes.Add(new KeyValuePair<string, object>("row", !appendedByColumns));
        lvNode.Attributes.Add(new KeyValuePair<string, object>("c", false));
        
        return AsyncHelpers.CompletedTask;
    }
    #endregion

    #region Type Propagation
    /// <inheritdoc/>
    public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Types are pulled from the wires first so the complex check and rank scan see the
        // connected types.
        SemanticAnalysisTools.PullInputTypes(node);

        bool containsComplex = false;

        foreach (var inputTerminal in InputTerminals)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(inputTerminal);

            // If the terminal is or contains a complex data type, we have found a complex terminal.
            containsComplex |= inputTerminal.DataType.IsOrContains(t => t.IsComplex());
        }

        // The highest rank is computed before UpdateNodeTerminalsType rewrites the input types.
        int highestRank = GetHighestRank();
        
        ValriTor widestInputType = PFTypes.Double;
        if (containsComplex)
        {
            widestInputType = PFTypes.ComplexDouble;
        }
        UpdateNodeTerminalsType(widestInputType, highestRank);
        // The output is 2D whatever the input ranks are. Its element type is complex double if any
        // input holds complex data, otherwise double.
        AppendedMatrixTerminal.DataType = widestInputType.MakeArray(MaxAllowedRank);

        return AsyncHelpers.CompletedTask;
    }

    #endregion
}
}
