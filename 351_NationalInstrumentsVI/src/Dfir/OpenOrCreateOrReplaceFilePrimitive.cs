/*
 * Describes a DFIR diagram node with a fixed set of nine terminals: three outputs for error,
 * cancellation and a byte-stream file refnum, then six inputs for buffering, prompt, error,
 * access, operation and file path. One static terminal table is handed to the base class at
 * construction, and each terminal accessor reads Terminals by the position its entry holds in that
 * table. Instances come only from Create or from copying, and the node reports itself as an API
 * call that can suspend execution.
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
using NationalInstruments.VI.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// Dfir node for Open or Create or Replace File VI
   /// </summary>
   public sealed class OpenOrCreateOrReplaceFilePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Every instance shares this one table, and the order of its entries fixes the Terminals
        /// indices the accessors use: error out is 0 and file path is 8. Inserting, removing or
        /// reordering an entry shifts every later index, so the matching accessors must change with
        /// it.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Outputs come first and take indices 0 to 2; inputs follow at 3 to 8. Among the
                // inputs only disable buffering, access and operation are marked Recommended, and
                // the rest are Optional.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "cancelled",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "refnum out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = VITypes.ByteStreamFileRefnum
            },

            new CommonPluginNodeTerminalInfo()
            {
                Name = "disable buffering (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "prompt",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "access (0:read/write)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = VITypes.FileAccessEnum
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "operation (0:open)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = VITypes.FileOperationEnum
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "file path (use dialog)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Path
            }
        };

    /// <summary>
    /// The constructor is private so that nodes are made through Create. It passes the shared table
    /// to the base class and adds no state of its own.
    /// </summary>
    private OpenOrCreateOrReplaceFilePrimitive(NationalInstruments.Dfir.Diagram diagram)
    : base(diagram, _terminalData)
    {
    }

    /// <summary>
    /// CopyNodeInto uses this constructor. The class declares no instance fields, so whatever the
    /// base copy carries is the whole node.
    /// </summary>
    private OpenOrCreateOrReplaceFilePrimitive(NationalInstruments.Dfir.Diagram newParentDiagram, OpenOrCreateOrReplaceFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

    /// <summary>
    /// Make an instance of the DFIR node.
    /// </summary>
    /// <param name="diagram">Diagram to place this node.</param>
    public static OpenOrCreateOrReplaceFilePrimitive Create(NationalInstruments.Dfir.Diagram diagram)
    {
      // This is the only public way to make a fresh node inside the given diagram.
      return new OpenOrCreateOrReplaceFilePrimitive(diagram);
    }

    /// <summary>
    /// Gets the error out terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal ErrorOutTerminal { get { return Terminals[0]; } }

    /// <summary>
    /// Gets the cancelled terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal CanceledTerminal { get { return Terminals[1]; } }

    /// <summary>
    /// Gets the refnum out terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal ReferenceOutTerminal { get { return Terminals[2]; } }

    /// <summary>
    /// Gets the disable buffering terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal DisableBufferingTerminal { get { return Terminals[3]; } }

    /// <summary>
    /// Gets the prompt terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal PromptTerminal { get { return Terminals[4]; } }

    /// <summary>
    /// Gets the error in terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal ErrorInTerminal { get { return Terminals[5]; } }

    /// <summary>
    /// Gets the access terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal AccessTerminal { get { return Terminals[6]; } }

    /// <summary>
    /// Gets the operation terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal OperationTerminal { get { return Terminals[7]; } }

    /// <summary>
    /// Gets the file path terminal.
    /// </summary>
    public NationalInstruments.Dfir.Terminal PathInTerminal { get { return Terminals[8]; } }

    /// <summary>
    /// Gets the node's runtime behavior.
    /// </summary>
    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.Api | RuntimeBehaviorFlags.SuspendsExecution; } }

    /// <inheritdoc />
    protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
    {
      // The cast assumes the new parent is a Diagram. Any other Node type throws
      // InvalidCastException here instead of producing a copy.
      return new OpenOrCreateOrReplaceFilePrimitive(
        (Diagram)newParentNode,
        this,
        copyInfo);
    }
  }
}
