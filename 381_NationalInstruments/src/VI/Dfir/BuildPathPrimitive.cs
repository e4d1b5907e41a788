using System;
using System.Collections.Generic;
using System.Linq;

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
    /// Builds a path from a base path and optional name and relative path.
    /// </summary>
    public sealed class BuildPathPrimitive : PluginNode
    {
        #region fields
        private BuildPathPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }
 
        private BuildPathPrimitive(Diagram newParentDiagram, BuildPathPrimitive nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new BuildPathPrimitive.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the code node.</param>
        public static BuildPathPrimitive Create(Diagram diagram)
        {
            return new BuildPathPrimitive(diagram);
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
            return new BuildPathPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public Terminal AppendedPathTerminal
        {
            get
            {
                return this.Terminals[0];
            }
        }
        /// <inheritdoc />
        public Terminal NameOrRelativePathTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }
        /// <inheritdoc />
        public Terminal BasePathTerminal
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
        /// The DfirPrimitiveProcNativeId of the BuildPathPrimitive
        /// </summary>
        public static readonly Int32 StaticResourceId = 1419;
        /// <summary>
        /// The type specific data of the BuildPathPrimitive
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData =new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("appended path", 0, (DataFlowDirection)0, false, true, false, false, false, false, false, PFTypes.Path),
            new TypeSpecificTerminalData("name or relative path", 1, (DataFlowDirection)0, true, false, true, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("base path", 2, (DataFlowDirection)0, true, true, false, false, false, false, false, PFTypes.Path)
        };
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)6, 17, "Build Path", StaticResourceId, (CreateDataValueReferenceFlag)3, (PrimitiveProcRunState)2, (LocalSaveMask)1, (LocalHeaderFlag)4802, (WireIoSpecializedCase)2, (PolyInferenceFlag)0, false, _terminalData, true, false, false);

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
            UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, BasePathTerminal, PFTypes.Path, UnaryTypesStrategy.PathScalarStrategy);
            UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, NameOrRelativePathTerminal, PFTypes.String, UnaryTypesStrategy.StringPathScalarStrategy);
            AppendedPathTerminal.DataType = PFTypes.Path;
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
