using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    public sealed class VIMocPlugin : VIMocPluginBase
    {
        private readonly NativeMethodCallPreambleDfirTransformManager _nativeMethodCallPreambleManager;

        private readonly ISemanticAnalysisTargetInfo _semanticTargetInfoOverride;
        private readonly ITargetCompiler _targetCompilerOverride;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">our host</param>
        /// <param name="compilerService">the compiler service to use</param>
        /// <param name="anyMocCompiler">the AnyMoc compiler to build components into</param>
        public VIMocPlugin(ICompositionHost host, CompilerService compilerService, IAnyMocCompiler anyMocCompiler) : base(host, compilerService, anyMocCompiler)
        {
            // Preamble manager is fetched from the host once here and reused for every to-target
            // transform list.
            _nativeMethodCallPreambleManager = host.GetSharedExportedValue<NativeMethodCallPreambleDfirTransformManager>();
        }

        /// <summary>
        /// Constructor with the semantic analysis target info and target compiler injected as explicit arguments.
        /// This allows the moc plugin to be parameterized for different targets without requiring different subclasses.
        /// </summary>
        /// <param name="host">our host</param>
        /// <param name="anyMocCompiler">the AnyMoc compiler to build components into</param>
        /// <param name="semanticAnalysisTargetInfo">the semantic analysis target info to use</param>
        /// <param name="targetCompiler">the target compiler to use</param>
        public VIMocPlugin(
            ICompositionHost host,
            IAnyMocCompiler anyMocCompiler,
            ISemanticAnalysisTargetInfo semanticAnalysisTargetInfo,
            ITargetCompiler targetCompiler) : this(host, null, anyMocCompiler)
        {
            _semanticTargetInfoOverride = semanticAnalysisTargetInfo;
            _targetCompilerOverride = targetCompiler;
        }

        /// <summary>
        /// A null override falls back to the base value, so either injected argument may be
        /// omitted.
        /// </summary>
        protected override ISemanticAnalysisTargetInfo SemanticAnalysisTargetInfo => _semanticTargetInfoOverride ?? base.SemanticAnalysisTargetInfo;
        protected override ITargetCompiler TargetCompiler => _targetCompilerOverride ?? base.TargetCompiler;

        protected override IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms(BuildSpec buildSpec)
        {
            // Reads the preambles when the sequence is enumerated, not when the method is called.
            yield return new RegisterSessionPreambleDfirTransform(_nativeMethodCallPreambleManager.Preambles.Select(t => t.Value));
        }

        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // Always reports a function type, regardless of the symbol table.
            return DfirRootRuntimeType.FunctionType;
        }
    }
}
