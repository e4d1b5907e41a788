using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir.ExternalCodeModel;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using static NationalInstruments.Compiler.Diagnostics.CompileCoreErrors;
using static NationalInstruments.Compiler.Diagnostics.CompileCoreWarnings;
using static NationalInstruments.VI.VIErrors;
using static NationalInstruments.VI.Dfir.VISemanticAnalysisErrors;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// This FitScaleOnceNode fits the plot into the graph once.
    /// It uses the fit options specified by the user to determine how it should fit.
    /// </summary>
    public sealed class FitScaleOnceNode : ControlDotNetInvokeDfirNode, IOverloadGroup
    {
        /// <summary>
        /// Name of the Fit Option Terminal.
        /// </summary>
        internal const string FitOptionTerminalName = "fit option";

        /// <summary>
        /// Default value of Fit Option Terminal.
        /// </summary>
        internal static readonly CondensedFitType DefaultFitType = CondensedFitType.AutoFit;

        /// <summary>
        /// The overload group identifier for the fit scale once node.
        /// </summary>
        public const string FitScaleOnceNodeOverloadGroup = "NI:FitScaleOnceNode";

        /// <summary>
        /// Creates a <see cref="FitScaleOnceNode"/> in the given diagram and sets its data value references and user data.
        /// </summary>
        /// <param name="diagram">Parent diagram for the node.</param>
        /// <param name="controlReferenceType">Data type for the control.</param>
        public static FitScaleOnceNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            return new FitScaleOnceNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        private FitScaleOnceNode(Node parentNode, FitScaleOnceNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        private FitScaleOnceNode(Node parentNode, ValriTor controlReferenceType): base (parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }
                                
        /// <summary>
        /// Perform type propagation.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(NationalInstruments.PanelRuntime.AxisProxy));
        }

        /// <summary>
        /// Called by <see cref="Node.PerformNodeCopyInto(Node,Dictionary{Node,Node})"/> to copy this node into a new one
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FitScaleOnceNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes fit scale once node into a method call.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The method call is typed by the wired reference, so type propagation must have run
            // before decomposition.
            var methodCall = CreateFitScaleOnceMethodCall(ReferenceInTerminal.DataType, diagram);

            // Setting-up Fit Option Input Terminal

            if (FitOptionTerminal.IsConnected)
            {
                // A wired fit option is cast to the method's parameter type rather than wired
                // directly, since the terminal uses the fit type enum.
                CreateTypeCastBetweenTerminals(FitOptionTerminal, methodCall.Terminals[4], diagram, terminalAssociator);
            }
            else
            {
                // Unwired means AutoFit; the runtime call always receives some fit option.
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[4], DefaultFitType);
            }

            // The fit option is excluded because it was already connected above; associating it
            // again would give the method terminal two sources.
            AssociateTerminals(methodCall, terminalAssociator, new HashSet<Terminal> {FitOptionTerminal});

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create the terminal info for the FitScaleOnceNode
        /// </summary>
        /// <param name="controlReferenceType">The type of the control reference that the node will work on</param>
        /// <returns>The terminal info list</returns>
        public static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);

            // Added after the core terminals, which puts it at index 4, the index
            // FitOptionTerminal and DecomposeAsync use.
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = VITypes.FitTypeEnum,
                Direction = Direction.Input,
                Name = FitOptionTerminalName,
            });

            return terminalInfo;
        }

        /// <summary>
        /// Create the Scale Once Method Call along with its error terminals.
        /// </summary>
        /// <param name="controlType">Data type of control that node currently operates on.</param>
        /// <param name="diagram">Parent diagram of the node.</param>
        /// <returns>Scale Once method call.</returns>
        private static MethodCall CreateFitScaleOnceMethodCall(ValriTor controlType, Diagram diagram)
        {
            // Defining methodInfoValriTor from typeof MethodInfo
            ValriTor methodInfoValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(NationalInstruments.PanelRuntime.AxisProxy).GetMethod("FitScaleOnce"), controlType);
            // Marks the call as not implemented by the compiler, so it is invoked on the proxy at
            // runtime.
            methodInfoValriTor = methodInfoValriTor.AddDoesNotImplementMocCompilerAttribute();

            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, controlType, methodInfoValriTor);

            return methodCall;
        }

        /// <summary>
        /// Gets fit input terminal, through which user specifies how to fit the graph into area.
        /// </summary>
        public Terminal FitOptionTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Returns the <see cref="SideIndex"/> for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to get the SideIndex for.</param>
        /// <returns>A <see cref="SideIndex"/> that represents the terminal.</returns>
        public NationalInstruments.CommonModel.SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            return OverloadHelpers.GetSideIndexFromTerminalDefault(this.Terminals, terminal);
        }

        /// <summary>
        /// Gets the overload group specific to this node type
        /// <see cref="NationalInstruments.Dfir.IOverloadGroup"/>
        /// </summary>
        public string OverloadGroup
        {
            get { return FitScaleOnceNodeOverloadGroup; }
        }

        /// <summary>
        /// Gets subId of the overload to allow the user to be able to pick a different node.
        /// <see cref="NationalInstruments.Dfir.IOverloadGroup"/>
        /// </summary>
        public string OverloadGroupSubId
        {
            // The runtime type name tells this node apart from RadiusFitScaleOnceNode, which
            // shares the same overload group.
            get { return this.GetType().ToString(); }
        }

        /// <summary>
        /// Gets the original node for this overload node. Used when save to sl VI or copy and pasiting
        /// into a Mac.
        /// <see cref="NationalInstruments.Dfir.IOverloadGroup"/>
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
