/*
 * Describes the Flatten To JSON primitive as a plugin node with five terminals taken from a shared
 * static table and one shared descriptor. The "anything" input is declared Void in the table and
 * gets its real type during type propagation. A connected array or cluster that
 * UnflattenFromJSONPrimitive.IsJSONType accepts is adopted as is. Any other connected type is
 * flagged with that class's BadType error, and an unconnected input becomes an empty cluster.
 * Compilation then replaces the node with a legacy primitive built from the same table, descriptor
 * and resource ID.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.PrimitiveLibrary;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    public sealed class FlattenToJSONPrimitive : PluginNode
    {
        /// <summary>
        /// Same value as the fourth constructor argument of _primitiveData; both reach the legacy
        /// primitive, so keep them equal.
        /// </summary>
        public static readonly int StaticResourceId = 24201;

        /// <summary>
        /// Accessor indices below follow this order. The Void type on "anything" is a placeholder
        /// that DoTypePropagationAsync overwrites on its unconnected path and on its accepted
        /// connected path.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("anything",0,0,true,false,true,false,false,false,false,PFTypes.Void),
            new TypeSpecificTerminalData("error in (no error)",3,0,true,true,false,false,false,true,false,PFTypes.Error),
            new TypeSpecificTerminalData("enable LabVIEW extensions?",6,0,true,true,false,false,false,false,false,PFTypes.Boolean),
            new TypeSpecificTerminalData("JSON string",8,0,false,true,false,false,false,false,false,PFTypes.String),
            new TypeSpecificTerminalData("error out",11,1,false,true,false,false,false,false,false,PFTypes.Error)
        };

        /// <summary>
        /// Must stay declared after _terminalData, because static initializers run in textual order
        /// and an earlier declaration would capture null.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.JSON, 122, "Flatten To JSON", 24201, 5, 3, 2, 4815, 15, 2, false, _terminalData, true, false, false);

        private FlattenToJSONPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {

        }

        private FlattenToJSONPrimitive(Diagram newParentDiagram, FlattenToJSONPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base((Node)newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Constructors are private, so new nodes come from this factory and copies come from
        /// CopyNodeInto.
        /// </summary>
        public static FlattenToJSONPrimitive Create(Diagram diagram)
        {
            return new FlattenToJSONPrimitive(diagram);
        }
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new FlattenToJSONPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Indices match list positions: the three inputs at 0 to 2, then JSON string at 3 and
        /// error out at 4.
        /// </summary>
        public Terminal AnythingTerminal => Terminals[0];

        public Terminal ErrorInTerminal => Terminals[1];

        public Terminal IsEnableLabVIEWExtensionsTerminal => Terminals[2];

        public Terminal JSONStringTerminal => Terminals[3];

        public Terminal ErrorOutTerminal => Terminals[4];

        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition time does not depend on targetInfo.
            return DecomposeStrategy.DuringCompilation;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The same static descriptor, table and resource ID are used for every instance, so
            // all of them decompose identically.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
              diagram,
              terminalAssociator,
              TypeSpecificData,
              _terminalData,
              ResourceId);
            // Synchronous work, so a completed task is returned and cancellationToken is never
            // checked.
            return AsyncHelpers.CompletedTask;
        }

        #region Primitive Communication

        /// <summary>
        /// Gets the primitive resource ID.
        /// </summary>
        /// <value>The resource ID.</value>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// Get the type specific primitive data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Get the type specific primitive data.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Get the static type specific terminal data.
        /// </summary>
        /// <param name="index">index.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The table has five entries, so valid indices are 0 to 4.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type specific terminal data.
        /// </summary>
        /// <param name="index">index.</param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        #endregion

        #region Type Propagation

        /// <summary>
        /// This method is invoked after the compilation step has determined what the instance type of the primitive 
        /// node should be.
        /// </summary>
        /// <param name="node">This primitive.</param>
        /// <param name="typePropagationAccessor">The atomic closure type propagation accessor.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Runs on every path, before the anything terminal's type is decided.
            this.TestTerminalUsage();

            // Only the type of the upstream terminal decides the input's type.
            if (AnythingTerminal.ConnectedTerminal != null)
            {
                if (IsJSONAnythingTerminalType(AnythingTerminal.ConnectedTerminal.DataType))
                {
                    // Example: a wired cluster of a number and a string passes both checks, so the
                    // input takes exactly that cluster type.
                    AnythingTerminal.DataType = AnythingTerminal.ConnectedTerminal.DataType;
                }
                else
                {
                    // A wired scalar, such as a plain number, fails the array-or-cluster test. The
                    // terminal then gets a type conflict error with the message shared with
                    // UnflattenFromJSONPrimitive, and this branch assigns it no type.
                    AnythingTerminal.SetTypeConflictGeneralPolymorphicTerminalError(UnflattenFromJSONPrimitive.BadType);
                }
            }
            else
            {
                // With nothing wired, the input gets a cluster defined with no elements, which
                // gives the terminal a concrete type instead of the Void placeholder.
                AnythingTerminal.DataType = PFTypes.Factory.DefineCluster().CreateType();
            }

            // Nothing is awaited, so a completed task is returned.
            return AsyncHelpers.CompletedTask;

        }

        private bool IsJSONAnythingTerminalType(ValriTor dataType)
        {
            // The && short-circuits, so IsJSONType is called only for arrays and clusters; a
            // scalar is rejected before that check is reached.
            return ((dataType.IsArray() || dataType.IsCluster()) && UnflattenFromJSONPrimitive.IsJSONType(dataType));
        }

        #endregion
    }
}
