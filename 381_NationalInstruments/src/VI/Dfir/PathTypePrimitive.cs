using System;
using System.Collections.Generic;

using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.Dfir.Plugin;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.CodeGeneration.Templates;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler.SourceModel;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Threading.Tasks;


// Auto generated file, DO NOT EDIT BY HAND
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the characteristics of a path.
    /// </summary>
    public sealed class PathTypePrimitive : PluginNode
    {
        #region fields
        private PathTypePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }
 
        private PathTypePrimitive(Diagram newParentDiagram, PathTypePrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new PathTypePrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the code node.</param>
        public static PathTypePrimitive Create(Diagram diagram)
        {
            return new PathTypePrimitive(diagram);
        }
        #endregion // fields

        #region Plugin Node Overrides
        /// <summary>
        /// Specifies the node's runtime behavior flags.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.None;
            }

        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PathTypePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public Terminal TypeTerminal
        {
            get
            {
                return this.Terminals[0];
            }
        }
        /// <inheritdoc />
        public Terminal PathTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }


        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.DecomposeBeforeCodeGeneration;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);

            return AsyncHelpers.CompletedTask;
        }

        #endregion // PluginNode Overrides

        #region Type specific data declarations

        /// <summary>
        /// The DfirPrimitiveProcNativeId of the PathTypePrimitive
        /// </summary>
        public static readonly Int32 StaticResourceId = 1421;
        /// <summary>
        /// The type specific data of the PathTypePrimitive
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("type", 0, (DataFlowDirection)0, false, true, false, false, false, false, false, PFTypes.Int16),
            new TypeSpecificTerminalData("path", 1, (DataFlowDirection)0, true, false, true, false, false, false, false, PFTypes.Path)
        };
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 19, "Path Type", StaticResourceId, (CreateDataValueReferenceFlag)2, (PrimitiveProcRunState)1, (LocalSaveMask)1, (LocalHeaderFlag)4801, (WireIoSpecializedCase)1, (PolyInferenceFlag)0, false, _terminalData, true, false, false);

        /// <inheritdoc />
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }
        /// <inheritdoc />
        public int ResourceId { get { return StaticResourceId; } }
        /// <inheritdoc />
        public TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }
        /// <inheritdoc />
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index) { Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index)); return _terminalData[index]; }
        /// <inheritdoc />
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) { return GetStaticTypeSpecificTerminalData(index); }

        #endregion

        #region Type Propagation Overrides

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();
            PathTerminal.DataType = PFTypes.Path;
            TypeTerminal.DataType = PFTypes.PathTypeEnum;
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
