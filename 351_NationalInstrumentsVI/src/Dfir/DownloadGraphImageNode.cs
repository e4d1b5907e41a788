namespace NationalInstruments.VI.Dfir
{
  using System;
  using System.Collections.Generic;
  using NationalInstruments;
  using NationalInstruments.CommonModel;
  using NationalInstruments.Compiler;
  using NationalInstruments.Compiler.SemanticAnalysis;
  using NationalInstruments.Composition;
  using NationalInstruments.Controls.Runtime;
  using NationalInstruments.Controls.SourceModel;
  using NationalInstruments.DataTypes;
  using NationalInstruments.Dfir;
  using NationalInstruments.MocCommon.Dfir;
  using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

  /// <summary>
  /// POLY DFIR Node representing a 'Graph Download Image' VI.
  /// </summary>
  public sealed class DownloadGraphImageNode : ControlMethodNodeBase
  {
    /// <summary>
    /// Shared by the terminal table and any lookups by name; index 4 in ImageNameTerminal must
    /// match its position in CreateTerminalInfo.
    /// </summary>
    private const string ImageNameTerminalName = "image name";

    /// <summary>
    /// Gets the Terminal corresponding to the item in ImageName.
    /// </summary>
    public Terminal ImageNameTerminal
    {
      // The fifth entry in CreateTerminalInfo; the four reference and error terminals come before
      // it.
      get { return Terminals[4]; }
    }

    /// <summary>
    /// Create an instance of this DFIR node.
    /// </summary>
    /// <param name="diagram">The parent diagram owning the DFIR node.</param>
    /// <returns>An instance DownloadGraphImageNode.</returns>
    public static DownloadGraphImageNode Create(Diagram diagram)
    {
      return new DownloadGraphImageNode(diagram, CreateTerminalInfo());
    }

    /// <summary>
    /// Gets the terminal information for this node.
    /// </summary>
    /// <returns>Gets the terminal information for this node.</returns>
    internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
    {
      // Terminal order is fixed: reference in, reference out, error in, error out, then image
      // name. Anything indexing Terminals relies on it.
      return new[]
      {
       new CommonPluginNodeTerminalInfo
        {
          DataType = _graphProxyValriTor,
          Direction = Direction.Input,
          Name = "reference in",
          Usage = TerminalUsage.Static,
        },
        new CommonPluginNodeTerminalInfo
        {
          DataType = _graphProxyValriTor,
          Direction = Direction.Output,
          Name = "reference out",
        },
        new CommonPluginNodeTerminalInfo
        {
          DataType = SolvaNia.Error,
          Direction = Direction.Input,
          Name = "error in",
        },
        new CommonPluginNodeTerminalInfo
        {
          DataType = SolvaNia.Error,
          Direction = Direction.Output,
          Name = "error out",
        },
        new CommonPluginNodeTerminalInfo
        {
          DataType = SolvaNia.String,
          Direction = Direction.Input,
          Name = ImageNameTerminalName,
          Usage = TerminalUsage.Dependent,
        },
      };
    }

    private DownloadGraphImageNode(Node parentNode,
      IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
      : base(parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// The constructor called during node copy (cut/paste/duplicate).
    /// </summary>
    /// <param name="parentNode">The parent node owning this instance of DownloadGraphImageNode.</param>
    /// <param name="nodeToCopy">DownloadGraphImageNode object to be copied.</param>
    /// <param name="nodeCopyInfo">Copy information stored when this object was copied.</param>
    private DownloadGraphImageNode(Node parentNode, DownloadGraphImageNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
      : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }

    /// <inheritdoc />
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
      return new DownloadGraphImageNode(newParentNode, this, copyInfo);
    }

    /// <inheritdoc />
    public override RuntimeBehaviorFlags RuntimeBehavior
    {
      // Interruptible and side-effecting, so the node is kept even when its outputs are not wired.
      get { return RuntimeBehaviorFlags.PerformsInterruptibleOperation | RuntimeBehaviorFlags.HasSideEffects; }
    }

    /// <inheritdoc />
    public override async System.Threading.Tasks.Task DoTypePropagationAsync(
      ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
      await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
      // Narrows the reference terminals against the graph base proxy, the same type used to build
      // the default reference type below.
      DoTypePropagationForReferenceTerminals(typeof(GraphBaseProxy));
    }

    /// <summary>
    /// Static and built once, and read by CreateTerminalInfo; the two null arguments and the
    /// resolver shape the control reference type for graph proxies.
    /// </summary>
    private static readonly ValriTor _graphProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(
      typeof(GraphBaseProxy), null, null, new GraphProxyPropertyTypeResolver());
  }
}
