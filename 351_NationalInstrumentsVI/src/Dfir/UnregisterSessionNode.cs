using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR representation of an Unregister Session node.
    /// </summary>
    public sealed class UnregisterSessionNode : PluginNode
    {
        /// <summary>
        /// These four identifiers are the names of the terminals built in CreateTerminalInfo.
        /// DecomposeAsync uses the same strings to associate this node's terminals with the
        /// decomposed nodes, so renaming one here renames both sides together.
        /// </summary>
        private const string ErrorInTerminalIdentifier = "error in (no error)";
        private const string ErrorOutTerminalIdentifier = "error out";
        private const string ReferenceInTerminalIdentifier = "refnum";
        private const string SessionOutTerminalIdentifier = "session";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode">the parent node this node belongs to</param>
        /// <param name="terminalInfo">infomation about the represantive plugin's terminals</param>
        public UnregisterSessionNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
            // Index 3 relies on the order in CreateTerminalInfo, where the fourth entry is the
            // "refnum" input. Reordering that list would mark a different terminal optional. The
            // change is made on the caller's list object before it reaches the base class.
            terminalInfo[3].Usage = TerminalUsage.Optional;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">the parent node the copy belongs to</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="nodeCopyInfo">information about the copy</param>
        public UnregisterSessionNode(Node parentNode, UnregisterSessionNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        /// <summary>
        /// Generates the terminal information for this node
        /// </summary>
        /// <returns>the terminal infomation for this node</returns>
        static private IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // The order of this array fixes each terminal's index: error out 0, session 1, error
            // in 2, refnum 3. The constructor depends on index 3.
            return new[]
            {
                new CommonPluginNodeTerminalInfo()
                {
                    // Outputs are listed before inputs. Nothing here looks terminals up by index
                    // except the constructor, so only the constructor's index 3 needs to track
                    // this order.
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = ErrorOutTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.UInt64,
                    Direction = Direction.Output,
                    Name = SessionOutTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = ErrorInTerminalIdentifier
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Void,
                    Direction = Direction.Input,
                    Name = ReferenceInTerminalIdentifier
                }
            };
        }

        /// <summary>
        /// Creates a new instance of the 'UnregisterSessionNode' node.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the new node.</param>
        /// <returns>Node that was created.</returns>
        static public UnregisterSessionNode Create(Diagram diagram)
        {
            // New nodes always get a fresh terminal list, so the constructor's change to the
            // refnum usage never touches a shared static array.
            return new UnregisterSessionNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Creates a copy of this node and inserts it into the given parent.
        /// </summary>
        /// <param name="newParentNode">The node (Diagram, VIBlockDiagram, etc.) into which to insert the new node.</param>
        /// <param name="copyInfo">Information about the purpose of the node copy, including indicators of what to copy, and
        /// a map of the old elements to the new ones.</param>
        /// <returns>The newly created node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor takes terminals from nodeToCopy and does not repeat the
            // optional marking, so it is carried only by whatever the copy preserves.
            return new UnregisterSessionNode(newParentNode, this, copyInfo);
        }

        /// <summary>Gets an object indicating whether this node has any side effects.</summary>
        /// <remarks>Each node provides an integer value in which all flags are clear when the node is
        /// useful in the normal operation of LabVIEW NXG (such as compiling, running, or deploying applications),
        /// or in which the flags are set when the node is useful only for debugging.</remarks>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasPotentialSideEffects | RuntimeBehaviorFlags.UsefulForDebugging;

        /// <summary>
        /// Returns the DecomposeStrategy needed for this Primitive Method.  Note:
        /// the Primitive Method's decompose method is called only when the strategy
        /// returns DecomposeIntraTarget or DecomposeIntraTargetAndRetainOriginalNode.
        /// </summary>
        /// <param name="targetInfo">The <see cref="ISemanticAnalysisTargetInfo"/>.</param>
        /// <returns>Always returns DecomposeInPlace</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // DecomposeInPlace is returned for every target, so this node is always replaced by
            // the native call built in DecomposeAsync and never reaches code generation itself.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Type Propagation for UnregisterSessionNode
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor</param>
        /// <param name="cancellationToken">The CompileCancellationToken</param>
        /// <returns>The asynchronous task</returns>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Type propagation only checks the wiring. The refnum is verified, and missing error
            // wires are reported as recommendations, not errors. No terminal types are changed
            // here because they are fixed in CreateTerminalInfo.
            this.VerifyReferenceInTerminal(ReferenceInTerminal);

            // Both error terminals are only recommended. An unwired error in is handled in
            // DecomposeAsync by wiring a default error constant.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorInTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Decomposes this node into a native library call and an error merge inside the Diagram passed to this method.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the nodes that this node decomposes into.</param>
        /// <param name="terminalAssociator">Data structure used to come up with an intermediate terminal function (such as FPGA Read IO from
        /// FPGA Read IO Factory) and associating terminals of this node with them via this call.</param>
        /// <param name="targetInfo">The <see cref="ISemanticAnalysisTargetInfo"/>.</param>
        /// <param name="cancellationToken">The cancellation token for decomposing the node.</param>
        /// <returns>The asynchronous task</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The native call has two parameters. The first is the refnum passed by value, with
            // its type adapted to whatever is wired. The second is a pointer to a UInt64 that
            // becomes the session output. The parameter names match the terminal identifiers so
            // that the terminals can be looked up later by parameter.
            NativeMethodTypeBuilder builder = new NativeMethodTypeBuilder("GMDisposeSession", "LabVIEW");
            // No threading restriction is set, so the call is not pinned to a particular execution
            // thread.
            builder.ThreadingRestriction = NativeMethodThreadingRestriction.None;
            builder.ReturnType = SolvaNia.Int32;
            builder.AddParameter(NativeMethodParameterType.AdaptToTypeHandleByValue, ReferenceInTerminalIdentifier);
            builder.AddParameter(SolvaNia.UInt64.MakePointer(), SessionOutTerminalIdentifier);
            ValriTor funcType = builder.CreateType();
            // CreateNativeCallWithErrorTerminals adds the error terminals whose output is merged
            // below. UpdateTerminals must run before any terminal lookup so that the parameter
            // terminals exist.
            MethodCall funcNode = MethodCall.CreateNativeCallWithErrorTerminals(diagram, funcType);

            funcNode.UpdateTerminals();
            funcNode.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);

            // Parameters are taken by position: 0 is the refnum and 1 is the session pointer. This
            // must match the AddParameter order above.
            NationalInstruments.Dfir.TerminalInfo funcNodeTerminalInfo0 = funcNode.GetTerminalInfo(funcType.GetParameters().ElementAt(0));
            NationalInstruments.Dfir.TerminalInfo funcNodeTerminalInfo1 = funcNode.GetTerminalInfo(funcType.GetParameters().ElementAt(1));
            // The refnum feeds the call's input side. The session output is taken from the output
            // side of the pointer parameter, which is the value written back through it.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalIdentifier, funcNodeTerminalInfo0.Input);
            terminalAssociator.AssociateTerminalByIdentifier(SessionOutTerminalIdentifier, funcNodeTerminalInfo1.Output);

            // The pointer parameter also has an input side, "session in". A constant 0 is wired
            // there so that the pointer always starts from a defined value. If that input were
            // left unwired, the in/out parameter would have no source.
            Constant invalidRefNode = Constant.Create(diagram, 0UL, SolvaNia.UInt64);
            invalidRefNode.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);
            // The "session in" name is assumed to be the input terminal the native call derives
            // from the SessionOutTerminalIdentifier parameter. A change to that parameter's name
            // must be reflected here.
            WiringHelpers.WireTogether(invalidRefNode.OutputTerminal, funcNode.GetTerminal("session in"), SourceModelIdSource.NoSourceModelId, true);

            // There are two merge inputs: input 0 carries the caller's error in and input 1
            // carries the native call's error. Their order decides which error wins when both are
            // set.
            MergeErrorsNode mergeErrorsNode = MergeErrorsNode.Create(diagram, 2);
            mergeErrorsNode.SetSourceModelIdsForNodeAndTerminals(SourceModelIds);
            // All merge terminals are given the plain error type explicitly, so the merge does not
            // wait on type propagation of its inputs.
            mergeErrorsNode.SetAllDataTypes(SolvaNia.Error);
            Terminal errorInTerminal = mergeErrorsNode.FirstErrorInTerminal;
            // The caller's error is only associated when it is actually wired. Otherwise the first
            // merge input would be left unconnected.
            if (ErrorInTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalIdentifier, errorInTerminal);
            }
            else
            {
                // A default error value stands in for an unwired error in, so the merge still
                // receives two inputs.
                Constant defaultErrorConstant = Constant.Create(diagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error);
                WiringHelpers.WireTogether(defaultErrorConstant.OutputTerminal, errorInTerminal, SourceModelIdSource.NoSourceModelId, true);
            }

            // The native call's error goes to merge input 1, behind the caller's error on input 0.
            WiringHelpers.WireTogether(funcNode.ErrorOutTerminal, mergeErrorsNode.ErrorInTerminals.ElementAt(1), SourceModelIds); //error wire to error out from call library node
            // The node's error out comes from the merge, never directly from the native call, so
            // an incoming error is kept.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalIdentifier, mergeErrorsNode.ErrorOutTerminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Accesses the terminal representing input named 'error in (no error)'.
        /// </summary>
        /// <returns>The terminal on this node named 'error in (no error)'.</returns>
        public Terminal ErrorInTerminal
        {
            get
            {
                return GetTerminal(ErrorInTerminalIdentifier);
            }
        }

        /// <summary>
        /// Accesses the terminal representing output named 'error out'.
        /// </summary>
        /// <returns>The terminal on this node named 'error out'.</returns>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return GetTerminal(ErrorOutTerminalIdentifier);
            }
        }

        /// <summary>
        /// Accesses the terminal representing input named 'refnum'.
        /// </summary>
        /// <returns>The terminal on this node named 'refnum'.</returns>
        public Terminal ReferenceInTerminal
        {
            get
            {
                return GetTerminal(ReferenceInTerminalIdentifier);
            }
        }

        /// <summary>
        /// Accesses the terminal representing output named 'session'.
        /// </summary>
        /// <returns>The terminal on this node named 'session'.</returns>
        public Terminal SessionOutTerminal
        {
            get
            {
                return GetTerminal(SessionOutTerminalIdentifier);
            }
        }
    }
}
