/*
 * Builds DFIR for a root process that sits under an owning target, passing that target as the
 * owner when the base generation runs. The constructor does not check the owning target, so a null
 * target is only rejected once GenerateDfirForRootProcess is called.
 */
#region Using Directives

using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.DfirBuilder;
using System;
using System.Collections.Generic;

#endregion

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal class RootProcessDfirBuilder : ProcessDfirBuilder
    {
        public RootProcessDfirBuilder(IProcess rootProcess, IProcess owningTarget, IDfirBuilderRegistry registry)
            : base(rootProcess, owningTarget, registry)
        {
        }

        /// <summary>
        /// Checks if owning target process is valid or not
        /// </summary>
        public bool IsOwningTargetValid
        {
            get { return OwningTarget != null; }
        }

        protected override void GenerateDfirForRootProcess(DfirRoot dfirRoot, HashSet<IProcess> processesToGenerate)
        {
            // Without an owning target there is no process to generate the root under.
            if (!IsOwningTargetValid)
            {
                throw new InvalidOperationException("Can not generate Dfir for an untargeted process.");
            }

            // The root process goes into the block diagram of dfirRoot, with the owning target as
            // its owner.
            GenerateDfirForProcess(RootProcess, OwningTarget, dfirRoot.BlockDiagram, processesToGenerate);
        }
    }
}
