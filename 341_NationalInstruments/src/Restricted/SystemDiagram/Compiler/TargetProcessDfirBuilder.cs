/*
 * Builds DFIR for a target process. The constructor rejects any process that is not of TargetKind
 * and passes no owning target to the base. Generation first runs the registry's target-specific
 * builder for the target's kind, if one exists, then generates each subprocess into the root block
 * diagram with the target as owner.
 */
#region Using Directives

using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Frontend;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using NationalInstruments.SystemModel.Persistence;
using System;
using System.Collections.Generic;

#endregion

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal class TargetProcessDfirBuilder : ProcessDfirBuilder
    {
        public TargetProcessDfirBuilder(IProcess target, IDfirBuilderRegistry registry)
            : base(target, null, registry)
        {
            if (!KindUtilities.IsKind<TargetKind>(target))
            {
                throw new ArgumentException("Invalid target kind.", nameof(target));
            }
        }

        protected override void GenerateDfirForRootProcess(DfirRoot dfirRoot, HashSet<IProcess> processesToGenerate)
        {
            var targetDfirBuilder = Registry.FindTargetDfirBuilder(RootProcess.Kind);
            // A missing target builder is not an error; the subprocesses are still generated.
            if (targetDfirBuilder != null)
            {
                targetDfirBuilder.Build(RootProcess, dfirRoot);
            }

            foreach (var subprocess in RootProcess.Subprocesses)
            {
                GenerateDfirForProcess(subprocess, RootProcess, dfirRoot.BlockDiagram, processesToGenerate);
            }
        }
    }
}
