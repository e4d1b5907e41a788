using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node that represents a combination of a SetMappingMethodNode, SetRangeMethodNode, and SetScalingModeMethodNode.
    /// </summary>
    public sealed class FitScaleOnceNode : ControlMethodNodeBase, IOverloadGroup
    {
        /// <summary>
        /// The identifier for the Fit Option terminal.
        /// </summary>
        internal const string FitOptionTerminalName = "fit option";

        /// <summary>
        /// Default fit type.
        /// </summary>
        public static readonly CondensedFitType DefaultFitType;
        
        /// <summary>
        /// The overload group identifier.
        /// </summary>
        public const string FitScaleOnceNodeOverloadGroup = "NI:FitScaleOnceNode";
            
        
        /// <summary>
        /// Creates an instance with the specified parent and control reference type.
        /// </summary>
        /// <param name="diagram">The diagram that will contain this node.</param>
        /// <param name="controlReferenceType">The type of the control reference terminal.</param>
        public static FitScaleOnceNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            // The control reference type decides the reference terminal type, and the fit option
            // terminal is appended after the core terminals.
            return new FitScaleOnceNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitScaleOnceNode" /> class.
        /// When this constructor is used, the caller must call
        /// <c>ConnectCopyTerminalsToOriginalTerminals(nodeToCopy.Terminals)</c>.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the node being copied.</param>
        private FitScaleOnceNode(Node parentNode, FitScaleOnceNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitScaleOnceNode" /> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="controlReferenceType">The type of the control reference terminal.</param>
        private FitScaleOnceNode(Node parentNode, ValriTor controlReferenceType)
            : base(
                parentNode,
                CreateTerminalInfo(controlReferenceType))
        {
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RemovedAtDeployment;

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation runs first, then the reference terminals are typed against the axis
            // proxy, so the reference must be an axis.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(AxisProxy));
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy keeps the terminal layout of the original, including the fit option
            // terminal in the last slot.
            return new FitScaleOnceNode(newParentNode, this, copyInfo);
        }
        
        /// <summary>
        /// Create a new collection of terminal for this node instance.
        /// </summary>
        /// <param name="controlReferenceType">The type of control reference terminal.</param>
        /// <returns>A new collection of terminal information.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            // The core list is assumed to have four terminals, since the fit option is read back
            // as Terminals[4]; a change in the core count moves it.
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);

            // Adding the fit option last keeps the core terminals at the same indices as in the
            // other control method overloads.
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.FitTypeEnum,
                Direction = Direction.Input,
                Name = FitOptionTerminalName
            });

            return terminalInfo;
        }

        /// <summary>
        /// Gets the fit option terminal. This terminal is placed last since it is not used when creating
        /// ControlMethodNodeOverloads.
        /// The fit type denotes the type of fit this node should apply.
        /// </summary>
        public Terminal FitOptionTerminal => Terminals[4];

        /// <summary>
        /// Gets the overload group identifier.
        /// </summary>
        public string OverloadGroup => FitScaleOnceNodeOverloadGroup;

        /// <summary>
        /// Gets the overload group subId.
        /// </summary>
        public string OverloadGroupSubId => typeof(FitScaleOnceNode).ToString();

        /// <summary>
        /// Gets or sets the original ScaleOnceNode.
        /// </summary>
        public Node OriginalNode { get; set; }

        /// <inheritdoc />
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            // This forwards to the base class implementation so the overload group uses the same
            // side mapping as the node.
            return GetSideIndexFromTerminal(terminal);
        }
    }
}
