using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// This class represents relationship between .jsli file and dependencies located in HTML file
    /// </summary>
    internal class JSLibraryDependency : Dependency
    {
        /// <summary>
        /// The default string comparer is ordinal, so the match is case sensitive: ".JS" or ".CSS"
        /// is not accepted.
        /// </summary>
        private static readonly HashSet<string> _expectedDependencyTargetFileExtensions = new HashSet<string>()
        {
            ".js",
            ".css",
            ".mjs"
        };

        /// <summary>
        /// Constructs a new instance of the dependency.
        /// </summary>
        /// <param name="owningElement">The element owning this dependency.</param>
        /// <param name="targetName">The qualified name to the target that we are going to update our name to match.</param>
        public JSLibraryDependency(IQualifiedSource owningElement, QualifiedName targetName) : base(owningElement, targetName)
        {
            // The base constructor has already received owningElement by the time this check runs.
            Verifier.VerifyArgumentIsNotNull(owningElement, nameof(owningElement));
        }

        /// <inheritdoc/>
        public override DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget)
        {
            // Nop if target has not been deleted and name not changed
            if (renamedTarget.MakeAbsoluteQualifiedName().Equals(TargetName))
            {
                // The target still carries the name this dependency expects, so it stays bound.
                return DependencyResolutionResult.TargetResolvesDependency;
            }

            // Any other name marks the dependency unresolved with the Renamed reason, and the
            // caller is told the moniker no longer resolves.
            EvaluateUnresolve(renamedTarget, DependencyUnresolveReason.TargetRenamed);
            return DependencyResolutionResult.DependencyNotResolved;
        }

        /// <inheritdoc/>
        public override bool CanResolveTo(Envoy target)
        {
            // Only the extension of the target's name decides whether it can resolve.
            return IsValidDependencyTarget(target.Name);
        }

        /// <summary>
        /// Called when this <see cref="JSLibraryDependency"/> has been resolved to its <see cref="IDependency.Target"/>.
        /// </summary>
        /// <param name="targetExport">The underlying target export model element that has been resolved as our target.</param>
        protected override void OnResolved(IDependencyTargetExport targetExport)
        {
            // Do nothing for now because we don't need to set moniker after deserialization.
        }

        /// <inheritdoc/>
        protected override void OnUnresolved(DependencyUnresolveReason reason)
        {
            // Only remote deletion is handled. The comparison avoids reassigning a target that
            // already holds the last resolved name, and other reasons leave the target alone.
            if (reason == DependencyUnresolveReason.TargetRemoved && Target != LastResolvedTargetName)
            {
                // if remote target was deleted, do not unresolve
                // but set the target name back to the last resolved one
                Target = LastResolvedTargetName;
            }
        }

        /// <summary>
        /// Returns true if we only expect certain file extensions to count as resolvable references, otherwise false.
        /// </summary>
        /// <param name="dependencyTarget">The raw dependency data to evaluate for resolution.</param>
        internal static bool IsValidDependencyTarget(QualifiedName dependencyTarget)
        {
            // Only the last identifier, the file name, is checked. Example: [Root, lib, a.min.js]
            // checks "a.min.js", whose extension is ".js".
            return IsValidDependencyTarget(dependencyTarget.Last);
        }

        /// <summary>
        /// Returns true if we only expect certain file extensions to count as resolvable references, otherwise false.
        /// </summary>
        /// <param name="dependencyTarget">The raw dependency data to evaluate for resolution.</param>
        internal static bool IsValidDependencyTarget(string dependencyTarget)
        {
            // A name with no extension gives an extension outside the set, so it is rejected.
            var fileExtension = LongPath.GetExtension(dependencyTarget);
            if (_expectedDependencyTargetFileExtensions.Contains(fileExtension))
            {
                return true;
            }
            return false;
        }
    }
}
