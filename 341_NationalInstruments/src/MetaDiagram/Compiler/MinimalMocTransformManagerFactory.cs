using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MetaDiagram.Compiler
{
    /// <summary>
    /// A minimal transform manager for creating code generation specific source dfws which skips syntactic analysis
    /// and enables only semantic analysis and reflect errors. Intended for consumption with pluginless pipelines
    /// and iterative compile environments.
    /// </summary>
    internal sealed class MinimalMocTransformManagerFactory : IMocTransformManagerFactory
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Creates an instance of a <see cref="MinimalMocTransformManagerFactory"/>
        /// </summary>
        public MinimalMocTransformManagerFactory(IScheduledActivityManager scheduledActivityManager)
        {
            _scheduledActivityManager = scheduledActivityManager;
        }

        public MocTransformManager Create(CompileSpecification compileSpecification,
            DfirRoot sourceDfir,
            ISemanticAnalysisTargetInfo semanticAnalysisTargetInfo)
        {
            var analysisTransforms = CreateSemanticAnalysisTransforms(semanticAnalysisTargetInfo);
            // No code generation transforms are supplied. Only semantic analysis and error
            // reflection run.
            return new StandardMocTransformManager(compileSpecification, sourceDfir, analysisTransforms,
                Enumerable.Empty<IDfirTransform>(),
                _scheduledActivityManager);

        }

        private IEnumerable<IDfirTransformBase> CreateSemanticAnalysisTransforms(ISemanticAnalysisTargetInfo semanticAnalysisTargetInfo)
        {
            var semTransforms = new List<IDfirTransformBase>
            {
                new SemanticAnalysisTransform(semanticAnalysisTargetInfo, null, null)
            };

            // Error reflection is appended after semantic analysis so that it reflects the errors
            // that analysis produced.
            ReflectErrorsTransform.AddErrorReflection(semTransforms, CompilePhase.AnticipatedCodeGeneration);
            return semTransforms;
        }
    }
}
