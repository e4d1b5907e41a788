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
    /// Removes the end of a path and optionally returns it.
    /// </summary>
    public sealed class StripPathPrimitive : PluginNode
    {
        #region fields
        private StripPathPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }
 
        private StripPathPrimitive(Diagram newParentDiagram, StripPathPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new StripPathPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the code node.</param>
        public static StripPathPrimitive Create(Diagram diagram)
        {
            return new StripPathPrimitive(diagram);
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
            return new StripPathPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public Terminal PathTerminal
        {
            get
            {
                return this.Terminals[0];
            }
        }
        /// <inheritdoc />
        public Terminal StrippedPathTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }
        /// <inheritdoc />
        public Terminal NameTerminal
        {
            get
            {
                return this.Terminals[2];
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
        /// The DfirPrimitiveProcNativeId of the StripPathPrimitive
        /// </summary>
        public static readonly Int32 StaticResourceId = 1420;
        /// <summary>
        /// The type specific data of the StripPathPrimitive
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("path", 0, (DataFlowDirection)0, true, false, true, false, false, false, false, PFTypes.Path),
            new TypeSpecificTerminalData("stripped path", 1, (DataFlowDirection)0, false, true, false, false, false, false, false, PFTypes.Path),
            new TypeSpecificTerminalData("name", 2, (DataFlowDirection)0, false, true, false, false, false, false, false, PFTypes.String)
        };
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 18, "Strip Path", StaticResourceId, (CreateDataValueReferenceFlag)3, (PrimitiveProcRunState)1, (LocalSaveMask)2, (LocalHeaderFlag)4802, (WireIoSpecializedCase)2, (PolyInferenceFlag)2, false, _terminalData, true, false, false);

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
            SemanticAnalysisTools.PullInputTypes(node);
            this.TestTerminalUsage();
            PathTerminal.DataType = PFTypes.Path;
            StrippedPathTerminal.DataType = PFTypes.Path;
            NameTerminal.DataType = PFTypes.Factory.String;
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
