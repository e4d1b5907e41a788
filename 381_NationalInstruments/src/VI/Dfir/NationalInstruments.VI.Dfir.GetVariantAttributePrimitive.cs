using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.VI.Dfir
{ 
    /// <summary>
    /// Represents a Get Variant Attribute primitive on a Diagram
    /// </summary>
    public sealed class GetVariantAttributePrimitive : PluginNode
    {
        private GetVariantAttributePrimitive(Diagram diagram) 
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            Initialize(diagram);
        }

        private GetVariantAttributePrimitive(Diagram newParentDiagram, GetVariantAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            CopyNode(newParentDiagram, nodeToCopy, copyInfo);
        }

        /// <summary>
        /// Creates a new GetVariantAttributePrimitive on the given Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram on which to create a new GetVariantAttributePrimitive.</param>
        public static GetVariantAttributePrimitive Create(Diagram diagram)
        {
            return new GetVariantAttributePrimitive(diagram);
        }
        private void Initialize(Diagram diagram)
        {
            // New nodes start in single-attribute mode, giving found a Boolean type and value the
            // type of the default input.
            _getAllAttributes = false;
        }
        private void CopyNode(Diagram newParentDiagram, GetVariantAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
        {
            // The mode is copied through the property, so the copy raises a change notification
            // when the source is in get-all mode.
            GetAllAttributes = nodeToCopy.GetAllAttributes;
        }
        /// <summary>
        /// Saves behavior specific flags.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.None; }
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetVariantAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the value terminal.
        /// </summary>
        public Terminal ValueTerminal { get { return Terminals[1]; } }
        /// <summary>
        /// Gets the found terminal.
        /// </summary>
        public Terminal FoundTerminal { get { return Terminals[2]; } }
        /// <summary>
        /// Gets the variant out terminal.
        /// </summary>
        public Terminal VariantOutTerminal { get { return Terminals[3]; } }
        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[4]; } }
        /// <summary>
        /// Gets the default value (empty variant) terminal.
        /// </summary>
        public Terminal DefaultValueTerminal { get { return Terminals[5]; } }
        /// <summary>
        /// Gets the name terminal.
        /// </summary>
        public Terminal NameTerminal { get { return Terminals[6]; } }
        /// <summary>
        /// Gets the variant terminal.
        /// </summary>
        public Terminal VariantTerminal { get { return Terminals[7]; } }

        /// <inheritdoc /> 
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Lowering is symbolic; the node is always replaced by the legacy primitive built in
            // DecomposeAsync.
            return DecomposeStrategy.Symbolic;
        }

        /// <inheritdoc /> 
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Lowering passes the shared terminal table, so terminal order there also defines the
            // order seen by code generation.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Get the resource ID.
        /// </summary>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The ID of the Plugin.
        /// </summary>
        public static readonly int StaticResourceId = 8205;

        /// <summary>
        /// The type-specific data about the primitive emitted by the front panel.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get 
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// The type-specific data about the primitive emitted by the front panel.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Returns the static type specific terminal data for subscript 'index' of this Primitive.
        /// </summary>
        /// <param name="index">Index for which to get the type specific terminal data.</param>
        /// <returns>Terminal data at 'index'.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects an index outside the eight table entries before indexing.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Returns the type specific terminal data for subscript 'index' of this Primitive. 
        /// </summary>
        /// <param name="index">Index for which to get the type specific terminal data.</param>
        /// <returns>Terminal data at 'index'.</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The position of each entry must match the index used by the terminal accessors, e.g.
        /// entry 5 is the default value read through Terminals[5]. Entries 0 to 3 are outputs and 4
        /// to 7 are inputs. The default for found and value here are the single-attribute types;
        /// get-all mode retypes them during propagation.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        { 
            new TypeSpecificTerminalData("error out", 0, 4,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Error),
            new TypeSpecificTerminalData("value", 1, 5,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Variant),
            new TypeSpecificTerminalData("found", 2, 0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Boolean),
            new TypeSpecificTerminalData("variant out", 3, 7,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Variant),
            new TypeSpecificTerminalData("error in", 4, 0,
                true,
                true,
                false,
                false,
                false,
                true,
                false,
                PFTypes.Error),
            new TypeSpecificTerminalData("default value (empty variant)", 5, 0,
                true,
                true,
                false,
                false,
                false,
                true,
                false,
                PFTypes.Variant),
            new TypeSpecificTerminalData("name", 6, 0,
                true,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.String),
            new TypeSpecificTerminalData("variant", 7, 0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                PFTypes.Variant)};

        /// <summary>
        /// The terminal count passed here is 8, matching the eight entries of the terminal table,
        /// and the resource ID 8205 must stay equal to StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.eGetVarAttrib,
            61,
            "Get Variant Attribute",
            8205,
            8,
            4,
            4,
            4812,
            12,
            0,
            false,
            _terminalData,
            true,
            false,
            false);

        private bool _getAllAttributes;
        /// <summary>
        /// Gets 'Get All Attributes'.
        /// </summary>
        /// <remarks>When true, returns an array of names and an array of values that correspond to each other.
        /// When false, returns an individual element in the name and value, as well as a Boolean indicating if it was found.</remarks>
        public bool GetAllAttributes
        {
            get { return _getAllAttributes; }
            set
            {
                // Notification fires only on an actual change, so copying a node with the default
                // value raises no event.
                if (_getAllAttributes != value)
                {
                    _getAllAttributes = value;

                    NotifyPropertyChange("GetAllAttributes");
                }
            }
        }

        /// <inheritdoc /> 
        public override Task DoTypePropagationAsync(Node node,
                                                    ITypePropagationAccessor typePropagationAccessor,
                                                    CompileCancellationToken cancellationToken)
        {
            // Usage is tested before types are assigned so that terminal usage from the terminal
            // table is validated first; get-all mode then overrides the name usage.
            this.TestTerminalUsage();

            // These types are fixed in both modes and are assigned on every propagation pass, so
            // switching GetAllAttributes never leaves a terminal with the other mode's type.
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            DefaultValueTerminal.DataType = PFTypes.Variant;
            VariantOutTerminal.DataType = PFTypes.Variant;
            VariantTerminal.DataType = PFTypes.Variant;
            NameTerminal.DataType = PFTypes.String;

            if (_getAllAttributes)
            {
                //Polymorphism here between output type vs. others.
                //Output Types
                NameTerminal.Usage = TerminalUsage.Static;
                // In get-all mode the found terminal carries the array of attribute names, so it
                // becomes a 1D string array instead of a Boolean; consumers must not assume found
                // is always Boolean.
                FoundTerminal.DataType = PFTypes.StringArray1D;
                // The value output becomes a 1D variant array whose elements correspond by index
                // to the names on the found terminal.
                ValueTerminal.DataType = PFTypes.VariantArray1D;
            }
            else
            {
                // Already set above; repeated so the single-attribute branch states its full name
                // and found types together.
                NameTerminal.DataType = PFTypes.String;
                FoundTerminal.DataType = PFTypes.Boolean;

                // Value output takes the type wired to the default input, so a typed default
                // yields a typed value output; this pull must come before the assignment below or
                // the value terminal would keep a stale type.
                SemanticAnalysisTools.PullInputType(DefaultValueTerminal);
                ValueTerminal.DataType = DefaultValueTerminal.DataType;

                // Name is required only when reading a single attribute; in get-all mode this
                // check is skipped because the name is ignored.
                SemanticAnalysisTools.TestRequiredTerminalConnected(NameTerminal);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
