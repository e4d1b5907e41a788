using System;

using NationalInstruments.Core;

using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;

using System.Threading.Tasks;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// This is the core base node that is inherited by almost all primitive nodes of DataComms pallet. 
    /// Any customization pertinent to all primitives of DataComms is implemented in this class.
    /// </summary>    
    public abstract class DataCommsCoreBaseNode : Node, ITypePropagationImplementation, IDecomposeImplementation
    {
        #region Terminal Names

        /// <summary>
        /// The reference in terminal name
        /// </summary>
        public const string ReferenceInTerminalName = "Reference In Terminal";

        /// <summary>
        /// The reference out terminal name
        /// </summary>
        public const string ReferenceOutTerminalName = "Reference Out Terminal";

        /// <summary>
        /// The error in terminal name.
        /// </summary>
        public const string ErrorInTerminalName = "Error In Terminal";

        /// <summary>
        /// The error out terminal name.
        /// </summary>
        public const string ErrorOutTerminalName = "Error Out Terminal";

        /// <summary>
        /// The configure in terminal name.
        /// </summary>
        public const string PropertyInTerminalName = "Property In Terminal";
        #endregion

        #region Data Types

        /// <summary>
        /// The DefaultDataType value.
        /// </summary>
        public static readonly ValriTor DefaultDataType = PFTypes.Int32;
        #endregion


        /// <summary>
        /// Decompose a DataCommsCoreBaseNode
        /// </summary>
        /// <param name="diagram">The dfir diagram.</param>
        /// <param name="terminalAssociator">Object to associate terminals between the two nodes being decomposed.</param>
        /// <param name="targetInfo">Provides information about the target for which the node is being decomposed.</param>
        /// <param name="cancellationToken">Cancellation Token to provide the option to abort this operation midway</param>
        public abstract Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Do the type propagation.
        /// </summary>
        /// <param name="node">Node on which type propogation needs to be performed.</param>
        /// <param name="typePropagationAccessor">Accessor to do the type propagation.</param>
        /// <param name="cancellationToken">Cancellation Token to provide the option to abort this operation midway</param>
        /// <returns>Task that is executed when the operation is completed.</returns>
        public abstract Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken);

        /// <summary>
        /// Types this node's terminals: the compiler's call, handed to the node form above.
        /// </summary>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return DoTypePropagationAsync(this, typePropagationAccessor, cancellationToken);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCommsCoreBaseNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        protected DataCommsCoreBaseNode(Node parentNode):base(parentNode)
        {
            // These two must be created first. The ErrorIn and ErrorOut properties read
            // Terminals[0] and Terminals[1], and subclass terminals are added only after this
            // constructor runs.
            CreateTerminal(ErrorInTerminalName, Direction.Input, PFTypes.Error);
            CreateTerminal(ErrorOutTerminalName, Direction.Output, PFTypes.Error);

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCommsCoreBaseNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Copy operation planner.</param>
        protected DataCommsCoreBaseNode(Node parentNode, DataCommsCoreBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #region Predefined terminals

        /// <summary>
        /// Common terminal name for the error in input
        /// </summary>
        public Terminal ErrorIn { get { return Terminals[0]; } }

        /// <summary>
        /// Common terminal name for the error out
        /// </summary>
        public Terminal ErrorOut { get { return Terminals[1]; } }
        #endregion

        /// <summary>
        /// Create a new terminal on the node in a way that terminal management will be respected
        /// in update terminals after this node has been deserialized.
        /// Persisted APIs should always use this method when creating terminals in the constructor
        /// to avoid possible issues with older projects with different terminal layouts.
        /// </summary>
        /// <param name="name">Name of the terminal</param>
        /// <param name="direction">Direction of the terminal</param>
        /// <param name="type">type of the terminal.</param>
        /// <returns>The created terminal</returns>
        protected Terminal CreateTerminal(string name, Direction direction, ValriTor type)
        {
            // This wrapper puts the name first. That name is the key GetTerminalByName uses, so it
            // must stay unique per node.
            return this.CreateTerminal(direction, type, name);
        }

        /// <summary>
        /// Try to get the value on the constant. This method is used to pull the initial state configuration  value on the configure.
        /// </summary>
        /// <typeparam name="T">The type of value.</typeparam>
        /// <param name="term">The terminal used to get the constant.</param>
        /// <param name="value">The value to get it.</param>
        /// <returns>If constant doesnt exist then it returns false.</returns>
        internal static bool TryGetValueOnSourceConstant<T>(Terminal term, out T value)
        {
            // Only a constant reached directly or through one coercion node counts. Any other
            // source returns false.
            Constant constant = GetConstantWiredToSourceTerminal(term);
            if (constant != null)
            {
                // This cast throws if the constant's value is not a T.
                value = (T)constant.Value;
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// Try to get the value on the constant. This method is used to pull the initial state configuration  value on the configure.
        /// </summary>
        /// <param name="term">The terminal used to get the constant.</param>
        /// <param name="value">The value to get it.</param>
        /// <returns>If constant doesnt exist then it returns false.</returns>
        internal static bool TryGetValueOnSourceConstant(Terminal term, out bool value)
        {
            // The value stays false whenever the method returns false.
            value = false;

            Constant constant = GetConstantWiredToSourceTerminal(term);
            if (constant != null)
            {
                ValriTor dataType = constant.DataType;
                // An enumeration is judged by the type GetDataType returns for it, so only
                // boolean-typed values are accepted.
                if (dataType.IsEnumeration())
                    dataType = dataType.GetDataType();

                if (dataType.IsBoolean())
                {
                    // A non-boolean constant also returns false, with value false.
                    value = (bool)constant.Value;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Get the constant wired to source terminal.
        /// </summary>
        /// <param name="term">The source terminal.</param>
        /// <returns>The constant node.</returns>
        /// <remarks>May return null if the term is not sourced from a constant.</remarks>
        internal static Constant GetConstantWiredToSourceTerminal(Terminal term)
        {
            // An unwired terminal has no ultimate source, so the null-conditional yields a null
            // node and the method returns null.
            Node sourceNode = term.GetUltimateSourceTerminal()?.ParentNode;
            CoercionNode coercionSource = sourceNode as CoercionNode;
            // Only one coercion level is skipped. A chain of two coercions returns null.
            if (coercionSource != null)
            {
                sourceNode = coercionSource.InputTerminal.GetUltimateSourceTerminal()?.ParentNode;
            }
            // Any source that is not a Constant returns null.
            return sourceNode as Constant;
        }

        /// <summary>
        /// When to decompose this node.
        /// </summary>
        public virtual DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Desktop, real-time and the exact FPGA simulation target kind get DontFlatten. Every
            // other target gets Preserve.
            return DataCommsCompilerUtilities.IsDesktopOrRealtimeCompiler(targetInfo) || targetInfo.TargetKind == "NationalInstruments.Target.FPGASimulation"
                ? DecomposeStrategy.DontFlatten : DecomposeStrategy.Preserve;
        }

        /// <summary>
        /// Whether you need to synchronize the producers of the data types correctly for this node.
        /// </summary>
        public bool SynchronizeAtNodeBoundaries
        {
            get
            {
                // Always true for all DataComms nodes. Overridden nowhere here.
                return true;
            }
        }

        /// <summary>
        /// Whether this instance of the node causes side effects that should run whenever executed.
        /// </summary>
        /// <remarks>Causing side effects prevents the DFIR scheduling optimizer from removing the node
        ///  from execution systems whose outputs do not directly (transitively) affect external software.</remarks>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                // Always true, so the optimizer keeps these nodes even when their outputs feed
                // nothing.
                return true;
            }
        }

        /// <summary>
        /// Causing side effects prevents the DFIR scheduling optimizer from executing the node as part of either and
        /// inlining optimizations along the lines of constant folding, unrolling, etc.
        /// </summary>
        public override bool CausesDfirRootInvariantSideEffects
        {
            get
            {
                // False, so these nodes do not block root-invariant optimizations on that account.
                return false;
            }
        }

        /// <summary>
        /// Whether this particular node instance is trying to achieve some yielding aspect which should guarantee not deleting it
        /// or moving it out of loop scope.
        /// </summary>
        public override bool IsYielding
        {
            get
            {
                // Never yielding, so this property alone gives no protection from deletion or
                // hoisting out of a loop.
                return false;
            }
        }

        /// <summary>
        /// Whether this instance of the node needs to be kept alive solely by the compiler or runtime.
        /// </summary>
        /// <remarks>
        /// This influences the scheduling process in a way that prevents it from removing the node as detached from the data flow segments.
        /// </remarks>
        public override bool ReliesOnRuntimeState
        {
            get
            {
                // Kept alive through CausesRuntimeSideEffects instead of runtime state.
                return false;
            }
        }

        /// <summary>
        /// Whether this instance of the node needs to be kept alive solely by the diagram.
        /// </summary>
        /// <remarks>
        /// This influences the DFIR preparation process in a way that prevents it from removing the node as detached from the data flow segments.
        /// </remarks>
        public override bool ReliesOnDfirRootInvariantState
        {
            get
            {
                return false;
            }
        }
    }
}
