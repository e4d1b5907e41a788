/*
 * Declares the terminals and type propagation for a control method node. It adds a required path
 * input and an optional color input after the terminals from CreateTerminalInfoCore. Type
 * propagation first checks terminal usage, then resolves the reference terminals against
 * ControlProxy. The terminal properties read by index, so they rely on CreateTerminalInfoCore
 * yielding exactly four entries ahead of path.
 */
using System;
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
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///  Represents the Save Control Image node.
    /// </summary>
    public sealed class SaveControlImageNode : ControlMethodNodeBase
    {
        /// <summary>
        /// Name of the color input, appended last in CreateTerminalInfo.
        /// </summary>
        internal const string BackgroundColorTerminalName = "background color";
        
        internal const string PathTerminalName = "path";
        /// <summary>
        /// Default background color terminal value.
        /// </summary>
        public static readonly uint DefaultBackgroundColor = 0xFFFFFFFF;
        /// <summary>
        /// Method to create a SaveControlImageNode instance.
        /// </summary>
        /// <param name="diagram">diagram to create instance into.</param>
        /// <param name="terminalInfo">terminal info.</param>
        /// <param name="controlReferenceType">ControlReference Type.</param>
        /// <returns>SaveControlImageNode.</returns>
        public static SaveControlImageNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, ValriTor controlReferenceType)
        {
            return new SaveControlImageNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto.
        /// </summary>
        private SaveControlImageNode(Node parentNode, SaveControlImageNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private SaveControlImageNode(Node parentNode, ValriTor controlReferenceType)
            : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }
        
        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminal usage is checked before the reference terminal types are resolved.
            this.TestTerminalUsage();
            // Reference terminals are typed against ControlProxy.
            DoTypePropagationForReferenceTerminals(typeof(ControlProxy));
            return AsyncHelpers.CompletedTask;
        }
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SaveControlImageNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Method call node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior { get { return RuntimeBehaviorFlags.MethodCall | RuntimeBehaviorFlags.HasSideEffect; } }
        /// <summary>
        /// Order matters here: path is appended before background color, which puts them at indices
        /// 4 and 5 as read by the properties below.
        /// </summary>
        internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);

            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Path,
                Direction = Direction.Input,
                Name = PathTerminalName,
                Usage = TerminalUsage.Required
            });
            // Unlike path, this terminal leaves Usage unset and keeps whatever default
            // CommonPluginNodeTerminalInfo has.
            terminalInfo.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.Color,
                Direction = Direction.Input,
                Name = BackgroundColorTerminalName
            });

            return terminalInfo;
        }
        /// <summary>
        /// Gets the background color terminal.
        /// </summary>
        public Terminal BackgroundColorTerminal
        {
            get
            {
                // Index 5 is the second terminal appended after the core list.
                return Terminals[5];
            }
        }

        /// <summary>
        /// Gets the path terminal.
        /// </summary>
        public Terminal PathTerminal
        {
            get
            {
                // Index 4 is the first terminal appended after the core list.
                return Terminals[4];
            }
        }
    }
}
