/*
 * Builds the transform manager that compiles a metadiagram's DFIR. Create wraps the source graph
 * in a StandardMocTransformManager with three steps in order: semantic analysis, computing which
 * errors to reflect, then reflecting them. It supplies no target-DFIR transforms. The scheduled
 * activity manager given at construction is passed to each manager it creates.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    internal class MinimalMocTransformManagerFactory : IMocTransformManagerFactory
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;

        public MinimalMocTransformManagerFactory(IScheduledActivityManager scheduledActivityManager)
        {
            _scheduledActivityManager = scheduledActivityManager;
        }

        public MocTransformManager Create(SpecAndQName specAndQName, DfirRoot sourceDfir)
        {
            return new StandardMocTransformManager(specAndQName, sourceDfir, CreateSemanticAnalysisTransforms(specAndQName), CreateToTargetDfirTransforms(specAndQName), _scheduledActivityManager);
        }

        private IEnumerable<IDfirTransformBase> CreateSemanticAnalysisTransforms(SpecAndQName specAndQName)
        {
            return new List<IDfirTransformBase>()
            {
                new SemanticAnalysisTransform((ISemanticAnalysisTargetInfo)specAndQName.BuildSpec.TargetCompiler),
                new ComputeErrorsToReflectTransform(),
                new ReflectErrorsTransform(CompilePhase.ComputedErrors)
            };
        }

        private IEnumerable<IDfirTransformBase> CreateToTargetDfirTransforms(SpecAndQName specAndQName)
        {
            // Empty sequence, so the manager gets no lowering steps toward target DFIR.
            return Enumerable.Empty<IDfirTransform>();
        }
    }
}
