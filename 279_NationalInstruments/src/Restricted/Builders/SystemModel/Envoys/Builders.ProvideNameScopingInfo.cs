using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// Produces name scoping info
    /// </summary>
    public class BuildersProvideNameScopingInfo : ProvideNameScopingInfo
    {
        /// <summary>
        /// Language Name
        /// </summary>
        public override string DocumentLanguageName
        {
            get { return ""; }
        }

        /// <summary>
        /// The target scope name.
        /// </summary>
        public override string TargetScopeDisplayName
        {
            get
            {
                // Both properties require read access to the envoy before they walk its scopes.
                AssociatedEnvoy.AssertInternalReadAccess();

                var targetScope = AssociatedEnvoy.GetOwningTargetScope();
                // A mirrored scope is shown under the name of the scope it mirrors. This only
                // happens when a mirror name is set and the mirrored scope resolves.
                if (!targetScope.MirrorName.IsEmpty && targetScope.MirroredScope != null)
                {
                    return GetDisplayName(targetScope.MirroredScope);
                }
                else
                {
                    return GetDisplayName(targetScope);
                }
            }
        }

        /// <summary>
        /// Indicates whether the target scope that contains this envoy should be hidden from
        /// end users.
        /// </summary>
        public override bool IsTargetScopeHidden
        {
            get
            {
                AssociatedEnvoy.AssertInternalReadAccess();

                var targetScope = AssociatedEnvoy.GetOwningTargetScope();
                // Scopes that reference a build specification are hidden, in addition to anything
                // the base hides.
                return base.IsTargetScopeHidden || targetScope.IsBuildSpecificationReferenceScope();
            }
        }

        /// <summary>
        /// Retrieves the target scope display name. The target scope display name is made up by the parenting
        /// targets and mirroring information.
        /// </summary>
        /// <param name="targetScope">The target scope.</param>
        /// <returns>The TargetScope display name.</returns>
        public string GetDisplayName(ITargetScopeService targetScope)
        {
            // Walks from the outermost scope inward, so names build from the outside in. For
            // example, a target "T1" holding a build spec "Release" gives "T1 (Release)", and a
            // nested target "T2" under it gives "T1 (Release):T2".
            var scopeList = targetScope.Envoy.GetSelfAndAncestors().OfType<ITargetScopeService>().Reverse();
            string displayName = string.Empty;
            foreach (var scope in scopeList)
            {
                string displayNamePart = null;
                if (scope.IsBuildSpecificationScope())
                {
                    var definition = (BuildSpecificationDefinition)scope.Envoy.ReferenceDefinition;
                    displayNamePart = definition?.GetBuildSpecDisplayName();
                    if (string.IsNullOrEmpty(displayNamePart))
                    {
                        // A build specification without a display name ends the walk. The name
                        // built up to that point is returned.
                        break;
                    }
                }
                else if (scope.IsTarget())
                {
                    // Each target name is appended with ":" and is not put in parentheses.
                    displayName = AppendTargetName(displayName, scope);
                }
                else
                {
                    // Any other scope adds a part only when its definition is a build
                    // specification reference with a display name.
                    var definition = scope.Envoy.ReferenceDefinition as BuildSpecificationReferenceDefinition;
                    displayNamePart = definition?.GetBuildSpecRefDisplayName();
                }

                if (!string.IsNullOrEmpty(displayNamePart))
                {
                    displayName = FormatBuildspecName(displayName, displayNamePart);
                }
            }

            return displayName;
        }

        /// <summary>
        /// Appends the display name of the target to the display name of the parent scope
        /// </summary>
        /// <param name="parentScopeName">The display name of the parent</param>
        /// <param name="targetScope">The target scope</param>
        /// <returns>The modified name of the parent scope</returns>
        protected virtual string AppendTargetName(string parentScopeName, ITargetScopeService targetScope)
        {
            var name = parentScopeName;

            // The first name gets no leading colon.
            if (!string.IsNullOrEmpty(name))
            {
                name += ":";
            }

            name += targetScope.GetScopeDisplayName();
            return name;
        }

        /// <summary>
        /// Constructs a name for a buildspec scope from the qualified scope path and the buildspec name.
        /// </summary>
        /// <param name="parentScopeName">The display name of the parent scope name</param>
        /// <param name="buildSpecName">The buildspec name</param>
        /// <returns>The constructed display name.</returns>
        protected static string FormatBuildspecName(string parentScopeName, string buildSpecName)
        {
            // This is a fixed format that is not localized, so parentScopeName may be empty, which
            // gives a leading space.
            return LocalizationHelpers.NotLocalized(string.Format("{0} ({1})", parentScopeName, buildSpecName));
        }
    }
}
