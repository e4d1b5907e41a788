/*
 * Builds DFIR for a root process placed on an owning target. Generation is handed to the base
 * builder's per-process generation, rooted at the DFIR root's block diagram, and is refused when
 * no owning target is set.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.SystemDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.DfirBuilder;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.Compiler
{
	internal sealed class RootProcessDfirBuilder : ProcessDfirBuilder
	{
		public RootProcessDfirBuilder(IProcess rootProcess, IProcess owningTarget, IDfirBuilderRegistry registry) : 
			base(rootProcess, owningTarget, registry)
		{
		}

		public bool IsOwningTargetValid
		{
			get { return OwningTarget != null; }
		}

		protected override void GenerateDfirForRootProcess(DfirRoot dfirRoot, HashSet<IProcess> processesToGenerate)
		{
			// Throws before the base generation could be handed a null target.
			if (!IsOwningTargetValid)
			{
				throw new InvalidOperationException("Can not generate Dfir for an untargeted process.");
			}

			GenerateDfirForProcess(RootProcess, OwningTarget, dfirRoot.BlockDiagram, processesToGenerate);
		}
	}
}
