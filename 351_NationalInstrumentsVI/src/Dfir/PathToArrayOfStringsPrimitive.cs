/*
 * Describes a DFIR node with one required path input and two optional outputs: a relative flag and
 * a one-dimensional string array. A static three-entry terminal table is passed to the base class,
 * and the accessors read Terminals by each entry's position in that table. Nodes are made through
 * Create or copied through CopyNodeInto, and they hold no per-instance state of their own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// Dfir node for Path To Array Of Strings VI
   /// </summary>
   public sealed class PathToArrayOfStringsPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The entry order fixes the indices: path is 0, relative is 1 and array of strings is 2.
        /// Changing the order means updating the three accessors to match.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // This is the only Required terminal, and both outputs are Optional.
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "relative",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "array of strings",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.StringArray1D
            }
        };

    /// <summary>
    /// The constructor is private, so Create is the entry point for new nodes.
    /// </summary>
    private PathToArrayOfStringsPrimitive(NationalInstruments.Dfir.Diagram diagram)
    : base(diagram, _terminalData)
    {
    }

    /// <summary>
    /// Only base state is copied, because this class declares no instance fields.
    /// </summary>
    private PathToArrayOfStringsPrimitive(NationalInstruments.Dfir.Diagram newParentDiagram, PathToArrayOfStringsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    /// <summary>
    /// Makes an instance of the DFIR node.
    /// </summary>
    /// <param name="diagram">Diagram to place this node.</param>
    public static PathToArrayOfStringsPrimitive Create(NationalInstruments.Dfir.Diagram diagram)
    {
      // Each call builds a separate node, but it still shares the static terminal table.
      return new PathToArrayOfStringsPrimitive(diagram);
    }

    /// <summary>
    /// Gets the PathIn terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal PathInTerminal { get { return Terminals[0]; } }

    /// <summary>
    /// Gets the IsRelative terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal IsRelativeTerminal { get { return Terminals[1]; } }

    /// <summary>
    /// Gets the ArrayOut terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal ArrayOutTerminal { get { return Terminals[2]; } }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
    {
      // This throws InvalidCastException if the new parent is not a Diagram.
      return new PathToArrayOfStringsPrimitive(
        (Diagram)newParentNode,
        this,
        copyInfo);
    }
  }
}
