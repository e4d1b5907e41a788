using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Base class for unary timestamp primitives
    /// </summary>
    public abstract class TimestampUnaryPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Gets the Output terminal.
        /// </summary>
        public Terminal OutputTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Gets the Input terminal.
        /// </summary>
        public Terminal InputTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Constructor (note: this constructor is used when a new instance of the node is created).
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="terminalInfo">Terminal information of the type passed in to GetTerminalInfo up in the derived primitive.</param>
        protected TimestampUnaryPrimitive(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
            // This constructor is called when a new instance of the node is created.
            VerifyTerminalInfo(terminalInfo);
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode">Parent node of this PluginPrimitiveNode.</param>
        /// <param name="nodeToCopy">PluginPrimitiveNode to be used in copy constructor. Typically this is 'this'.</param>
        /// <param name="nodeCopyInfo">Passed in parameter that must be used in the base class node's copy construction.</param>
        /// See: <see cref="NationalInstruments.Dfir.PluginPrimitiveNode" />
        /// <example>protected new DerivedClassName CopyNodeInto(Node parentNode, NodeCopyInfo nodeCopyInfo)
        /// {
        ///     return new DerivedClassName(parentNode, this, nodeCopyInfo);
        /// }
        /// 
        /// private DerivedClassName(Node parentNode,
        ///                          DerivedClassName nodeToCopy,
        ///                          NodeCopyInfo nodeCopyInfo)
        ///     : base(parentNode, nodeToCopy, nodeCopyInfo)
        /// {
        ///     // ...
        /// }
        /// </example>
        protected TimestampUnaryPrimitive(Node parentNode, TimestampUnaryPrimitive nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Enforces the layout that OutputTerminal and InputTerminal rely on: index 0 is the output
        /// and index 1 is the input. It runs only for new nodes, not for copies, which inherit an
        /// already checked layout.
        /// </summary>
        private void VerifyTerminalInfo(PluginNodeTerminalInfo terminalInfo)
        {
            // Exactly two terminals are allowed. With any other count, the fixed indexes used by
            // the accessors would be meaningless.
            if (terminalInfo.TerminalInfos.Count != 2)
            {
                throw new ArgumentException("Should have two terminals for TimestampUnaryPrimitive.");
            }
            // Output must come first, because OutputTerminal reads Terminals[0].
            if (terminalInfo.TerminalInfos[0].Direction != Direction.Output)
            {
                throw new ArgumentException("The first terminal should be the output terminal for TimestampUnaryPrimitive.");
            }
            // Input must come second, because InputTerminal reads Terminals[1].
            if (terminalInfo.TerminalInfos[1].Direction != Direction.Input)
            {
                throw new ArgumentException("The second terminal should be the input terminal for TimestampUnaryPrimitive.");
            }
            // The default input type must be exactly Timestamp. Type propagation below corrects
            // inputs toward this same type.
            if(terminalInfo.TerminalInfos[1].DataType != PFTypes.Timestamp)
            {
                throw new ArgumentException("Default input datatype for TimestampUnaryPrimitive must be a timestamp.");
            }
        }

        /// <summary>
        /// Sealing on to ensure that the Input Type Propagation method
        /// is invoked on this class
        /// </summary>
        /// <param name="node">TimestampUnaryPrimitive node being typepropagated</param>
        /// <param name="typePropagationAccessor">Data Accessor Object to grab inputtypes</param>
        /// <param name="cancellationToken">Compiler cancellation token</param>       
        public sealed override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The steps run in this order so terminal usage is checked and input types are pulled
            // before the output type is computed from them.
            this.TestTerminalUsage();
            // Input types must be current here, or the output would be derived from stale types.
            this.PullInputTypes();
            CorrectInputUpdateOutput(typePropagationAccessor);
            // All work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Virtual method to be overridden by subclasses
        /// </summary>
        /// <param name="typePropAccessor">accesses input data from node</param>
        protected virtual void CorrectInputUpdateOutput(ITypePropagationAccessor typePropAccessor)
        {
            // Timestamp is the expected input type. Per the strategy's name, a timestamp scalar
            // may also arrive inside a complex structure. Whatever type comes back is written
            // straight to the output.
            var outputType = UnaryTypePropagation.CorrectInputCalculateOutput(typePropAccessor, InputTerminal, PFTypes.Timestamp, TimestampUnaryTypePropagation.TimestampScalarMaybeInComplexStructureStrategy);
            OutputTerminal.DataType = outputType;
        }
    }
}
