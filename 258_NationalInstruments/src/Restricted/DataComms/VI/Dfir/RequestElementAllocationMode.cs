/*
 * Defines a decomposed request node that adds one Int32 input terminal for the element allocation
 * mode. It reports that terminal to its base class as an optional configuration value under a
 * fixed key. Instances come either from Create on a diagram or from CopyNodeInto during a diagram
 * copy, and both paths go through protected constructors.
 */
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class RequestElementAllocationMode : RequestPropertyBaseNode
    {
        /// <summary>
        /// Label of the Int32 input terminal that the diagram constructor adds.
        /// </summary>
        public const string ElementAllocationModeInTerminalName = "Get Element Allocation Mode In Terminal";

        protected RequestElementAllocationMode(Node parent)
            : base(parent)
        {
            // This terminal is created after the base constructor has run, so its position follows
            // any terminals the base creates. ElementAllocationModeTerminal reads it back by
            // position at index 4.
            CreateTerminal(ElementAllocationModeInTerminalName, Direction.Input, PFTypes.Int32);
        }

        /// <summary>
        /// CopyNodeInto uses this constructor. It creates no terminal itself, so whatever sits at
        /// index 4 depends on what the base copy constructor carries over.
        /// </summary>
        protected RequestElementAllocationMode(Node  parentNode, RequestElementAllocationMode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        public static RequestElementAllocationMode Create(Diagram diagram)
        {
            return new RequestElementAllocationMode(diagram);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RequestElementAllocationMode(newParentNode, this, copyInfo);
        }

        public Terminal ElementAllocationModeTerminal
        {
            get
            {
                // The index is fixed, so reordering terminal creation here or in the base changes
                // which terminal this returns.
                return Terminals[4];
            }
        }

        protected override string ConfigurationKey
        {
            get
            {
                return NationalInstruments.Restricted.DataComms.VI.Dfir.DataCommsConstants.RequestElementAllocationMode;
            }
        }

        public override Terminal ConfigurationValue
        {
            get
            {
                // Gives the base class the allocation mode terminal as the value that goes with
                // ConfigurationKey.
                return this.ElementAllocationModeTerminal;
            }
        }

        internal override PropertyUsage PropertyUsage
        {
            get
            {
                return PropertyUsage.Optional;
            }
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This always throws, so any type propagation pass that reaches this node fails.
            // According to the message, only nodes produced by decomposition are expected to be of
            // this type.
            throw new System.NotImplementedException("Type prop should not be called on nodes that resulted from decomposition");
        }
    }
}
