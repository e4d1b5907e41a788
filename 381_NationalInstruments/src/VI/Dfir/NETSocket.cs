using System;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;

using NationalInstruments.NativeTarget.Compiler.Dfir;

using System.Linq;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Unflatten From JSON primitive
    /// </summary>
    public sealed class UnflattenFromJSONPrimitive : PluginNode
    {
        /// <summary>
        /// Constructors are private, so Create and CopyNodeInto are the only ways to build this
        /// node. Terminals are laid out from _terminalData, which is initialized before any
        /// instance exists.
        /// </summary>
        private UnflattenFromJSONPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) { }
        private UnflattenFromJSONPrimitive(Diagram newParentDiagram, UnflattenFromJSONPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) { }
        /// <summary>
        /// Creates a new instance of <see cref="UnflattenFromJSONPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitive.</param>
        /// <returns>New instance of UnflattenFromJSONPrimitive</returns>
        public static UnflattenFromJSONPrimitive Create(Diagram diagram)
        {
            var result = new UnflattenFromJSONPrimitive(diagram);
            return result;
        }
        #region Node implementation
        /// <summary>
        /// Returns the runtime behavior.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;


        /// <summary>
        /// Copies the node into the parent node.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="copyInfo">Copy context.</param>
        /// <returns>New instance of UnflattenFromJSONPrimitive</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new UnflattenFromJSONPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Terminal accessors


        public Terminal JSONStringTerminal => this.Terminals[0];

        public Terminal TypeAndDefaultsTerminal => this.Terminals[1];

        public Terminal ErrorInTerminal => this.Terminals[2];

        public Terminal PathTerminal => this.Terminals[3];

        public Terminal DefaultNullElementsTerminal => this.Terminals[4];

        public Terminal EnableLabVIEWExtensionsTerminal => this.Terminals[5];

        public Terminal StrictValidationTerminal => this.Terminals[6];

        public Terminal ValueTerminal => this.Terminals[7];

        public Terminal ErrorOutTerminal => this.Terminals[8];

        #endregion

        #region Implementation of PluginNode


        /// <summary>
        /// Implementation of <see cref="Node.DecomposeWhen"/>. Determines whether Decompose should be called. This prepares
        /// the primitive for removal from the parent diagram.
        /// </summary>
        /// <param name="targetInfo">targetInfo.</param>
        /// <returns>A value indicating whether Decompose should be called.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Lowering waits until type propagation has run, so the legacy primitive is built from
            // resolved terminal types.
            return DecomposeStrategy.DecomposeAfterTypePropagation;
        }

        /// <summary>
        /// This is invoked when a node is about to be removed from the Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram in which we are being decomposed.</param>
        /// <param name="terminalAssociator">The Terminal associator for connecting our child Terminals to our parent object's Terminals.</param>
        /// <param name="targetInfo">The semantic analysis target info.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>An awaitable task object that represents the completion of decompose.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy primitive is built from the same terminal table that shaped this node, so
            // both agree on terminal order.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Instance view of StaticResourceId, passed to the legacy lowering.
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// The resource ID for the primitive.
        /// </summary>
        public static readonly int StaticResourceId = 24202;

        /// <summary>
        /// Returns the TypeSpecificPrimitiveData object to spcheduler.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Returns the indexed TypeSpecificTerminalData object to spcheduler.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Rejects indices outside 0 to Count-1 before indexing the table.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the indexed TypeSpecificTerminalData. This is only callable after the code gen plugin has registered.
        /// </summary>
        /// <param name="index">Terminal index.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Implementation of <see cref="Node.DoTypePropagationAsync"/>.
        /// </summary>
        /// <param name="node">Node.</param>
        /// <param name="typePropagationAccessor">Accessor for retrieving or setting the type information for a <see cref="Terminal"/>.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>An awaitable task object that represents the completion of type propagation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checks terminal wiring before types are assigned.
            this.TestTerminalUsage();
            if (TypeAndDefaultsTerminal.ConnectedTerminal != null)
            {
                if (IsJSONType(TypeAndDefaultsTerminal.ConnectedTerminal.DataType))
                {
                    TypeAndDefaultsTerminal.DataType = TypeAndDefaultsTerminal.ConnectedTerminal.DataType;
                }
                else
                {
                    TerminalUserMessages.SetTypeConflictGeneralPolymorphicTerminalError(TypeAndDefaultsTerminal, BadType);
                }
            }
            else
            {
                // With nothing wired, the output becomes an empty cluster, which IsJSONType itself
                // accepts.
                TypeAndDefaultsTerminal.DataType = PFTypes.Factory.DefineCluster().CreateType();
            }
            ValueTerminal.DataType = TypeAndDefaultsTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The last type found that cannot be represented in JSON.
        /// </summary>
        internal static ValriTor BadType { get; set; }

        /// <summary>
        /// Integers are accepted before the kind switch. Any kind not listed records itself in
        /// BadType and returns false; this is the only place BadType is written.
        /// </summary>
        private static bool IsJSONPrimType(ValriTor dataType)
        {
            if (dataType.IsInteger())
            {
                return true;
            }
            switch (dataType.GetKind())
            {
                case ValriTorKind.Boolean:
                case ValriTorKind.Single:
                case ValriTorKind.Double:
                case ValriTorKind.Extended:
                case ValriTorKind.String:
                    return true;
            }
            BadType = dataType;
            return false;
        }

        internal static bool IsJSONType(ValriTor dataType)
        {
            if (dataType.IsArray())
            {
                // Arrays are judged by element type alone, whatever their dimension count. Nested
                // element types recurse, so a 2D array of clusters of Int32 and String passes.
                return IsJSONType(dataType.GetElementType());
            }
            if (dataType.IsCluster())
            {
                return !dataType.GetMembers().Select(member => member.GetDataType()).Any(field => !IsJSONType(field));
            }
            return IsJSONPrimType(dataType);
        }

        #endregion

        /// <summary>
        /// Every accessor above reads Terminals by position, and the constructor builds Terminals
        /// from this list, so this list's order must stay in step with indices 0 to 8. This field
        /// must also stay declared above _primitiveData, because static initializers run in text
        /// order and _primitiveData reads it.
        /// </summary>
        private static readonly System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("JSON string", 0, 0, true, false, true, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("type and defaults", 1, 0, true, false, true, false, false, true, false, PFTypes.Void),
            new TypeSpecificTerminalData("error in (no error)", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("path", 4, 0, true, true, false, false, false, false, false, PFTypes.StringArray1D),
            new TypeSpecificTerminalData("default null elements", 5, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("enable LabVIEW extensions", 6, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("strict validation", 7, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("value", 8, 1, false, true, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("error out", 11, 2, false, true, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// The 9, 7 and 2 equal the table's terminal count and its input and output counts (the
        /// fourth field of each row). The fourth argument repeats StaticResourceId, so adding a
        /// terminal or changing the ID touches these literals too.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Strict, 123, "Unflatten From JSON", 24202, 9, 7, 2, 4815, 15, 2, false, _terminalData, true, false, false);
    }
    /// <summary>
    /// Match First String primitive
    /// </summary>
    public sealed class MatchFirstStringPrimitive : PluginNode
    {
        private MatchFirstStringPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) { }
        private MatchFirstStringPrimitive(Diagram newParentDiagram, MatchFirstStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) { }
        /// <summary>
        /// Creates a new instance of <see cref="MatchFirstStringPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitive.</param>
        /// <returns>New instance of MatchFirstStringPrimitive</returns>
        public static MatchFirstStringPrimitive Create(Diagram diagram)
        {
            var result = new MatchFirstStringPrimitive(diagram);
            return result;
        }
        #region Node implementation
        /// <summary>
        /// Returns the runtime behavior.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;


        /// <summary>
        /// Copies the node into the parent node.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="copyInfo">Copy context.</param>
        /// <returns>New instance of MatchFirstStringPrimitive</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new MatchFirstStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Terminal accessors


        /// <summary>
        /// Index 0 is the index output, not an input; positions follow _terminalData.
        /// </summary>
        public Terminal IndexTerminal => this.Terminals[0];

        public Terminal OutputStringTerminal => this.Terminals[1];

        public Terminal StringArrayTerminal => this.Terminals[2];

        public Terminal StringTerminal => this.Terminals[3];

        #endregion

        #region Implementation of PluginNode


        /// <summary>
        /// Implementation of <see cref="Node.DecomposeWhen"/>. Determines whether Decompose should be called. This prepares
        /// the primitive for removal from the parent diagram.
        /// </summary>
        /// <param name="targetInfo">targetInfo.</param>
        /// <returns>A value indicating whether Decompose should be called.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeAfterTypePropagation;
        }

        /// <summary>
        /// This is invoked when a node is about to be removed from the Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram in which we are being decomposed.</param>
        /// <param name="terminalAssociator">The Terminal associator for connecting our child Terminals to our parent object's Terminals.</param>
        /// <param name="targetInfo">The semantic analysis target info.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>An awaitable task object that represents the completion of decompose.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy primitive uses the same table and resource ID as this node, so both agree
            // on terminal order.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        public int ResourceId => StaticResourceId;

        /// <summary>
        /// The resource ID for the primitive.
        /// </summary>
        public static readonly int StaticResourceId = 1532;

        /// <summary>
        /// Returns the TypeSpecificPrimitiveData object to spcheduler.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Returns the indexed TypeSpecificTerminalData object to spcheduler.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the indexed TypeSpecificTerminalData. This is only callable after the code gen plugin has registered.
        /// </summary>
        /// <param name="index">Terminal index.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        #endregion

        /// <summary>
        /// Here the two outputs come first in the table, unlike the other primitives, and accessor
        /// indices 0 to 3 follow this order. This primitive has no type propagation override, so
        /// terminal types come from the PFTypes given here.
        /// </summary>
        private static readonly System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("index", 0, 0, false, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("output string", 1, 0, false, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("string array", 2, 0, true, false, true, false, false, false, false, PFTypes.StringArray1D),
            new TypeSpecificTerminalData("string", 3, 0, true, false, true, false, false, false, false, PFTypes.String),
        };

        /// <summary>
        /// The 4, 2 and 2 equal the table's terminal count and its input and output counts. The
        /// fourth argument repeats StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Strict, 30, "Match First String", 1532, 4, 2, 2, 4805, 5, 0, false, _terminalData, true, false, false);
    }
    /// <summary>
    /// Spreadsheet String To Array primitive
    /// </summary>
    public sealed class SpreadsheetStringToArrayPrimitive : PluginNode
    {
        private SpreadsheetStringToArrayPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData)) { }
        private SpreadsheetStringToArrayPrimitive(Diagram newParentDiagram, SpreadsheetStringToArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) { }
        /// <summary>
        /// Creates a new instance of <see cref="SpreadsheetStringToArrayPrimitive"/>.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitive.</param>
        /// <returns>New instance of SpreadsheetStringToArrayPrimitive</returns>
        public static SpreadsheetStringToArrayPrimitive Create(Diagram diagram)
        {
            var result = new SpreadsheetStringToArrayPrimitive(diagram);
            return result;
        }
        #region Node implementation
        /// <summary>
        /// Returns the runtime behavior.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;


        /// <summary>
        /// Copies the node into the parent node.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="copyInfo">Copy context.</param>
        /// <returns>New instance of SpreadsheetStringToArrayPrimitive</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if the new parent is not a Diagram.
            return new SpreadsheetStringToArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Terminal accessors


        /// <summary>
        /// Index 0 is the array output; positions follow _terminalData.
        /// </summary>
        public Terminal ArrayTerminal => this.Terminals[0];

        public Terminal DelimiterTerminal => this.Terminals[1];

        public Terminal ArrayTypeTerminal => this.Terminals[2];

        public Terminal SpreadsheetStringTerminal => this.Terminals[3];

        public Terminal FormatStringTerminal => this.Terminals[4];

        #endregion

        #region Implementation of PluginNode


        /// <summary>
        /// Implementation of <see cref="Node.DecomposeWhen"/>. Determines whether Decompose should be called. This prepares
        /// the primitive for removal from the parent diagram.
        /// </summary>
        /// <param name="targetInfo">targetInfo.</param>
        /// <returns>A value indicating whether Decompose should be called.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeAfterTypePropagation;
        }

        /// <summary>
        /// This is invoked when a node is about to be removed from the Diagram.
        /// </summary>
        /// <param name="diagram">The Diagram in which we are being decomposed.</param>
        /// <param name="terminalAssociator">The Terminal associator for connecting our child Terminals to our parent object's Terminals.</param>
        /// <param name="targetInfo">The semantic analysis target info.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>An awaitable task object that represents the completion of decompose.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy primitive uses the same table and resource ID as this node, so both agree
            // on terminal order.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        public int ResourceId => StaticResourceId;

        /// <summary>
        /// The resource ID for the primitive.
        /// </summary>
        public static readonly int StaticResourceId = 1539;

        /// <summary>
        /// Returns the TypeSpecificPrimitiveData object to spcheduler.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Returns the indexed TypeSpecificTerminalData object to spcheduler.
        /// </summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the indexed TypeSpecificTerminalData. This is only callable after the code gen plugin has registered.
        /// </summary>
        /// <param name="index">Terminal index.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// Implementation of <see cref="Node.DoTypePropagationAsync"/>.
        /// </summary>
        /// <param name="node">Node.</param>
        /// <param name="typePropagationAccessor">Accessor for retrieving or setting the type information for a <see cref="Terminal"/>.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>An awaitable task object that represents the completion of type propagation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SemanticAnalysisTools.TestRequiredTerminalConnected(FormatStringTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(SpreadsheetStringTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(ArrayTypeTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(DelimiterTerminal);


            SemanticAnalysisTools.PullInputType(ArrayTypeTerminal);
            SemanticAnalysisTools.PullInputType(DelimiterTerminal);

            if (ArrayTypeTerminal.IsConnected)
            {
                var arrayType = ArrayTypeTerminal.DataType;
                ArrayTerminal.DataType = arrayType;

                bool fixType = false;

                if (!arrayType.IsArray())
                {
                    fixType = true;
                }
                else
                {
                    var elementType = arrayType.GetElementType();
                    // Only string and real numeric elements are kept; complex and fixed-point
                    // numerics are rejected in the branch below. For example, a 1D array of I32
                    // passes, while a 2D array of Boolean falls back to DoubleArray2D.
                    if (!elementType.IsString() && !elementType.IsNumeric())
                    {
                        fixType = true;
                    }
                    else if (elementType.IsNumeric())
                    {
                        //error if the element type is complex or fixed-point
                        if (elementType.IsComplex() || elementType.IsAnyFixedPoint())
                        {
                            fixType = true;
                        }
                    }
                }

                if (fixType)
                {
                    DfirMessageHelper.SetDfirMessage(ArrayTypeTerminal, TerminalUserMessages.CreateClassConflictMessage(ArrayTypeTerminal.DataType, PFTypes.DoubleArray2D));
                    ArrayTypeTerminal.DataType = PFTypes.DoubleArray2D;
                    ArrayTerminal.DataType = PFTypes.DoubleArray2D;

                    arrayType = PFTypes.DoubleArray2D;
                }
            }
            else
            {
                // The unwired fallback matches the table default for both array terminals.
                ArrayTypeTerminal.DataType = PFTypes.DoubleArray2D;
                ArrayTerminal.DataType = PFTypes.DoubleArray2D; 
            }

            FormatStringTerminal.DataType = PFTypes.String;
            SpreadsheetStringTerminal.DataType = PFTypes.String;

            // A 1D string array delimiter is kept as wired. Anything else, including an unwired
            // terminal, is forced to a scalar string, and no message is raised here.
            if (!DelimiterTerminal.DataType.IsArrayOfType(i => i.IsString(), 1))
            {
                DelimiterTerminal.DataType = PFTypes.String;
            }

            return AsyncHelpers.CompletedTask;
        }
        #endregion

        /// <summary>
        /// Accessor indices 0 to 4 follow this order, and this field must stay above _primitiveData
        /// for static initialization order.
        /// </summary>
        private static readonly System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("array", 0, 0, false, true, false, false, false, false, false, PFTypes.Double.MakeArray(2)),
            new TypeSpecificTerminalData("delimiter", 1, 0, true, false, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("array type", 2, 0, true, true, false, false, false, false, false, PFTypes.Double.MakeArray(2)),
            new TypeSpecificTerminalData("spreadsheet string", 3, 0, true, false, true, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("format string", 4, 0, true, false, true, false, false, false, false, PFTypes.String),
        };

        /// <summary>
        /// The 5, 4 and 1 equal the table's terminal count and its input and output counts. The
        /// fourth argument repeats StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Strict, 33, "Spreadsheet String To Array", 1539, 5, 4, 1, 4831, 31, 0, false, _terminalData, true, false, false);
    }
}
