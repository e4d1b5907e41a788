using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Rule that never disallows any document type.
    /// </summary>
    public sealed class AllowSupportForItemsInScopeService : EnvoyService, ICreateItemsInScopeRules
    {
        public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return false;
        }

        /// <inheritdoc />
        public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return false;
        }

        /// <inheritdoc />
        public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return false;
        }
    }

    /// <summary>
    /// Rule that disallows every document type.
    /// </summary>
    public sealed class DisallowSupportForItemsInScopeService : EnvoyService, ICreateItemsInScopeRules
    {
        public bool DisallowEditDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return true;
        }

        /// <inheritdoc />
        public bool DisallowCreateDocumentType(BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return true;
        }

        /// <inheritdoc />
        public bool DisallowAddItemToScope(QualifiedName name, IQualifiedScope originalScope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return true;
        }
    }

    /// <summary>
    /// Helper for determining what can be edited under a given scope.
    /// </summary>
    public static class CreateItemsInScopeRulesHelper
    {
        /// <summary>
        /// Get whether we support editing a document under a scope.
        /// </summary>
        /// <param name="scopingEnvoy">This scope or any ancestor that has a <see cref="QualifiedScopeHelper.ShowItemsInScope"/> property.</param>
        /// <param name="envoy">The envoy</param>
        /// <returns>True if we support editing this envoy.</returns>
        public static bool GetDisallowEditItemInScope(this IQualifiedScopeService scopingEnvoy, Envoy envoy)
        {
            // The rules come from the nearest scope that has any, and a single disallowing rule
            // wins.
            foreach (var createRules in scopingEnvoy.GetCreateItemsInScopeRules())
            {
                if (createRules.DisallowEditDocumentType(envoy.ModelDefinitionType, envoy.OverridingModelDefinitionType))
                {
                    return true;
                }
            }
            
            // With no rules found anywhere up the chain, editing is allowed.
            return false;
        }
        
        /// <summary>
        /// Get whether we support editing a document under a scope.
        /// </summary>
        /// <param name="scopingEnvoy">This scope or any ancestor that has a <see cref="QualifiedScopeHelper.ShowItemsInScope"/> property.</param>
        /// <param name="modelDefinitionType">Model definition type</param>
        /// <param name="overridingModelDefinitionType">Overriding model definition type</param>
        /// <returns>True if we support editing this envoy.</returns>
        public static bool GetDisallowEditItemInScope(this IQualifiedScopeService scopingEnvoy, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            foreach (var createRules in scopingEnvoy.GetCreateItemsInScopeRules())
            {
                if (createRules.DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Try to find an envoy that is linked to this envoy with the given target.
        /// </summary>
        /// <param name="envoy">The envoy whose linked envoys are searched.</param>
        /// <param name="target">The target the linked envoy must belong to.</param>
        /// <returns>The "preferred" envoy, which is not stubbed in the case where there are multiple matches.</returns>
        public static Envoy TryGetPreferredEnvoyUnderTarget(this Envoy envoy, ITargetScopeService target)
        {
            Verifier.VerifyArgumentIsNotNull(target, "target");

            // Returns the first linked envoy whose true owning target scope equals the target;
            // linked envoys with no such scope are skipped.
            return envoy.Project.GetLinkedEnvoys(envoy.LinkId).FirstOrDefault(x =>
                                                                              {
                                                                                  var linkedTarget =
                                                                                      TargetScopeServiceHelpers
                                                                                          .GetOwningTrueTargetScope(x);
                                                                                  return linkedTarget != null &&
                                                                                         linkedTarget.Equals(target);
                                                                              });
        }

        /// <summary>
        /// Find the linked envoy under a null target (this is done always to provide a stable representation)
        /// </summary>
        /// <param name="envoy">The envoy whose linked envoys are searched.</param>
        /// <returns>The linked envoy under the null target, or null if there is none.</returns>
        public static Envoy GetLinkedEnvoyUnderNullTarget(this Envoy envoy)
        {
            return envoy.Project.GetLinkedEnvoys(envoy.LinkId)
                .FirstOrDefault(x => x.Target.IsNullTarget());
        }

        /// <summary>
        /// Try to find envoy that is linked to this and is editable.
        /// </summary>
        /// <param name="envoy">Envoy to find the preferred one for</param>
        /// <returns>The editable envoy or null if none exist</returns>
        public static Envoy TryGetPreferredEnvoy(this Envoy envoy)
        {
            // Selection and ordering are left to the feature set; null when it returns nothing.
            return envoy.Project.FeatureSet.SelectEnvoysForEdit(envoy).FirstOrDefault();
        }

        /// <summary>
        /// Finds the envoys the edit verb on an envoy opens: the envoy and the envoys linked to it (its item under the
        /// other targets), the envoy first, less those whose scope disallows editing their type.
        /// </summary>
        /// <param name="envoy">The envoy edited.</param>
        /// <returns>The envoys that may be edited.</returns>
        public static System.Collections.Generic.IEnumerable<Envoy> FindPreferredEnvoys(this Envoy envoy)
        {
            var candidates = new[] { envoy }.Concat(envoy.Project?.GetLinkedEnvoys(envoy, true) ?? Enumerable.Empty<Envoy>());
            return candidates.Where(candidate => !(candidate.GetOwningScope()?.GetDisallowEditItemInScope(candidate) ?? false)).ToList();
        }

        /// <summary>
        /// Find the preferred envoy where we support editing, with an exception if none are found
        /// </summary>
        /// <exception cref="InvalidOperationException">Could not find the preferred envoy (since it does not exist)</exception>
        public static Envoy GetPreferredEnvoy(this Envoy envoy)
        {
            var result = envoy.TryGetPreferredEnvoy();
            if (result == null)
            {
                throw new InvalidOperationException(
                    FormattableString.Invariant(
                        $"A scope was not found to edit envoy = \"{EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(envoy)}\" with model definition type = \"{envoy.ModelDefinitionType}\" and overriding model definition type = \"{envoy.OverridingModelDefinitionType}\""
                        ));
            }

            return result;
        }
        
        /// <summary>
        /// Gets the preferred name scoping envoy for the given type.  This goes through itself and its mirroring scopes to find one where the given type can be edited
        /// </summary>
        /// <param name="nameScopingEnvoy">The scope to start from.</param>
        /// <param name="modelDefinitionType">Model definition type</param>
        /// <param name="overridingModelDefinitionType">Overriding model definition type</param>
        /// <returns>The first scope that allows editing the type, or the given scope if none does.</returns>
        public static ITargetScopeService GetPreferredNameScopingEnvoyForType(this ITargetScopeService nameScopingEnvoy, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // The scope itself is preferred; mirroring scopes are tried only when it disallows the
            // type.
            if (!nameScopingEnvoy.GetDisallowEditItemInScope(modelDefinitionType, overridingModelDefinitionType))
            {
                return nameScopingEnvoy;
            }

            foreach (var scope in nameScopingEnvoy.MirroringScopes)
            {
                if (!scope.GetDisallowEditItemInScope(modelDefinitionType, overridingModelDefinitionType))
                {
                    return scope;
                }
            }

            // Falls back to the original scope even though it disallows the type, so callers must
            // not read the result as permission to edit.
            return nameScopingEnvoy;
        }

        [Obsolete(
            "This will no longer ever throw because we have changed the UX where we want to " +
            "always allow adding envoys to scopes and opening documents (4/22/2017)")]
        public static void ThrowIfNameScopeDisallowsEnvoy(this ITargetScopeService nameScopingEnvoy, Envoy envoy)
        {
        }

        /// <summary>
        /// Gets whether the envoy can be edited under its target scope.
        /// </summary>
        /// <param name="envoy">The envoy</param>
        /// <returns>True if no rule of the scope disallows editing the envoy.</returns>
        public static bool IsSupportedUnderScope(this Envoy envoy)
        {
            // Starts from the envoy's own target; an empty rule set means the envoy is supported.
            return !envoy.Target.GetCreateItemsInScopeRules().Any(r => r.DisallowEditDocumentType(envoy.ModelDefinitionType, envoy.OverridingModelDefinitionType));
        }

        public static bool IsSupportedUnderScope(this IQualifiedScopeService scope, BindingKeyword modelDefinitionType)
        {
            // With no overriding type, the model type is passed for both arguments.
            return IsSupportedUnderScope(scope, modelDefinitionType, modelDefinitionType);
        }

        public static bool IsSupportedUnderScope(this IQualifiedScopeService scope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            foreach (var createRules in scope.GetCreateItemsInScopeRules())
            {
                if (createRules.DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType))
                {
                    return false;
                }
            }
            return true;
        }

        [Obsolete("2017-06-12: Use IsSupportedUnderScope instead", false)]
        public static bool CanEditType(this IQualifiedScopeService scope, BindingKeyword modelDefinitionType)
        {
            return IsSupportedUnderScope(scope, modelDefinitionType);
        }

        [Obsolete("2017-06-12: Use IsSupportedUnderScope instead", false)]
        public static bool CanEditType(this IQualifiedScopeService scope, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            return IsSupportedUnderScope(scope, modelDefinitionType, overridingModelDefinitionType);
        }

        /// <summary>
        /// Gets whether a target scope supports documents of a type: none of its
        /// <see cref="ITargetDefinitionTypeSupportPolicy"/> services refuses the type.
        /// </summary>
        /// <param name="target">The target scope.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>Whether the type is supported.</returns>
        public static bool SupportsModelDefinitionType(this ITargetScopeService target, BindingKeyword modelDefinitionType)
        {
            return !target.Envoy.QueryService<ITargetDefinitionTypeSupportPolicy>().Any(policy => !policy.SupportsModelDefinitionType(modelDefinitionType, BindingKeyword.Empty));
        }

        private static System.Collections.Generic.IEnumerable<ICreateItemsInScopeRules> GetCreateItemsInScopeRules(this IQualifiedScopeService scope)
        {
            // Walks up owning scopes and stops at the first one exposing any rules, so rules on
            // outer scopes are never combined with inner ones.
            for (; scope != null; scope = scope.Envoy.GetOwningScope())
            {
                var queryResult = scope.Envoy.QueryService<ICreateItemsInScopeRules>();
                if (queryResult.Any())
                {
                    return queryResult;
                }
            }

            return Enumerable.Empty<ICreateItemsInScopeRules>();
        }
    }
}
