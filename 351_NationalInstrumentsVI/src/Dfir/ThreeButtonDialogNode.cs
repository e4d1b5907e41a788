using NationalInstruments.NativeTarget.Runtime;
namespace NationalInstruments.VI.Dfir;

using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// DFIR Node class for the LabVIEW Three Button Dialog.
/// </summary>
public sealed class ThreeButtonDialogNode : PluginNode
{
    #region Constants

    /// <summary>
    /// Output terminal identifier
    /// </summary>
    internal const string OutputTerminalIdentifier = "Which Button?";

    /// <summary>
    /// Allow close terminal identifier
    /// </summary>
    internal const string AllowCloseTerminalIdentifier = "Allow user to close window? (TRUE)";

    /// <summary>
    /// Text justification terminal identifier
    /// </summary>
    internal const string JustificationTerminalIdentifier = "Justify Message (Left)";

    /// <summary>
    /// Keyboard shortcuts array terminal identifier
    /// </summary>
    internal const string KeyboardShortcutsTerminalIdentifier = "Keyboard Shortcuts (Left is <Enter>)";

    /// <summary>
    /// Window title text terminal identifier
    /// </summary>
    internal const string WindowTitleTextTerminalIdentifier = "Window Title (\" \")";

    /// <summary>
    /// Right button text terminal identifier
    /// </summary>
    internal const string RightButtonTextTerminalIdentifier = "Right Button Text (\"Cancel\")";

    /// <summary>
    /// Center button text terminal identifier
    /// </summary>
    internal const string CenterButtonTextTerminalIdentifier = "Center Button Text (\"No\")";

    /// <summary>
    /// Left button text terminal identifier
    /// </summary>
    internal const string LeftButtonTextTerminalIdentifier = "Left Button Text (\"Yes\")";

    /// <summary>
    /// Message terminal identifier
    /// </summary>
    internal const string MessageTerminalIdentifier = "message";

    /// <summary>
    /// The default value for the window close button parameter.
    /// </summary>
    public const bool DefaultAllowCloseValue = true;

    /// <summary>
    /// The default value for the justification option.
    /// </summary>
    public const ushort DefaultJustificationValue = 0;

    /// <summary>
    /// The default value for the Window title text option.
    /// </summary>
    public const string DefaultWindowTitleText = "";

    #endregion Constants

    /// <summary>
    /// Initializes a new instance of the <see cref="ThreeButtonDialogNode"/> class.
    /// </summary>
    /// <param name="parentNode">The parent node which contains this node.</param>
    public ThreeButtonDialogNode(Node parentNode)
        : base(parentNode, FormPluginNodeTerminalInfo())
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ThreeButtonDialogNode" /> class.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    /// <param name="terminalInfo">The terminal info.</param>
    public ThreeButtonDialogNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        : base(parentNode, terminalInfo)
    {
    }

    /// <summary>
    /// Forms the plugin node terminal information
    /// </summary>
    /// <returns>list with of terminal information</returns>
    private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
    {
        // The order of this list fixes the terminal indices: the Terminals[0] to Terminals[8]
        // properties below read by position, so inserting, removing or reordering an entry here
        // shifts every terminal accessor.
        return new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo
            {
                // OutputType is a static readonly field declared later in the class; it is
                // initialized by the static initializer before any constructor runs, so it is
                // already set when this list is built.
                DataType = OutputType,
                Direction = Direction.Output,
                Name = OutputTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Boolean,
                Direction = Direction.Input,
                Name = AllowCloseTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = JustificationType,
                Direction = Direction.Input,
                Name = JustificationTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = KeyboardShortcutsType,
                Direction = Direction.Input,
                Name = KeyboardShortcutsTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = WindowTitleTextTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = RightButtonTextTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = CenterButtonTextTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = LeftButtonTextTerminalIdentifier
            },
            new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = MessageTerminalIdentifier
            }
        };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ThreeButtonDialogNode"/> class.
    /// </summary>
    /// <param name="parentNode">The parent node.</param>
    /// <param name="nodeToCopy">The node to copy.</param>
    /// <param name="nodeCopyInfo">The node copy info.</param>
    private ThreeButtonDialogNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
        : base(parentNode, nodeToCopy, nodeCopyInfo)
    {
    }
    #region Terminals

    /// <summary>
    /// Gets the output terminal.
    /// </summary>
    /// <value>
    /// The output terminal.
    /// </value>
    public Terminal OutputTerminal => Terminals[0];

    /// <summary>
    /// Gets the allow close terminal.
    /// </summary>
    public Terminal AllowCloseTerminal => Terminals[1];

    /// <summary>
    /// Gets the justification terminal.
    /// </summary>
    public Terminal JustificationTerminal => Terminals[2];

    /// <summary>
    /// Gets the keyboard shortcuts terminal.
    /// </summary>
    public Terminal KeyboardShortcutsTerminal => Terminals[3];

    /// <summary>
    /// Gets the window title text terminal.
    /// </summary>
    public Terminal WindowTitleTextTerminal => Terminals[4];

    /// <summary>
    /// Gets the right button text terminal.
    /// </summary>
    public Terminal RightButtonTextTerminal => Terminals[5];

    /// <summary>
    /// Gets the center button text terminal.
    /// </summary>
    public Terminal CenterButtonTextTerminal => Terminals[6];

    /// <summary>
    /// Gets the left button text terminal.
    /// </summary>
    public Terminal LeftButtonTextTerminal => Terminals[7];

    /// <summary>
    /// Gets the message terminal.
    /// </summary>
    public Terminal MessageTerminal => Terminals[8];

    #endregion Terminals

    /// <summary>
    /// Gets the runtime behavior of this node.
    /// </summary>
    public override RuntimeBehaviorFlags RuntimeBehavior => (RuntimeBehaviorFlags)3;

    /// <summary>
    /// The allowable output types.
    /// </summary>
    public static readonly ValriTor OutputType = SolvaNia.UInt16.MakeEnumeration(new string[] { "left button", "center button", "right button", "window close" });

    /// <summary>
    /// The allowable Justification values.
    /// </summary>
    public static readonly ValriTor JustificationType = SolvaNia.UInt16.MakeEnumeration(new string[] { "left", "center", "right" });

    /// <summary>
    /// The keyboard shortcut type.
    /// </summary>
    public static readonly ValriTor KeyboardShortcutsType = new NativeDialogThreeButtonDialogShortcutsCollection().GetValriTor();

    /// <summary>
    /// The default value for the keyboard shortcuts input.
    /// </summary>
    public static readonly NativeDialogThreeButtonDialogShortcutsCollection DefaultKeyboardShortcutsValue = new NativeDialogThreeButtonDialogShortcutsCollection();

    /// <summary>
    /// The default value for the right button text input.
    /// </summary>
    public static readonly string DefaultRightButtonText = PublicResources.DialogCancel;

    /// <summary>
    /// The default value for the center button text input.
    /// </summary>
    public static readonly string DefaultCenterButtonText = PublicResources.DialogNo;

    /// <summary>
    /// The default value for the left button text input.
    /// </summary>
    public static readonly string DefaultLeftButtonText = PublicResources.DialogYes;

    /// <summary>
    /// Creates a copy of this node.
    /// </summary>
    /// <param name="newParentNode">Node under which the Duplicate needs to be added</param>
    /// <param name="copyInfo">Contains information to perform copy between different kind of Diagrams</param>
    /// <returns>Copy implementation resulting node</returns>
    protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
    {
        // The private copy constructor passes the source node to the base class, which carries the
        // terminals over; this class holds no extra state of its own to copy.
        return new ThreeButtonDialogNode(newParentNode, this, copyInfo);
    }

    /// <summary>
    /// Specifies whether the <see cref="ThreeButtonDialogNode"/> should decompose at the specified time.
    /// </summary>
    /// <param name="targetInfo">An object containing global information about the current compilation.</param>
    /// <returns>
    /// Whether or not the <see cref="ThreeButtonDialogNode"/> should decompose at this time.
    /// </returns>
    public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
    {
        // Decomposition is requested during the decomposition phase, yet DecomposeAsync throws;
        // the node relies on being handled before its DecomposeAsync is ever reached.
        return DecomposeStrategy.Never;
    }

    /// <summary>
    /// Calculates the correct data types for every terminal of the <see cref="ThreeButtonDialogNode"/>.
    /// </summary>
    /// <param name="typePropagationAccessor">
    /// The type propagation accessor.
    /// </param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>An awaitable Task</returns>
    public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
    {
        // Every terminal type is reassigned on each propagation pass, so terminal types never
        // depend on what is wired; the values match the ones used to build the terminal list.
        OutputTerminal.DataType = OutputType;
        AllowCloseTerminal.DataType = SolvaNia.Boolean;
        JustificationTerminal.DataType = JustificationType;
        KeyboardShortcutsTerminal.DataType = KeyboardShortcutsType;
        WindowTitleTextTerminal.DataType = SolvaNia.String;
        RightButtonTextTerminal.DataType = SolvaNia.String;
        CenterButtonTextTerminal.DataType = SolvaNia.String;
        LeftButtonTextTerminal.DataType = SolvaNia.String;
        MessageTerminal.DataType = SolvaNia.String;

        // Error if not connected
        SemanticAnalysisTools.TestRequiredTerminalConnected(MessageTerminal);

        // Propagation is synchronous, so an already completed task is returned.
        return AsyncHelpers.CompletedTask;
    }

    #region Decomposition

    /// <summary>
    /// Decomposition is not supported for this node.
    /// </summary>
    /// <param name="diagram">Diagram to contain the output terminal self-tunnel</param>
    /// <param name="terminalAssociator">Contains the terminal associations.
    ///                                  Input side tunnels keys are the terminal or diagram
    ///                                  Output side tunnels keys are terminal or input tunnel
    ///                                  as input tunnel is bound with output tunnel before plugin node.</param>
    /// <param name="targetInfo">Contains global compilation information</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>an awaitable Task</returns>
    /// <exception cref="System.NotSupportedException">Always thrown.</exception>
    public override Task DecomposeAsync(
        Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
        ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
    {
        // Always throws NotSupportedException; any path that calls this method fails the compile.
        throw new NotSupportedException();
    }

    #endregion Decomposition
}
