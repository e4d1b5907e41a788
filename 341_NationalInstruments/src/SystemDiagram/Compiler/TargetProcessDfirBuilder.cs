/*
 * Builds DFIR for a target process. If the registry has a target-specific builder for the target's
 * kind, that builder writes into the root first. Then each direct subprocess is generated onto the
 * root block diagram.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.SystemDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.Compiler
{
    internal sealed class TargetProcessDfirBuilder : ProcessDfirBuilder
    {
        #region Contructor

        public TargetProcessDfirBuilder(IProcess target, IDfirBuilderRegistry registry)
            : base(target, null, registry)
        {
            // Only target-kind processes are accepted; anything else fails with ArgumentException
            // after the base constructor has already run.
            if (!KindUtilities.IsKind<TargetKind>(target))
                throw new ArgumentException("Invalid target kind.", nameof(target));
        }
        #endregion
        protected override void GenerateDfirForRootProcess(DfirRoot dfirRoot, HashSet<IProcess> processesToGenerate)
        {
            var targetDfirBuilder = Registry.FindTargetDfirBuilder(RootProcess.Kind);
            // A missing target builder is not an error; the subprocesses are still generated.
            if (targetDfirBuilder != null)
            {
                targetDfirBuilder.Build(RootProcess, dfirRoot);
            }
            foreach (IProcess subprocess in RootProcess.Subprocesses)
            {
                GenerateDfirForProcess(subprocess, RootProcess, dfirRoot.BlockDiagram, processesToGenerate);
            }
        }
    }
}
