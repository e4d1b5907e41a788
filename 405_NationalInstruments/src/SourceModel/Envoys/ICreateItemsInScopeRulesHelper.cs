using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.ExternalFileSupport.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Helper extensions for <see cref="ICreateItemsInScopeRules"/>.
    /// </summary>
    public static class ICreateItemsInScopeRulesHelper
    {
        /// <summary>
        /// Returns true if any target/scope in a
        /// given project can contain the given document type.
        /// </summary>
        /// <param name="project">The project to evaluate.</param>
        /// <param name="modelDefinitionType">The model definition type to look for.</param>
        public static bool CanAnyTargetInProjectCreateItem(this Project project, BindingKeyword modelDefinitionType)
        {
            // False when the project has no descendant scopes, or when every scope gives false or
            // null.
            bool canAnyTargetCreateItem = false;
            foreach (IQualifiedScopeService qualifiedScopeService in project.GetDescendantScopes())
            {
                // Compared with true so that null, meaning no rules, does not count as allowed.
                if (qualifiedScopeService.CanAddType(modelDefinitionType) == true)
                {
                    canAnyTargetCreateItem = true;
                    break;
                }
            }
            return canAnyTargetCreateItem;
        }

        /// <summary>
        /// Returns true if any <see cref="ICreateItemsInScopeRules"/>
        /// disallows a given document type (cannot check a specific document
        /// but thats irrelevant in this case because if the type cannot be
        /// targeted now its never going to work anyway).
        /// </summary>
        /// <param name="scopingEnvoy">The input <see cref="ITargetScopeService"/>.</param>
        /// <param name="envoy">The envoy to validate</param>
        /// <returns>True if any <see cref="ICreateItemsInScopeRules"/>
        /// disallows a given document type.</returns>
        public static bool GetDisallowEditItemInScope(this IQualifiedScopeService scopingEnvoy, Envoy envoy)
        {
            // Any single rule that disallows editing wins; with no rules, editing is allowed.
            foreach (var createItemRules in scopingEnvoy.GetCreateItemsInScopeRules())
            {
                if (createItemRules.DisallowEditDocumentType(envoy.ModelDefinitionType, envoy.OverridingModelDefinitionType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true if any <see cref="ICreateItemsInScopeRules"/> 
        /// disallows a given document type (cannot check a specific document
        /// but thats irrelevant in this case because if the type cannot be
        /// targeted now its never going to work anyway).
        /// </summary>
        /// <param name="scopingEnvoy">The input <see cref="ITargetScopeService"/>.</param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <param name="overridingModelDefinitionType">The overriding <see cref="BindingKeyword"/>.</param>
        /// <returns>True if any <see cref="ICreateItemsInScopeRules"/> disallows a given document type.</returns>
        public static bool GetDisallowEditItemInScope(this IQualifiedScopeService scopingEnvoy, BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            foreach (var createItemRules in scopingEnvoy.GetCreateItemsInScopeRules())
            {
                if (createItemRules.DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Among envoys linked to the same item, picks the first whose owning scope allows editing
        /// its type. Order: the envoy itself (0), loaded mirroring (1), unloaded mirroring (2),
        /// loaded non-mirroring (3), unloaded non-mirroring (4); ties go to the nearest ancestor
        /// scope. Returns null when no scope allows it.
        /// </summary>
        private static Envoy SearchForPreferredEnvoy(Envoy envoy)
        {
            var project = envoy.Project;
            var ancestors = project.GetLinkedEnvoys(envoy.LinkId);
            var ancestorScopes = envoy.GetAncestorScopes().ToList();
            var owningNameScope = envoy.GetOwningTargetScope();
            var sortedAncestors = ancestors.OrderBy(e =>
            {
                if (e == envoy)
                {
                    return 0;
                }

                var otherScope = e.GetOwningTargetScope();
                // Mirroring scopes of this envoy's target scope rank ahead of unrelated scopes.
                var preferMirroring = owningNameScope.MirroringScopes.Contains(otherScope);
                var preferEditable = false;
                var referencedFileService = e.GetReferencedFileService();
                if (referencedFileService != null)
                {
                    // A loaded referenced file counts as editable and ranks first within its
                    // group.
                    preferEditable = referencedFileService.ReferencedFileLoaded;
                }

                if (preferMirroring)
                {
                    // Among mirroring files, a loaded file comes before one that is not loaded.
                    if (!preferEditable)
                    {
                        return 2;
                    }

                    return 1;
                }

                // Among files that are not mirroring, a loaded file comes before one that is not loaded.
                if (!preferEditable)
                {
                    return 4;
                }

                // If we made it here return a file that is not mirroring but is editable
                return 3;
            }).ThenBy(e =>
            {
                // Order by closest in the name hierarchy
                var otherScope = e.GetOwningTargetScope();
                // A smaller index means a nearer ancestor scope, so it sorts first.
                var scopeAncestorOrder = ancestorScopes.IndexOf(otherScope);

                // Bump items that can't be selected down in priority order
                if (scopeAncestorOrder < 0)
                {
                    // Scopes outside the ancestor chain sort after every ancestor.
                    scopeAncestorOrder = ancestorScopes.Count;
                }

                return scopeAncestorOrder;
            });

            Envoy preferredEnvoys = null;
            foreach (var preferredEnvoy in sortedAncestors)
            {
                var scope = preferredEnvoy.GetOwningTargetScope();
                // The value is true when editing is disallowed; the name reads the other way.
                var canEditInScope = scope.GetDisallowEditItemInScope(envoy);
                if (!canEditInScope)
                {
                    preferredEnvoys = preferredEnvoy;
                    break;
                }
            }

            return preferredEnvoys;
        }

        /// <summary>
        /// Gets an envoy under a given target.
        /// </summary>
        /// <param name="envoy">An <see cref="Envoy"/>.</param>
        /// <param name="target">A target scope service.</param>
        /// <returns>An envoy under a given target.</returns>
        public static Envoy TryGetPreferredEnvoyUnderTarget(this Envoy envoy, ITargetScopeService target)
        {
            // Only target is checked; a null envoy fails on envoy.Project.
            Verifier.VerifyArgumentIsNotNull(target, nameof(target));

            // Returns null when no linked envoy has target as its owning true target.
            return envoy.Project.GetLinkedEnvoys(envoy.LinkId)
                .FirstOrDefault(x =>
                {
                    var t = x.GetOwningTrueTargetScope();
                    return t != null && t.Equals(target);
                });
        }

        /// <summary>
        /// Gets the linked envoy under the null target.
        /// </summary>
        /// <param name="envoy">An envoy.</param>
        /// <returns>The linked envoy under the null target.</returns>
        public static Envoy GetLinkedEnvoyUnderNullTarget(this Envoy envoy)
        {
            // Returns null when no linked envoy sits under the null target.
            return envoy.Project.GetLinkedEnvoys(envoy.LinkId)
                .FirstOrDefault(x => x.Target.IsNullTarget());
        }

        /// <summary>
        /// Returns the input envoy if allowed and if not, uses find a preferred envoy.
        /// </summary>
        /// <param name="envoy">The input <see cref="Envoy"/>.</param>
        /// <returns>The preferred envoy.</returns>
        public static Envoy TryGetPreferredEnvoy(this Envoy envoy)
        {
            // The envoy is kept whenever its own scope allows editing, before any search.
            if (!envoy.GetOwningScope().GetDisallowEditItemInScope(envoy))
            {
                return envoy;
            }
            else
            {
                return SearchForPreferredEnvoy(envoy);
            }
        }

        /// <summary>
        /// Returns the input envoy if allowed and if not, uses find a preferred envoy.
        /// </summary>
        /// <param name="envoy">The input <see cref="Envoy"/>.</param>
        /// <returns>The preferred envoy.</returns>
        public static Envoy GetPreferredEnvoy(this Envoy envoy)
        {
            // Same as TryGetPreferredEnvoy, but having no editable scope is an error.
            var result = envoy.TryGetPreferredEnvoy();
            if (result == null)
            {
                throw new System.InvalidOperationException("A scope was not found to edit the document type = " + envoy.ModelDefinitionType +
                    ", overriding type = " + envoy.OverridingModelDefinitionType);
            }
            return result;
        }

        /// <summary>
        /// Returns the path to the label where the user should create items of the given
        /// model definition type. If <paramref name="nameScopingEnvoy"/> allows creating items
        /// of the given type, then it is returned. Otherwise, the nearest mirroring name scoping
        /// envoy that allows creating items of the type is returned.
        /// </summary>
        public static ITargetScopeService GetPreferredNameScopingEnvoyForType(this ITargetScopeService nameScopingEnvoy,
            BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Falls back to the first mirroring scope that allows editing, in MirroringScopes
            // order.
            if (!nameScopingEnvoy.GetDisallowEditItemInScope(modelDefinitionType, overridingModelDefinitionType))
                return nameScopingEnvoy;

            foreach (var mirroringNameSpace in nameScopingEnvoy.MirroringScopes)
            {
                if (!mirroringNameSpace.GetDisallowEditItemInScope(modelDefinitionType, overridingModelDefinitionType))
                    return mirroringNameSpace;
            }
            // If no scope allows the type, the original scope is still returned, so callers cannot
            // tell the two cases apart from the result.
            return nameScopingEnvoy;
        }

        /// <summary>
        /// Throws an <see cref="System.InvalidOperationException"/> if <paramref name="envoy"/>
        /// and <paramref name="nameScopingEnvoy"/> are not allowed.
        /// </summary>
        public static void ThrowIfNameScopeDisallowsEnvoy(this ITargetScopeService nameScopingEnvoy, Envoy envoy)
        {
            // A null scope and external file references are never rejected.
            if (nameScopingEnvoy != null &&
                !(envoy.ReferenceDefinition is ExternalFileType) &&
                nameScopingEnvoy.GetDisallowEditItemInScope(envoy))
            {
                throw new System.InvalidOperationException("Envoy is not allowed when the scope does not support the document type = " + envoy.ModelDefinitionType +
                    ", overriding type = " + envoy.OverridingModelDefinitionType);
            }
        }

        /// <summary>
        /// Determines if a given type of document can be added to a specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="envoy">An <see cref="Envoy"/></param>
        /// <returns>Can add or cannot add, it makes a distinction between
        /// no rules applied.
        /// <para>True: The given <see cref="Envoy"/> can be added to  the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// False: The given <see cref="Envoy"/> can not be added to the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// Null: No rules which would make a definitive answer.</para></returns>
        public static bool? CanAddType(this IQualifiedScopeService scope, Envoy envoy)
        {
            return scope.CanAddType(envoy.ModelDefinitionType, envoy.OverridingModelDefinitionType);
        }

        /// <summary>
        /// Determines if a given type of document can be added to a specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <returns>Can add or cannot add, it makes a distinction between
        /// no rules applied.
        /// <para>True: The given <see cref="BindingKeyword"/> can be added to  the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// False: The given <see cref="BindingKeyword"/> can not be added to the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// Null: No rules which would make a definitive answer.</para></returns>
        public static bool? CanAddType(this IQualifiedScopeService scope,
            BindingKeyword modelDefinitionType)
        {
            // With no overriding type, the base type is passed for both.
            return scope.CanAddType(modelDefinitionType, modelDefinitionType);
        }

        /// <summary>
        /// Determines if a given type of document can be added to a specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <param name="overridingModelDefinitionType">The overriding <see cref="BindingKeyword"/>.</param>
        /// <returns>Can add or cannot add, it makes a distinction between
        /// no rules applied.
        /// <para>True: The given <see cref="BindingKeyword"/> can be added to  the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// False: The given <see cref="BindingKeyword"/> can not be added to the given 
        /// <see cref="IQualifiedScopeService"/>.
        /// Null: No rules which would make a definitive answer.</para></returns>
        public static bool? CanAddType(this IQualifiedScopeService scope,
            BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // Stays null only when no rules are found for the scope or its ancestors.
            bool? canCreateType = null;
            foreach (var createItemRules in scope.GetCreateItemsInScopeRules())
            {
                if (createItemRules.DisallowCreateDocumentType(modelDefinitionType, overridingModelDefinitionType))
                {
                    canCreateType = false;
                    break;
                }
                // True means at least one rule ran and none disallowed the type.
                canCreateType = true;
            }

            return canCreateType;
        }

        /// <summary>
        /// Determines if the document type can be edited in the specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        public static bool CanEditType(this IQualifiedScopeService scope,
            BindingKeyword modelDefinitionType)
        {
            return scope.CanEditType(modelDefinitionType, modelDefinitionType);
        }

        /// <summary>
        /// Determines if the document type can be edited in the specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <param name="overridingModelDefinitionType">The overriding <see cref="BindingKeyword"/>.</param>
        public static bool CanEditType(this IQualifiedScopeService scope,
            BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            // With no rules found, editing is allowed.
            foreach (var createItemRules in scope.GetCreateItemsInScopeRules())
            {
                if (createItemRules.DisallowEditDocumentType(modelDefinitionType, overridingModelDefinitionType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Determines if a given item can be added to a specified scope.
        /// </summary>
        /// <param name="scope">A <see cref="IQualifiedScopeService"/></param>
        /// <param name="name">The original <see cref="QualifiedName"/> of the item</param>
        /// <param name="originalScope">The original <see cref="IQualifiedScope"/> of the item</param>
        /// <param name="modelDefinitionType"><see cref="BindingKeyword"/> of the document type.</param>
        /// <param name="overridingModelDefinitionType">The overriding <see cref="BindingKeyword"/>.</param>
        public static bool CanAddItem(this IQualifiedScopeService scope,
            QualifiedName name, IQualifiedScope originalScope,
            BindingKeyword modelDefinitionType, BindingKeyword overridingModelDefinitionType)
        {
            foreach (var createItemRules in scope.GetCreateItemsInScopeRules())
            {
                if (createItemRules.DisallowAddItemToScope(name, originalScope, modelDefinitionType, overridingModelDefinitionType))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets all <see cref="ICreateItemsInScopeRules"/> for the
        /// <paramref name="scope"/> and up the hierarchy to find all
        /// <see cref="ICreateItemsInScopeRules"/> that block the item
        /// from being added to a target. 
        /// </summary>
        public static IEnumerable<ICreateItemsInScopeRules> GetCreateItemsInScopeRules(this IQualifiedScopeService scope)
        {
            // Uses the nearest scope that has any rules; rules of higher scopes are ignored once
            // one is found, not combined.
            while (scope != null)
            {
                var sfps = scope.Envoy.QueryService<ICreateItemsInScopeRules>();
                if (sfps.Any())
                {
                    return sfps;
                }
                scope = scope.Envoy.GetOwningScope();
            }
            // Empty after reaching the top with no rules, which the callers read as allowed or,
            // for CanAddType, as null.
            return Enumerable.Empty<ICreateItemsInScopeRules>();
        }
    }
}
