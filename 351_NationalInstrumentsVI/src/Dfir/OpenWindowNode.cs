using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelCommon.DataTypes;
using NationalInstruments.PanelRuntime;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
  /// <summary>
  /// Dfir node for Open Window VI
  /// </summary>
  public sealed class OpenWindowNode : ControlMethodNodeBase
  {
    /// <summary>
    /// The name under which the modal input is added; it is appended after the core terminals.
    /// </summary>
    internal const string ModalTerminalName = "modal";

    /// <summary>
    /// Boolean value fo default modal terminal. 
    /// </summary>
    public static readonly bool ModalDefaultValue = false;

    /// <summary>
    /// Creates an instance of the OpenWindow DFIR node.
    /// </summary>
    /// <param name="diagram">The diagram to add this DFIR node to.</param>
    /// <param name="controlReferenceType">The type of the control's reference.</param>
    /// <returns>the DFIR node.</returns>
    public static OpenWindowNode Create(Diagram diagram, ValriTor controlReferenceType)
    {
      // The reference type given here is what the core terminals are built from, so callers choose
      // the window type.
      return new OpenWindowNode(diagram, CreateTerminalInfo(controlReferenceType));
    }

    /// <summary>
    /// Creates an instance of the OpenWindow DFIR node.
    /// </summary>
    /// <param name="diagram">The diagram to add this DFIR node to.</param>
    /// <param name="terminalInfo">The terminal info.</param>
    /// <returns>the DFIR node.</returns>
    internal static OpenWindowNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
    {
      // Callers may pass a list they built themselves, but ModalTerminal still assumes index 4 is
      // the modal input.
      return new OpenWindowNode(diagram, terminalInfo);
    }

    OpenWindowNode(Node parentNode, OpenWindowNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <summary>
    /// Both construction paths go through the terminal info list; there is no static shared layout.
    /// </summary>
    OpenWindowNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) 
      : base(parentNode, terminalInfo)
    {
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      // Unlike the primitives, the parent is passed on as a Node with no Diagram cast.
      return new OpenWindowNode(newParentNode, this, copyInfo);
    }

    /// <inheritdoc />
    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.UserInterface; } }

    /// <inheritdoc />
    public override async Task DoTypePropagationAsync(
      ITypePropagationAccessor typePropagationAccessor,
      CompileCancellationToken cancellationToken)
    {
      // The required check on the reference input runs before the base type propagation.
      SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);

      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

      // Reference terminals are narrowed to the panel execution window proxy after the base
      // propagation, not to the windowType given at creation.
      DoTypePropagationForReferenceTerminals(typeof(PanelExecutionWindowProxy));
    }

    /// <summary>
    /// Creates the terminal information for the OpenWindowNode.
    /// </summary>
    /// <param name="windowType">the type of control.</param>
    /// <returns>the terminal information.</returns>
    public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor windowType)
    {
      // The modal input is appended after the core terminals, which places it at index 4 if the
      // core list has four entries.
      var commonPluginNodeTerminalInfos = CreateTerminalInfoCore(windowType);

      commonPluginNodeTerminalInfos.Add(new CommonPluginNodeTerminalInfo()
      {
        DataType = SolvaNia.Boolean,
        Direction = Direction.Input,
        Name = ModalTerminalName,
        Usage = TerminalUsage.Recommended
      });
      // The list is returned through the read-only interface, but the instance can still be
      // changed by anyone who casts it back.
      return commonPluginNodeTerminalInfos;
    }

    /// <summary>
    /// Input terminal for the modality state of the window being shown.
    /// </summary>
    public Terminal ModalTerminal { get { return Terminals[4]; } }
  }
}
