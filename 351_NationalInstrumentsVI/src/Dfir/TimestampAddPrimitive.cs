namespace NationalInstruments.VI.Dfir;

using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

/// <summary>
/// Represents an Timestamp add node.
/// </summary>
public sealed class TimestampAddPrimitive : PluginPrimitiveNode, IOverloadGroup
{
    /// <summary>
    /// Construction goes through Create so that every node shares the static terminal list.
    /// </summary>
    private TimestampAddPrimitive(Diagram diagram)
        : base(diagram, _terminalData)
    {
    }

    /// <summary>
    /// Copy constructor used by CopyNodeInto; the node has no fields beyond what the base class
    /// copies.
    /// </summary>
    private TimestampAddPrimitive(Diagram newParentDiagram, TimestampAddPrimitive nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    /// <summary>
    /// Factory method for creating a Timestamp add node.
    /// </summary>
    /// <param name="diagram">Diagram to create the node on</param>
    /// <returns>A new Timestamp add node</returns>
    public static TimestampAddPrimitive Create(Diagram diagram)
    {
        // _terminalData is a static field declared below this method but is initialized before any
        // instance is created.
        return new TimestampAddPrimitive(diagram);
    }

    #region overloads of Node

    /// <summary>
    /// Specifies semantics for the plugin Timestamp add node
    /// </summary>
    private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
    {
        new CommonPluginNodeTerminalInfo
        {
            // The output comes first because OutputTerminal reads Terminals[0]; x and y follow at
            // indices 1 and 2.
            Name = "x+y",
            Direction = Direction.Output,
            Usage = TerminalUsage.DfirUsage,
            DataType = SolvaNia.Timestamp,
            SideIndex = new SideIndex(TerminalSide.Right, 0)
        },
        new CommonPluginNodeTerminalInfo
        {
            Name = "x",
            Direction = Direction.Input,
            Usage = TerminalUsage.RequiredDataUsage,
            DataType = SolvaNia.Timestamp,
            SideIndex = new SideIndex(TerminalSide.Left, 0)
        },
        new CommonPluginNodeTerminalInfo
        {
            Name = "y",
            Direction = Direction.Input,
            Usage = TerminalUsage.RequiredDataUsage,
            DataType = SolvaNia.Timestamp,
            SideIndex = new SideIndex(TerminalSide.Left, 1)
        }
    };

    /// <summary>
    /// Gets the Output Terminal of this node.
    /// </summary>
    public Terminal OutputTerminal => Terminals[0];

    /// <summary>
    /// Gets the X Input Terminal of this node.
    /// </summary>
    public Terminal XTerminal => Terminals[1];

    /// <summary>
    /// Gets the Y Input Terminal of the node.
    /// </summary>
    public Terminal YTerminal => Terminals[2];

    /// <summary>
    /// This method creates a copy of the implementing node.
    /// </summary>
    /// <param name="newParentNode">Node under which the Duplicate needs to be added</param>
    /// <param name="copyInfo">Contains information to perform copy between different kind of Diagrams</param>
    /// <returns>Copy implementation resulting node</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The parent is cast to Diagram; a parent node that is not a Diagram throws
        // InvalidCastException here.
        return new TimestampAddPrimitive((Diagram)newParentNode, this, copyInfo);
    }
    #endregion

    /// <summary>
    /// This method performs type propagation for an Timestamp add node.
    /// </summary>
    /// <param name="typePropagationAccessor">Type propagation accessor</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>An awaitable Task</returns>
    public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Both inputs are required, but propagation still continues when one is unwired so the
        // other terminals get a type.
        SemanticAnalysisTools.TestRequiredTerminalConnected(YTerminal);
        SemanticAnalysisTools.TestRequiredTerminalConnected(XTerminal);

        // Wired types are pulled in first so the branches below can inspect what is actually
        // connected.
        SemanticAnalysisTools.PullInputTypes(this);

        // When x is a scalar timestamp, y becomes the numeric offset. If y is an array, the offset
        // and the result become arrays of the same rank, e.g. x timestamp with y a 2D array gives
        // y double[,] and the output timestamp[,].
        if (XTerminal.IsConnected && XTerminal.DataType.IsTimestamp())
        {
            if (YTerminal.IsConnected && YTerminal.DataType.IsArray())
            {
                // GetRank is read from y before and after this assignment; the rank is kept, so
                // both calls return the same value.
                YTerminal.DataType = SolvaNia.Double.MakeArray(YTerminal.DataType.GetRank());
                OutputTerminal.DataType = SolvaNia.Timestamp.MakeArray(YTerminal.DataType.GetRank());
            }
            else
            {
                YTerminal.DataType = SolvaNia.Double;
                OutputTerminal.DataType = SolvaNia.Timestamp;
            }
        }
        else if (YTerminal.IsConnected && YTerminal.DataType.IsTimestamp())
        {
            if (XTerminal.IsConnected && XTerminal.DataType.IsArray())
            {
                XTerminal.DataType = SolvaNia.Double.MakeArray(XTerminal.DataType.GetRank());
                OutputTerminal.DataType = SolvaNia.Timestamp.MakeArray(XTerminal.DataType.GetRank());
            }
            else
            {
                XTerminal.DataType = SolvaNia.Double;
                OutputTerminal.DataType = SolvaNia.Timestamp;
            }
        }
        else if (XTerminal.IsConnected && XTerminal.DataType.IsArray() && XTerminal.DataType.GetElementType().IsTimestamp())
        {
            YTerminal.DataType = SolvaNia.Double;
            OutputTerminal.DataType = SolvaNia.Timestamp.MakeArray(XTerminal.DataType.GetRank());
        }
        else if (YTerminal.IsConnected && YTerminal.DataType.IsArray() && YTerminal.DataType.GetElementType().IsTimestamp())
        {
            XTerminal.DataType = SolvaNia.Double;
            OutputTerminal.DataType = SolvaNia.Timestamp.MakeArray(YTerminal.DataType.GetRank());
        }
        else
        {
            // Nothing usable is wired, so the defaults are x timestamp and y double, and the
            // output is a timestamp.
            YTerminal.DataType = SolvaNia.Double;
            XTerminal.DataType = SolvaNia.Timestamp;
            OutputTerminal.DataType = SolvaNia.Timestamp;
        }

        return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// The overload group ties this node to the generic Add so it can be chosen as that operation's
    /// timestamp overload.
    /// </summary>
    public string OverloadGroup => "NI:Add";

    /// <summary>
    /// The full type name serves as the sub-id, so renaming or moving the class changes it.
    /// </summary>
    public string OverloadGroupSubId => typeof(TimestampAddPrimitive).ToString();

    public Node OriginalNode { get; set; }

    /// <summary>
    /// Explicit interface implementation that forwards to the protected base method.
    /// </summary>
    SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
    {
        return base.GetSideIndexFromTerminal(terminal);
    }
}
