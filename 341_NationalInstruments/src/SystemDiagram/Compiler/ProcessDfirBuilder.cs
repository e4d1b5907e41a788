using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Builds the DFIR of a process tree: the derived builder decides how its root process is
    /// generated, and every process below it is handed to the process builder the registry holds
    /// for its kind and the kind of the target it runs on.
    /// </summary>
    internal abstract class ProcessDfirBuilder
    {
        /// <param name="rootProcess">The process whose tree is built.</param>
        /// <param name="owningTarget">The target the root process runs on, or null when the root is the target.</param>
        /// <param name="registry">The registry of process and target DFIR builders.</param>
        protected ProcessDfirBuilder(IProcess rootProcess, IProcess owningTarget, IDfirBuilderRegistry registry)
        {
            RootProcess = rootProcess;
            OwningTarget = owningTarget;
            Registry = registry;
        }

        /// <summary>
        /// Gets the process whose tree is built.
        /// </summary>
        public IProcess RootProcess { get; }

        /// <summary>
        /// Gets the target the root process runs on (null for a target's own builder).
        /// </summary>
        public IProcess OwningTarget { get; }

        /// <summary>
        /// Gets the registry the process and target builders are looked up in.
        /// </summary>
        protected IDfirBuilderRegistry Registry { get; }

        /// <summary>
        /// Builds the DFIR of the root process and its descendants into <paramref name="dfirRoot"/>.
        /// Each process of the tree is generated at most once.
        /// </summary>
        public void Build(DfirRoot dfirRoot)
        {
            var processesToGenerate = new HashSet<IProcess>(RootProcess.SelfAndDescendantProcesses);
            GenerateDfirForRootProcess(dfirRoot, processesToGenerate);
        }

        /// <summary>
        /// Generates the root process into <paramref name="dfirRoot"/>.
        /// </summary>
        protected abstract void GenerateDfirForRootProcess(DfirRoot dfirRoot, HashSet<IProcess> processesToGenerate);

        /// <summary>
        /// Generates <paramref name="process"/> running on <paramref name="target"/> into a frame of
        /// <paramref name="destination"/>, then its subprocesses on the same target. A subprocess that is
        /// a target itself is built by its own target builder, so its tree is left out here.
        /// </summary>
        protected void GenerateDfirForProcess(IProcess process, IProcess target, NationalInstruments.Dfir.Diagram destination, HashSet<IProcess> processesToGenerate)
        {
            if (!processesToGenerate.Remove(process))
            {
                return;
            }

            var builder = Registry.FindProcessDfirBuilder(process.Kind, target.Kind);
            if (builder != null)
            {
                // The frame carries the process's name, so the messages its builder sets map back to it.
                var frame = Frame.Create(destination);
                frame.SetSourceModelIds(destination.DfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(process.Identifier));
                builder.Build(process, target, frame);
            }

            foreach (var subprocess in process.Subprocesses)
            {
                if (!KindUtilities.IsKind<TargetKind>(subprocess))
                {
                    GenerateDfirForProcess(subprocess, target, destination, processesToGenerate);
                }
            }
        }
    }
}
