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
using NationalInstruments.VI.DataTypes;
using System.Threading.Tasks;


// Auto generated file, DO NOT EDIT BY HAND
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Closes a byte stream file refnum.
    /// </summary>
    public sealed class CloseFilePrimitive : PluginNode
    {
        #region fields
        private CloseFilePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }
 
        private CloseFilePrimitive(Diagram newParentDiagram, CloseFilePrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new CloseFilePrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the code node.</param>
        public static CloseFilePrimitive Create(Diagram diagram)
        {
            return new CloseFilePrimitive(diagram);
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
            return new CloseFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public Terminal ErrorOutTerminal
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
        public Terminal ErrorInTerminal
        {
            get
            {
                return this.Terminals[2];
            }
        }
        /// <inheritdoc />
        public Terminal RefnumTerminal
        {
            get
            {
                return this.Terminals[3];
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
        /// The DfirPrimitiveProcNativeId of the CloseFilePrimitive
        /// </summary>
        public static readonly Int32 StaticResourceId = 1405;
        /// <summary>
        /// The type specific data of the CloseFilePrimitive
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out", 0, (DataFlowDirection)2, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("path", 1, (DataFlowDirection)0, false, false, false, false, false, false, false, PFTypes.Path),
            new TypeSpecificTerminalData("error in", 2, (DataFlowDirection)0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("refnum", 3, (DataFlowDirection)0, true, false, true, false, false, false, false, PFTypes.Void)
        };
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 3, "Close File", StaticResourceId, (CreateDataValueReferenceFlag)4, (PrimitiveProcRunState)2, (LocalSaveMask)2, (LocalHeaderFlag)4805, (WireIoSpecializedCase)5, (PolyInferenceFlag)0, false, _terminalData, false, false, false);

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
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.PullInputTypes(node);
            this.TestTerminalUsage();
            RefnumTerminal.DataType = VITypes.ByteStreamFileRefnum;
            ErrorInTerminal.DataType = PFTypes.Error;
        }

        #endregion
    }
}
