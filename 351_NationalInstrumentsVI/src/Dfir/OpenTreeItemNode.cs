using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelCommon.DataTypes;

namespace NationalInstruments.VI.Dfir
{
  /// <summary>
  /// Dfir node for Open TreeItem VI
  /// </summary>
  public sealed class OpenTreeItemNode : ControlMethodNodeBase
  {
    /// <summary>
    /// The name under which the extra input is added; it becomes the terminal after the ones from
    /// CreateTerminalInfoCore.
    /// </summary>
    const string LocationInTerminalName = "location";

    /// <summary>
    /// The type is resolved once, when the class is first used, and is shared by every node as the
    /// base reference type for the terminal layout.
    /// </summary>
    static readonly ValriTor _baseTreeControlReferenceType = DotNetTypeParseHelperDeprecated.ConvertDotNetTypeToValriTorDeprecated(typeof(TreeControlBaseProxy), null, new ControlProxyPropertyTypeResolver());

    /// <summary>
    /// Creates an instance of the openTreeItemVI DFIR node.
    /// </summary>
    /// <param name="diagram">The diagram to add this DFIR node to.</param>
    /// <returns>the DFIR node.</returns>
    public static OpenTreeItemNode Create(Diagram diagram)
    {
      // A fresh terminal list is built for each node, unlike primitives that share one static
      // array.
      return new OpenTreeItemNode(diagram, CreateTerminalInfo());
    }
    /// <summary>
    /// Creates the terminal information for the OpenTreeItemNode.
    /// </summary>
    public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
    {
      // The common control method terminals come first, so the location input appended below lands
      // at index 4. This only holds while the core list has exactly four entries.
      var terminalData = CreateTerminalInfoCore(_baseTreeControlReferenceType);

      // No Usage is set here, so this terminal gets whatever the default of
      // CommonPluginNodeTerminalInfo is.
      terminalData.Add(new CommonPluginNodeTerminalInfo()
      {
        DataType = SolvaNia.String,
        Direction = Direction.Input,
        Name = LocationInTerminalName
      });

      return terminalData;
    }

    /// <summary>
    /// Terminal that will be used to specify the tree parent path or class name.
    /// </summary>
    public Terminal LocationInTerminal { get { return Terminals[4]; } }

    /// <inheritdoc />
    public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.UserInterface; } }

    /// <inheritdoc />
    public override async Task DoTypePropagationAsync(
    ITypePropagationAccessor typePropagationAccessor,
    CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

      // Runs after the base propagation, so the reference terminals are narrowed to the tree
      // control proxy type only after the base types are in place.
      DoTypePropagationForReferenceTerminals(typeof(TreeControlBaseProxy));
    }

    OpenTreeItemNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) :
      base(parentNode, terminalInfo)
    {
    }

    OpenTreeItemNode(Node parentNode, ControlMethodNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new OpenTreeItemNode(newParentNode, this, copyInfo);
    }
  }
}
