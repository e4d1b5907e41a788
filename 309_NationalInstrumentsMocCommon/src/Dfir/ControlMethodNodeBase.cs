using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Dfir
{
    /// <summary>
    /// Base type for all control method and property DFIR nodes.
    /// </summary>
    public abstract class ControlMethodNodeBase : PluginNode
    {
        #region Protected fields

        /// <summary>
        /// The name of the Reference input terminal.
        /// </summary>
        protected internal const string ReferenceInTerminalName = "reference in";

        /// <summary>
        /// The name of the Error input terminal.
        /// </summary>
        protected internal const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the Reference output terminal.
        /// </summary>
        protected internal const string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// The name of the Error output terminal.
        /// </summary>
        protected internal const string ErrorOutTerminalName = "error out";

        #endregion

        #region Internal/Protected constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="nodeToCopy">The <see cref="ControlMethodNodeBase" /> that will be copied to create this instance.</param>
        /// <param name="nodeCopyInfo">Contains the cloning helper to be used when copying the node.</param>
        protected ControlMethodNodeBase(
            Node parentNode,
            ControlMethodNodeBase nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="nodeInfo">The <see cref="ControlMethodNode"/> terminal info record.</param>
        protected ControlMethodNodeBase(
            Node parentNode,
            IReadOnlyList<CommonPluginNodeTerminalInfo> nodeInfo)
            : base(parentNode, nodeInfo)
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The reference input terminal for the node.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            // These index accessors depend on the terminal order built by CreateTerminalInfoCore;
            // reordering that list breaks them.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The reference output terminal for the node.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The error input terminal for the node.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The error output terminal for the node.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[3]; }
        }

        #endregion

        #region DFIR

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // DecomposeWhen returns Never, so decomposition is not expected to be requested; a
            // call here throws.
            throw new NotSupportedException();
        }

        #region Re-optimization

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // These nodes are never decomposed into simpler DFIR; they stay intact through
            // compilation.
            return DecomposeStrategy.Never;
        }
        #endregion

        /// <summary>
        /// Description of DFIR semantics for optimizations
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => (   RuntimeBehaviorFlags.OnlyWhenNeeded
                                                                  | RuntimeBehaviorFlags.AgentSensitive
                                                                  | RuntimeBehaviorFlags.HasDirectHostCall);

        #endregion


        #region Semantic Analysis

        /// <summary>
        /// Returns a list of <see cref="CommonPluginNodeTerminalInfo"/> objects that specify the terminals on a <see cref="PluginNode"/>.
        /// </summary>
        /// <param name="controlReferenceType">The reference type that determines valid control reference types for use with this node.</param>
        /// <returns>A list of <see cref="CommonPluginNodeTerminalInfo"/> objects.</returns>
        protected static List<CommonPluginNodeTerminalInfo> CreateTerminalInfoCore(ValriTor controlReferenceType)
        {
            // Order matters: indexes 0 to 3 are read by the terminal properties above.
            return new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    // The input and output share the reference type, and type propagation later
                    // keeps them identical.
                    DataType = controlReferenceType,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalName,
                    Usage = TerminalUsage.Required
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = controlReferenceType,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName,
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalName,
                    Usage = TerminalUsage.Constant | TerminalUsage.Connectable
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalName,
                }
            };
        }

        /// <summary>
        /// Performs type propagation logic that is common between this node and <see cref="ControlInvokeNode"/>.
        /// </summary>
        /// <param name="proxyType">The <see cref="Type"/> of the proxy for the reference type. Used to resolve the reflected type description
        /// for the reference terminal.</param>
        protected void DoTypePropagationForReferenceTerminals(Type proxyType)
        {
            // setting the data type here cannot invalidate any other updated data, since we have no outputs
            // that are dependent on the reference input. So it is safe to call this in DoTypePropagation.
            SemanticAnalysisTools.PullInputType(ReferenceInTerminal);
            // The wired ValriTor is mapped to its runtime .NET type so it can be compared with the
            // proxy type.
            var inputType = ReferenceInTerminal.DataType.ValriTorToRuntimeType();
            // An unwired input, or a wired type the proxy cannot represent, is replaced by the
            // reference type built from the proxy type, so the terminal always has a type the
            // proxy can serve.
            if (!proxyType.IsAssignableFrom(inputType) || !ReferenceInTerminal.IsConnected)
            {
                ReferenceInTerminal.DataType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(
                    proxyType, DefaultPropertyTypeDescriber.Instance);
            }
            // The output always mirrors the input type, including the replacement made just above.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
        }
        #endregion
    }
}
