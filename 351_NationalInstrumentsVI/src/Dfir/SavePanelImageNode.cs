/*
 * Declares a control method node whose reference terminals use a type built from
 * FrontPanelCanvasProxy. Its fixed five-terminal list runs reference in, reference out, error in,
 * error out, then a required path. Type propagation checks terminal usage, then resolves the
 * reference terminals against FrontPanelCanvasProxy. Copies go through CopyNodeInto and the copy
 * constructor, so they keep this concrete type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///  Represents the Save Panel Image node.
    /// </summary>
    public sealed class SavePanelImageNode : ControlMethodNodeBase
    {
        /// <summary>
        /// Path terminal name.
        /// </summary>
        internal const string PathTerminalName = "path";
        /// <summary>
        /// Method to create SavePanelImageNode instance.
        /// </summary>
        /// <param name="diagram">diagram to instantiate the node into.</param>
        /// <returns>SavePanelImageNode.</returns>
        public static SavePanelImageNode Create(Diagram diagram)
        {
            // New instances always take the terminal list from CreateTerminalInfo.
            return new SavePanelImageNode(diagram, CreateTerminalInfo());
        }

        #region Construction & Cloning

        private SavePanelImageNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto.
        /// </summary>
        private SavePanelImageNode(Node parentNode, ControlMethodNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Copy-Paste

        /// <summary>
        /// Copies the node into another parent.
        /// </summary>
        /// <param name="newParentNode">The new parent.</param>
        /// <param name="copyInfo">The copy operation info.</param>
        /// <returns>The new copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SavePanelImageNode(newParentNode, this, copyInfo);
        }

        #endregion
        
        /// <summary>
        /// This node is a runtime method node with side effects.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.MethodCall | RuntimeBehaviorFlags.HasSideEffect;

        #region TypePropagation

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Usage is checked before reference types are resolved.
            this.TestTerminalUsage();
            DoTypePropagationForReferenceTerminals(typeof(FrontPanelCanvasProxy));
            return AsyncHelpers.CompletedTask;
        }

        #endregion
        /// <summary>
        /// Fixed order matters because PathTerminal reads by index. Reference in and path are
        /// Required, error in is RuntimeRequiredIO, and both outputs leave Usage unset.
        /// </summary>
        internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            return new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // Both reference terminals share one static type instance. Although the field
                    // is declared below, C# initializes it before this method can read it.
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Input,
                    Name = "reference in",
                    Usage = TerminalUsage.Required
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Output,
                    Name = "reference out"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in",
                    Usage = TerminalUsage.RuntimeRequiredIO
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Path,
                    Direction = Direction.Input,
                    Name = PathTerminalName,
                    Usage = TerminalUsage.Required
                }
            };
        }

        /// <summary>
        /// Gets the path terminal.
        /// </summary>
        public Terminal PathTerminal
        {
            get
            {
                // Path is the fifth entry: reference in is 0, reference out 1, error in 2, error
                // out 3, path 4.
                return Terminals[4];
            }
        }
        /// <summary>
        /// Built once per type from FrontPanelCanvasProxy, with FrontPanelProxyPropertyTypeResolver
        /// as its property type resolver.
        /// </summary>
        private static readonly ValriTor _panelProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(FrontPanelCanvasProxy), null, null, new FrontPanelProxyPropertyTypeResolver());
    }
}
