/*
 * Vireo execution target that passes new executables to the base class but answers every query
 * itself with nothing. Lookups return null, clone queries return empty sequences or null with a
 * null clone number, and unloading does nothing. A web application executable is built from a
 * runtime identity and a map of top-level names to relative URLs. WebApplicationDeployedPackage
 * holds that same pair.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Vireo.Compiler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Vireo
{
    public class VireoExecutionTarget : ExecutionTarget
    {
        public VireoExecutionTarget(ICompositionHost host)
            : base(new VireoRuntimeExecutionTarget())
        {
            Host = host;
        }

        public void OnExecutableCreated(VireoExecutableFunction executable, CompilableDefinitionName topLevelVIName)
        {
            // Wraps the single top-level name in a one-item sequence for the base overload.
            OnExecutableCreated(executable, topLevelVIName.ToEnumerable());
        }

        public void OnExecutableCreated(IRuntimeEntityIdentity runtimeEntityIdentity, IReadOnlyDictionary<QualifiedName, string> topLevelRelativeUrls, CompilableDefinitionName editorName)
        {
            // Builds the web application executable from the identity and URL map. It is
            // registered under the editor's name, not under each top-level name in the map.
            var executable = new WebApplicationExecutable(this, runtimeEntityIdentity, topLevelRelativeUrls);
            OnExecutableCreated(executable, editorName.ToEnumerable());
        }

        /// <summary>
        /// Empty body: unloading a function has no effect on this target.
        /// </summary>
        public override void UnloadFunction(CompilableDefinitionName functionName)
        {
        }

        /// <summary>
        /// The target keeps no executables, so none is found.
        /// </summary>
        protected override IExecutable TryGetExecutable(CompilableDefinitionName executableName, int cloneNumber)
        {
            return null;
        }

        /// <summary>
        /// Gets the name of the clone as shown in the Call Stack.
        /// </summary>
        public override IEnumerable<CallStackEntry> GetClonePath(ITopLevelExecutable executable)
        {
            return Enumerable.Empty<CallStackEntry>();
        }

        public override ITopLevelExecutable GetRunningFunctionCloneFromCaller(ITopLevelExecutable caller, ITopLevelExecutable callee, ContentId modelIdentifier, out int? cloneNumberOut)
        {
            // The clone number is set to null together with the null result, so callers get
            // neither a clone nor an index.
            cloneNumberOut = null;
            return null;
        }
        public override bool IsSimulationTarget
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set once in the constructor and read-only afterward.
        /// </summary>
        public override ICompositionHost Host { get; }

        public override IEnumerable<ITopLevelExecutable> GetAllClones(ITopLevelExecutable masterExecutable)
        {
            return Enumerable.Empty<ITopLevelExecutable>();
        }

        public override System.Threading.Tasks.Task<IEnumerable<ITopLevelExecutable>> GetAllClonesAsync(ITopLevelExecutable masterExecutable)
        {
            // Returns an already completed task holding an empty sequence, matching GetAllClones.
            return System.Threading.Tasks.Task.FromResult(Enumerable.Empty<ITopLevelExecutable>());
        }

        public override ITopLevelExecutable GetStatefulFunctionClone(ITopLevelExecutable caller, ITopLevelExecutable callee, String callIdentifier, out int? cloneNumberOut)
        {
            cloneNumberOut = null;
            return null;
        }

        public override ITopLevelExecutable GetStatelessFunctionClone(ITopLevelExecutable executable, Int32 cloneNumber)
        {
            return null;
        }
    }

    /// <summary>
    /// Holds the deployment identity and the URL map exactly as they are passed to the constructor.
    /// </summary>
    class WebApplicationDeployedPackage : IDeployedPackage
    {
        public WebApplicationDeployedPackage(IRuntimeEntityIdentity runtimeEntityIdentity, IReadOnlyDictionary<QualifiedName, string> topLevelRelativeUrls)
        {
            DeployedPackageIdentity = runtimeEntityIdentity;
            TopLevelRelativeUrls = topLevelRelativeUrls;
        }

        /// <summary>
        /// Information required to identify the target an application will run on.
        /// </summary>
        public IRuntimeEntityIdentity DeployedPackageIdentity { get; }

        /// <summary>
        /// Mapping from fully qualified VI names to their corresponding endpoint URLs.
        /// </summary>
        public IReadOnlyDictionary<QualifiedName, string> TopLevelRelativeUrls { get; }
    }
}
