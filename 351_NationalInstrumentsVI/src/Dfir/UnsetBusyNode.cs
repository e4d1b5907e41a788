using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelRuntime;
using Direction = NationalInstruments.Dfir.Direction;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Unset the InvalidOperation for a UI thread busy type method.
    /// </summary>
    public sealed class UnsetBusyNode : ControlMethodNodeBase
    {
        /// <summary>
        /// Creates a new instance of the 'Unset Busy' node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <returns>Node that was created.</returns>
        static public UnsetBusyNode Create(NationalInstruments.Dfir.Diagram diagram)
        {
            // Every new node receives a newly built terminal array, but all nodes share the same
            // static panel proxy type.
            return new UnsetBusyNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// The order of this array fixes each terminal's index: reference in 0, reference out 1,
        /// error in 2, error out 3. The base class's reference-terminal propagation presumably
        /// relies on these names and this layout.
        /// </summary>
        internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            return new[]
            {
                new CommonPluginNodeTerminalInfo()
                {
                    // Both reference terminals carry the control reference type for
                    // FrontPanelCanvasProxy. The field is declared at the end of the class, but it
                    // is initialized before any call to CreateTerminalInfo because static field
                    // initializers run before the first static member is used.
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Input,
                    Name = "reference in",
                    Usage = TerminalUsage.Required,
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Output,
                    Name = "reference out"
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in",
                    Usage = TerminalUsage.Required
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                }
            };
        }

        /// <summary>
        /// The constructors are private, so nodes are only made through Create or by copying.
        /// </summary>
        private UnsetBusyNode(NationalInstruments.Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// The copy constructor accepts any ControlMethodNodeBase. CopyNodeInto only ever passes
        /// this node.
        /// </summary>
        private UnsetBusyNode(NationalInstruments.Dfir.Node parentNode, ControlMethodNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node and inserts it into the given parent.
        /// </summary>
        /// <param name="newParentNode">The node (Diagram, VIBlockDiagram, etc.) into which to insert the new node.</param>
        /// <param name="copyInfo">Information about the purpose of the node copy, including indicators of what to copy, and
        /// a map of the old elements to the new ones.</param>
        /// <returns>The newly created node.</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            // A copy keeps the type of the source node. It goes through the base copy logic, not
            // through CreateTerminalInfo.
            return new UnsetBusyNode(newParentNode, this, copyInfo);
        }

        /// <summary>Gets an object indicating whether this node has any side effects.</summary>
        /// <remarks>Each node provides an integer value in which all flags are clear when the node is
        /// useful in the normal operation of LabVIEW NXG (such as compiling, running, or deploying applications),
        /// or in which the flags are set when the node is useful only for debugging.</remarks>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasPotentialSideEffects;

        /// <summary>
        /// Type Propagation for UnsetBusyNode
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor</param>
        /// <param name="cancellationToken">The CompileCancellationToken</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first. The reference terminals are then typed for
            // FrontPanelCanvasProxy, which would overwrite anything the base set on them.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            DoTypePropagationForReferenceTerminals(typeof(FrontPanelCanvasProxy));
        }

        /// <summary>
        /// The proxy type is built once per process and shared by every UnsetBusyNode. It is
        /// created with a front-panel property resolver so that panel properties can be resolved on
        /// references of this type.
        /// </summary>
        private static readonly ValriTor _panelProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(FrontPanelCanvasProxy), null, null, new FrontPanelProxyPropertyTypeResolver());
    }
}
