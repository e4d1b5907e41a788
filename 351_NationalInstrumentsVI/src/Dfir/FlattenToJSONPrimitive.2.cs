/*
 * Defines a plugin primitive node with five terminals, typed as a wired value, Error, Boolean,
 * String and Error, whose type propagation checks only the first of them. A diagram gets a node
 * through Create, and copies are made through CopyNodeInto. Both build on the terminal layout in
 * the static _terminalData list, which _primitiveData also holds. When the first terminal is
 * wired, its type is adopted only for arrays and clusters that
 * UnflattenFromJSONPrimitive.IsJSONType accepts. Any other wired type leaves an error message on
 * the terminal, and an unwired terminal becomes an empty cluster.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Both constructors are private and are called only from Create and CopyNodeInto, so those are
    /// the only ways to get an instance. The class declares no instance fields.
    /// </summary>
    public sealed class FlattenToJSONPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// _terminalData is already filled here, because static field initializers run before the
        /// first instance constructor.
        /// </summary>
        private FlattenToJSONPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copying is left entirely to the base constructor, since this class adds no instance
        /// state of its own.
        /// </summary>
        private FlattenToJSONPrimitive(Diagram newParentDiagram, FlattenToJSONPrimitive nodeToCopy, NodeCopyInfo copyInfo)
    : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

        /// <summary>Creates a detached <see cref="FlattenToJSONPrimitive" />.</summary>
        /// <param name="diagram">The diagram that will become the parent of this node.</param>
        /// <returns>A new <see cref="FlattenToJSONPrimitive" />.</returns>
        public static FlattenToJSONPrimitive Create(
            Diagram diagram)
        {
            return new FlattenToJSONPrimitive(diagram);
        }

        /* Various properties of primitives that you must implement */

        /// <summary>Gets runtime behavior flags.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => default(RuntimeBehaviorFlags);

        /// <summary>
        /// Virtual method that creates a copy of this node and inserts it into the given parent diagram.
        /// </summary>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Diagram; any other Node type makes it throw
            // InvalidCastException.
            return new FlattenToJSONPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /**** Utility properties for accessing terminals ****/
        public Terminal AnythingTerminal => this.Terminals[0];
        /// <summary>
        /// These indexes follow the order of _terminalData. For example, "JSON string" is the
        /// fourth entry, so JSONStringTerminal reads Terminals[3].
        /// </summary>
        public Terminal ErrorInTerminal => this.Terminals[1];
        public Terminal IsEnableLabVIEWExtensionsTerminal => this.Terminals[2];
        public Terminal JSONStringTerminal => this.Terminals[3];
        public Terminal ErrorOutTerminal => this.Terminals[4];

        /**** Initialization and contractual methods ****/

        public new static readonly int StaticResourceId = 24201;

        /// <summary>
        /// This list must stay declared above _primitiveData. Static initializers run in textual
        /// order, and _primitiveData reads this field, so moving it below would pass null.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(
                "anything",
                0,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                PFTypes.Void),

            new TypeSpecificTerminalData(
                "error in (no error)",
                3,
                0,
                true,
                true,
                false,
                false,
                false,
                true,
                false,
                PFTypes.Error),

            new TypeSpecificTerminalData(
                "enable LabVIEW extensions?",
                6,
                0,
                true,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Boolean),

            new TypeSpecificTerminalData(
                "JSON string",
                8,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.String),

            new TypeSpecificTerminalData(
                "error out",
                11,
                1,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Error),

        };

        /// <summary>
        /// The fourth argument repeats StaticResourceId, 24201, and the list passed in is the same
        /// _terminalData the constructor uses.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Type1,
            122,
            "Flatten To JSON",
            24201,
            5,
            3,
            2,
            4815,
            15,
            2,
            false,
            _terminalData,
            true,
            false,
            false
        );

        /// <summary>
        /// Returns the hidden static value, so code holding a base-typed reference also gets 24201.
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// Runs the terminal-usage test, then assigns a type to AnythingTerminal alone. The other
        /// four terminals are not given a type by this method.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();

            // A null ConnectedTerminal means nothing is wired, and control goes to the
            // empty-cluster branch.
            if (AnythingTerminal.ConnectedTerminal != null)
            {
                ValriTor badType;
                // On success, the wired type is copied onto the terminal. On failure, badType
                // chooses which of two messages is attached, and the terminal's type is not
                // assigned.
                if (IsJSONAnythingTerminalType(AnythingTerminal.ConnectedTerminal.DataType, out badType))
                {
                    AnythingTerminal.DataType = AnythingTerminal.ConnectedTerminal.DataType;
                }
                else if (TargetCommonTypes.IsUserDefinedClassOrGObject(badType))
                {
                    // User-defined classes and GObject types get their own message instead of the
                    // general type conflict.
                    TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(AnythingTerminal, badType);
                }
                else
                {
                    // For example, a wired scalar Boolean is neither an array nor a cluster, so
                    // badType is the Boolean itself. It is not a user class, so this general
                    // message is set.
                    TerminalUserMessages.SetTypeConflictGeneralPolymorphicTerminalError(AnythingTerminal, badType);
                }
            }
            else
            {
                // Set the empty type to an empty cluster
                AnythingTerminal.DataType = PFTypes.Factory.DefineCluster().CreateType();
            }

            // All the work above is synchronous, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Only arrays and clusters are passed on for the deeper check. Anything else fails at
        /// once, with the whole type reported as badType.
        /// </summary>
        private bool IsJSONAnythingTerminalType(ValriTor dataType, out ValriTor badType)
        {
            if (dataType.IsArray() || dataType.IsCluster())
            {
                // Both the result and badType come straight from IsJSONType, so this node and
                // UnflattenFromJSONPrimitive apply one acceptance rule to arrays and clusters.
                return UnflattenFromJSONPrimitive.IsJSONType(dataType, out badType);
            }
            // The out parameter must be assigned on every path. Here the rejected top-level type
            // is what gets reported.
            badType = dataType;
            return false;
        }

    }
}
