/*
 * Defines a plug-in diagram node with nine terminals listed in static tables, which the
 * constructor turns into terminals and TypeSpecificData hands to the base class. Type propagation
 * reads the type wired into "type and defaults". If IsJSONType accepts that type, the terminal
 * adopts it; otherwise an error naming the offending leaf type is reported, with a class-specific
 * message for user-defined classes. "value" then receives whatever type "type and defaults" holds,
 * and an empty cluster is used when nothing is wired. IsJSONType walks arrays and clusters
 * recursively and hands each leaf type to IsJSONPrimType.
 */
using System.Collections.Generic;
using System.Linq;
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
    /// Primitive that handles the node and their respective terminals.
    /// </summary>
    public sealed class UnflattenFromJSONPrimitive : PluginPrimitiveNode
    {
        #region Constants/Statics
        /// <summary>
        /// The fourth argument of _primitiveData repeats this value as the literal 0x5E8A, so the
        /// two have to be changed together.
        /// </summary>
        public static readonly int StaticResourceId = 24202; // 0x5E8A

        /// <summary>
        /// Static TypeSpecificTerminalData that never change
        /// </summary>
        
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
            {
                new TypeSpecificTerminalData(
                    "JSON string",
                    0,
                    0,
                    true,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.String),

                new TypeSpecificTerminalData(
                    "type and defaults",
                    1,
                    0,
                    true,
                    false,
                    true,
                    false,
                    false,
                    true,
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
                    "path",
                    4,
                    0,
                    true,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.StringArray1D),

                new TypeSpecificTerminalData(
                    "default null elements",
                    5,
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
                    "enable LabVIEW extensions",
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
                    "strict validation",
                    7,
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
                    "value",
                    8,
                    1,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Void),

                new TypeSpecificTerminalData(
                    "error out",
                    11,
                    2,
                    false,
                    true,
                    false,
                    false,
                    false,
                    false,
                    false,
                    PFTypes.Error)
            };

        /// <summary>
        /// The three counts after the resource id agree with _terminalData: 9 entries, 7 with a
        /// true fourth argument and 2 with a false one, so editing the list means updating these
        /// counts.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnflattenFromJSON,
                0x7B,
                "Unflatten From JSON",
                0x5E8A,
                9,
                7,
                2,
                0x12CF,
                15,
                2,
                false,
                _terminalData,
                true,
                false,
                false);
        #endregion Constants/Statics

        #region Plug-in Node Handling, Element Management, Visitors, and other Node Stuff

        #region Construction, Cloning, and Disposal
        /// <summary>
        /// Builds the terminals from the shared _terminalData, so every new node starts with the
        /// same nine terminals.
        /// </summary>
        private UnflattenFromJSONPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        { }

        /// <summary>
        /// Reached only through CopyNodeInto; the base constructor copies state from nodeToCopy
        /// rather than rebuilding terminals from _terminalData.
        /// </summary>
        private UnflattenFromJSONPrimitive(
            Diagram newParentDiagram,
            UnflattenFromJSONPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(
                newParentDiagram,
                nodeToCopy,
                copyInfo)
        { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="diagram">the Diagram to contain this Node</param>
        public static UnflattenFromJSONPrimitive Create(Diagram diagram)
        {
            // Create the primitive node
            UnflattenFromJSONPrimitive node = new UnflattenFromJSONPrimitive(diagram);

            // Return the new node
            return node;
        }
        #endregion Construction, Cloning, and Disposal

        #region Properties/Primitive Info
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;
        #endregion Properties/Primitive Info

        #region Common Primitive Functions

        /// <summary>
        /// The cast throws InvalidCastException when the new parent is not a Diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UnflattenFromJSONPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #endregion

        #region Specialized Node Handling, Primitive Info, and Methods for Accessing Custom Terminals

        #region Accessors for Custom Terminals for easy access without accessing by terminal index
        /// <summary>
        /// These nine indices must follow the order of _terminalData; inserting an entry shifts
        /// every later accessor.
        /// </summary>
        public Terminal JSONStringTerminal => Terminals[0];
        public Terminal TypeAndDefaultsTerminal => Terminals[1];
        public Terminal ErrorInTerminal => Terminals[2];
        public Terminal PathTerminal => Terminals[3];
        public Terminal DefaultNullElementsTerminal => Terminals[4];
        public Terminal EnableLabVIEWExtensionsTerminal => Terminals[5];
        public Terminal StrictValidationTerminal => Terminals[6];
        public Terminal ValueTerminal => Terminals[7];
        public Terminal ErrorOutTerminal => Terminals[8];
        #endregion Accessors for Custom Terminals for easy access without accessing by terminal index

        #region Resource Info
        /// <summary>
        /// Global resource Id of the node
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        #endregion Resource Info
        #endregion Specialized Node Handling, Primitive Info, and Methods for Accessing Custom Terminals

        #region Dynamic Node Types
        /// <summary>
        /// Perform all semantic analysis type propagation work for the primitive.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Runs the base terminal-usage check before any types are assigned.
            this.TestTerminalUsage();

            // Reads the source terminal's type before assigning anything, so only a type that
            // passes IsJSONType is copied onto TypeAndDefaultsTerminal.
            if (TypeAndDefaultsTerminal.ConnectedTerminal != null)
            {
                ValriTor badType;
                // When this returns false, badType is the leaf that failed, never an array or
                // cluster, because IsJSONType only sets a non-null badType from IsJSONPrimType.
                if(IsJSONType(TypeAndDefaultsTerminal.ConnectedTerminal.DataType, out badType))
                {
                    TypeAndDefaultsTerminal.DataType = TypeAndDefaultsTerminal.ConnectedTerminal.DataType;
                }
                else if(badType.IsUserDefinedClassOrGObject())
                {
                    Compiler.SemanticAnalysis.TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(TypeAndDefaultsTerminal, badType);
                }
                else
                {
                    // Covers every other rejected leaf. For example, an array of clusters with one
                    // member of a kind outside IsJSONPrimType's list reports that member's type
                    // here.
                    Compiler.SemanticAnalysis.TerminalUserMessages.SetTypeConflictGeneralPolymorphicTerminalError(TypeAndDefaultsTerminal, badType);
                }
            }
            else
            {
                // A cluster defined with no members; IsJSONType would accept it, since a cluster
                // with no members returns true.
                this.TypeAndDefaultsTerminal.DataType = PFTypes.Factory.DefineCluster().CreateType();
            }

            // Runs on every path. On the two error branches this method does not assign
            // TypeAndDefaultsTerminal.DataType, so "value" takes whatever type that terminal
            // already holds.
            ValueTerminal.DataType = TypeAndDefaultsTerminal.DataType;

            // All work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Accepts only error, string, Boolean, path, variant, floating-point and integer kinds. Every other kind
        /// is returned through badType so the caller can name it in the error.
        /// </summary>
        private static bool IsJSONPrimType(ValriTor dataType, out ValriTor badType)
        {
            // The listed kinds share one accepting return through fall-through; any other kind
            // drops to the integer test below.
            switch (dataType.GetKind())
            {
                case ValriTorKind.Error: //fall thru
                case ValriTorKind.String: //fall thru
                case ValriTorKind.Boolean: //fall thru
                case ValriTorKind.Path: //fall through
                case ValriTorKind.Single: //fall through
                case ValriTorKind.Double: //fall through
                case ValriTorKind.Variant:
                    badType = null;
                    return true;
            }
            // Integers are tested with IsInteger rather than by kind, so any type that IsInteger
            // reports true for passes without needing its own case.
            if(dataType.IsInteger())
            {
                badType = null;
                return true;
            }
            // Hands the rejected type itself back, so the caller's error message names this exact
            // leaf.
            badType = dataType;
            return false;
        }
        /// <summary>
        /// Accepts a type when every leaf reached through arrays and cluster members passes
        /// IsJSONPrimType. For example, an array of clusters holding a Double and a String goes
        /// from array to cluster to each member, both pass, and the result is true with badType
        /// null.
        /// </summary>
        internal static bool IsJSONType(ValriTor dataType, out ValriTor badType)
        {
            if (dataType.IsArray())
            {
                // Nested arrays recurse until a non-array element is reached; the array type
                // itself is never reported as badType.
                return IsJSONType(dataType.GetElementType(), out badType);
            }
            else if (dataType.IsCluster())
            {
                // Members are checked in the order GetMembers yields them, and the loop stops at
                // the first failure, so only that member's leaf is reported even if later members
                // would also fail.
                foreach(var member in dataType.GetMembers().Select(member=>member.GetDataType()))
                {
                    if(!IsJSONType(member, out badType))
                    {
                        return false;
                    }
                }
                // Also reached for a cluster with no members, which is therefore accepted.
                badType = null;
                return true;
            }
            else
            {
                // Every type that is neither an array nor a cluster is judged by IsJSONPrimType
                // alone.
                return IsJSONPrimType(dataType, out badType);
            }
        }
        #endregion Dynamic Node Types
    }
}
