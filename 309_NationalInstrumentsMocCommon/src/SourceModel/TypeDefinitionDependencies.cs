using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TypeDefinitions.Compiler;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Methods to support getting dependencies for <see cref="ValriTor"/>s used in VIs.
    /// </summary>
    public static class TypeDefinitionDependencies
    {
        /// <summary>
        /// Gets an enumerable of <see cref="T:DfirDependencyForType"/>s for the given <see cref="ValriTor"/>.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="owningElement">Element that owns the type.</param>
        /// <param name="dfirRoot">Root containing dependent block diagram.</param>
        /// <returns>GUIDs of type definitions dependencies and type strings related to the <see cref="ValriTor"/>.</returns>
        public static IEnumerable<DfirDependency> GetDfirDependenciesForType(
            this ValriTor type,
            Element owningElement,
            DfirRoot dfirRoot)
        {
            // Passes false so the type's own typedef is included, and no per-dependency callback
            // is needed.
            return GetDfirDependenciesForType(type, owningElement, dfirRoot, false, null);
        }

        /// <summary>
        /// Get the dependencies from within the type, but not including this type definition as a dependency.
        /// This way you can get the dependencies of this type before the name has been changed. That way the old name is
        /// available to us. This is useful for renames.
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="owningElement">Element that owns the type.</param>
        /// <param name="dfirRoot">Root containing dependent block diagram.</param>
        /// <returns>GUIDs of type definitions dependencies and type strings related to the <see cref="ValriTor"/>.</returns>
        public static IEnumerable<DfirDependency> GetSignatureDependenciesForTypeInsideThisTypeDefinition(
            ValriTor type,
            Element owningElement,
            DfirRoot dfirRoot)
        {
            // Passes true so only typedefs nested inside this one are reported; the outer
            // typedef's old name stays usable during a rename.
            return GetDfirDependenciesForType(type, owningElement, dfirRoot, true, null);
        }

        /// <summary>
        /// Each matched typedef yields three DFIR dependencies that share one dependee name, so
        /// callers should expect a list three times the typedef count.
        /// </summary>
        public static IEnumerable<DfirDependency> GetDfirDependenciesForType(
            this ValriTor type,
            Element owningElement,
            DfirRoot dfirRoot,
            bool ignoreThisTypeDefinition,
            Action<Dependency, DfirDependency> action)
        {
            // Results are collected eagerly into a list because the callback runs inside
            // ForEachTypeDefinitionDependency, not as a lazy sequence.
            var dependencies = new List<DfirDependency>();
            ForEachTypeDefinitionDependency(
                type,
                owningElement,
                ignoreThisTypeDefinition,
                (typedef, dependency) =>
                    {
                        var dfirDependency = CreateDfirDependencyForTypeFromDependency(
                            owningElement,
                            dfirRoot,
                            typedef,
                            dependency);
                        dependencies.Add(dfirDependency);

                        // Also adds a runnable existence dependency on the same dependee, so the
                        // dependent tracks whether the typedef exists.
                        dependencies.Add(new RunnableExistenceDependency(dfirDependency.DependeeName));

                        // Also adds a linking dependency for typedefs that are not saved, keyed by
                        // the same dependee name.
                        dependencies.Add(new NotSavedTypedefLinkingDependency(dfirDependency.DependeeName));

                        // The optional callback sees the source dependency, which may be null,
                        // paired with the DFIR dependency built from it.
                        DelegateHelpers.InvokeIfNotNull(action, dependency, dfirDependency);
                    });
            return dependencies;
        }

        /// <summary>
        /// Creates a DfirDependencyForType from the given dependency and type.
        /// </summary>
        /// <param name="owningElement">Element that owns the type.</param>
        /// <param name="dfirRoot">Root containing dependent block diagram.</param>
        /// <param name="type">The type definition represented by this dependency.</param>
        /// <param name="dependency">Source model dependency.</param>
        /// <returns>A DfirDependencyForType.</returns>
        public static DfirDependency CreateDfirDependencyForTypeFromDependency(
            Element owningElement,
            DfirRoot dfirRoot,
            ValriTor type,
            Dependency dependency)
        {
            // The type is passed by ref because the helper may swap it for the cached data type of
            // the selected envoy.
            var cdn = GetTypeDefinitionDependencyCompilableDefinitionNameAndUpdatedType(
                owningElement,
                dfirRoot,
                ref type,
                dependency);

            return DfirDependencyForTypeHelper.CreateDfirDependencyForType(
                type,
                cdn,
                dfirRoot);
        }

        /// <summary>
        /// Figures out the CompilableDefinitionName and possibly an updated type for a type definition dependency.
        /// </summary>
        /// <param name="owningElement">Element that owns the type.</param>
        /// <param name="dfirRoot">Root containing dependent block diagram.</param>
        /// <returns>A generated CompilableDefinitionName.</returns>
        public static CompilableDefinitionName GetTypeDefinitionDependencyCompilableDefinitionNameAndUpdatedType(
            Element owningElement,
            DfirRoot dfirRoot,
            ref ValriTor type,
            Dependency dependency)
        {
            // A selected target envoy gives an exact name; without one, the name must be predicted
            // from the qualified name.
            if (dependency?.SelectedTargetEnvoy != null)
            {
                var cacheService = TypeDefinitionCacheService.GetCacheService(dependency.SelectedTargetEnvoy);
                // An Unset cached type means the cache has not resolved yet, so the caller's type
                // is kept.
                if (cacheService != null && cacheService.DataType != ValriTor.Unset)
                {
                    type = cacheService.DataType;
                }

                return dependency.SelectedTargetEnvoy.GetCompilableDefinitionName();
            }

            // Without a dependency, the typedef's own qualified name from the type is used as the
            // target name.
            var fullyQualifiedName = dependency?.TargetName ?? type.GetTypeDefinitionQualifiedName();

            return PredictCompilableDefinitionNameForType(
                dfirRoot,
                owningElement,
                fullyQualifiedName);
        }

        /// <summary>
        /// Predicts a CompilableDefinitionName (the form of a DFIR dependency) for the given dependency
        /// as it will appear when the QualifiedNames are resolved, similar to the process done in
        /// TargetScopeLinker RegisterQualifiedNames (whereas this implementation is somewhat "back-engineered"
        /// from RegisterQualifiedName's results).
        /// </summary>
        /// <param name="dependentRoot">The algorithm/class diagram containing the dfir dependent of the dependency. Used to find the dependency's resolver, which is used to predict how the QualifiedName will be resolved into an absolute CompilableDefinitionName. If null, predict a resolver from the dependent element.</param>
        /// <param name="dependentElement">A source element containing the source dependency for the DFIR dependency being predicted here. Only used if no dependentRoot is provided.</param>
        /// <param name="typeQualifiedName"> The source dependency's target name.</param>
        /// <returns>A predicted CompilableDefinition name for the dependency. This may not match the final resolved dependency.</returns>
        private static CompilableDefinitionName PredictCompilableDefinitionNameForType(
            DfirRoot dependentRoot,
            Element dependentElement,
            QualifiedName typeQualifiedName)
        {
            // A null dependentRoot gives no resolver;
            // dependentElement is only used once no resolver or scope service is found.
            var resolver = dependentRoot != null ? ResolveUtilities.FindResolver(dependentRoot.BlockDiagram) : null;
            var absoluteCompilableEnvoyName = resolver?.ResolveAbsoluteDependencyName(typeQualifiedName)?.FirstOrDefault();
            // An empty resolved name counts as a failed resolve and falls through to the
            // scope-based prediction.
            if (absoluteCompilableEnvoyName?.IsEmpty == false)
            {
                return absoluteCompilableEnvoyName.Value.AsCompilableDefinitionName;
            }

            var targetScopeService = resolver?.TargetScopeService;
            var dependentDiagramScope = targetScopeService != null
                ? targetScopeService.Scope
                : TargetScopeServiceHelpers.GetOwningTargetScope(dependentElement).Scope;
            // Joins the absolute scope of the dependent diagram with the relative type name, e.g.
            // scope A.B and name T give A.B.T with no component.
            return new CompilableDefinitionName(
                QualifiedName.Join(dependentDiagramScope.MakeAbsoluteQualifiedName(), typeQualifiedName),
                CompilableDefinitionName.NoComponent);
        }

        /// <summary>
        /// Performs an action for each type definition in the given element with the associated type for it in the <see cref="ValriTor"/>.
        /// </summary>
        /// <param name="type">The type to get dependencies for.</param>
        /// <param name="owningElement">Element that owns the type.</param>
        /// <param name="ignoreThisTypeDefinition">True to avoid checking the dependencies of the type itself, just dependencies within the contained types.</param>
        /// <param name="action">The action to perform for each type definition. The given type parameter
        /// is the type in the type parameter that matches the definition and the dependency
        /// if one is found in the element or null.</param>
        public static void ForEachTypeDefinitionDependency(
            ValriTor type,
            Element owningElement,
            bool ignoreThisTypeDefinition,
            Action<ValriTor, Dependency> action)
        {
            Verifier.VerifyArgumentIsNotNull(owningElement, nameof(owningElement));
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));

            // The descendant walk stops below any element that has typedef targets, so nested
            // typedef contents are not gathered; duplicates by target and envoy are removed.
            var typeDefinitionTargets = owningElement
                .GetSelfAndDescendantsBreadthFirst(
                    element => !element.GetTypeDefinitionTargets().Any())
                .SelectMany(element => element.GetTypeDefinitionTargets())
                .Distinct(TypeDefinitionDependencyComparer.Instance);

            // Check if the owning element is a typedef with a base type that we should track as a dependency.
            var baseTypeDependency = owningElement.GetBaseTypeTarget();
            // The GObject base that every class has is not a real typedef dependency and is
            // excluded.
            bool baseTypeIsAValidDependency = baseTypeDependency != null
                                              && !baseTypeDependency.Target.IsEmpty
                                              && baseTypeDependency.Target !=
                                              TargetCommonTypes.GObjectQualifiedName;

            bool hasChildProperties = (owningElement as GTypeDefinition)
                                          ?.MemberProperties
                                          .Any(property => PFTypes.IsUserDefinedClass(property.PropertyFieldType))
                                      ?? false;

            // Quick exit: with no base type, no targets and no user-defined class members, no
            // callback is ever made.
            if (!baseTypeIsAValidDependency
                && !typeDefinitionTargets.Any()
                && !hasChildProperties)
            {
                return;
            }

            // Distinct stops the callback running twice for a typedef that appears more than once
            // in the type.
            foreach (var typedef in (ignoreThisTypeDefinition
                 ? type.FindAllTopLevelTypeDefinitionsInsideThisTypeDefinition()
                 : type.FindAllTopLevelTypeDefinitions()).Distinct())

            {
                var matchingDependency =
                    GetMatchingDependencyFromElementDependencies(typedef, owningElement, typeDefinitionTargets);
                // Only a dependency with a selected envoy is used directly; otherwise member
                // property dependencies are tried next.
                if (matchingDependency?.SelectedTargetEnvoy != null)
                {
                    action(typedef, matchingDependency);
                }
                else
                {
                    var typedefQualifiedName = typedef.GetTypeDefinitionQualifiedName();
                    // Member field type dependencies are compared by exact qualified name only.
                    matchingDependency = (owningElement as GTypeDefinition)?.MemberProperties.Select(property =>
                            property.FieldTypeDependency).FirstOrDefault(dep =>
                        {
                            return dep?.TargetName == typedefQualifiedName;
                        });
                    if (matchingDependency != null)
                    {
                        action(typedef, matchingDependency);
                    }
                    // If we didn't find a dependency that targets the owning element's dependent, but the owning element is a Typedef with a valid base type dependency,
                    // and the base type dependency is a typedef representing the same class as the typedef we're looking for a dependency on,
                    // then that type dependency serves as our connection.
                    else if (baseTypeIsAValidDependency
                             && baseTypeDependency.Target.MatchesAllOrBeginningSegmentOf(typedefQualifiedName)
                             && baseTypeDependency.SelectedTargetEnvoy != null)
                    {
                        // Use the base type of the typedef as the dependency.
                        action(typedef, baseTypeDependency);
                    }
                    else
                    {
                        // The callback still runs with a null dependency so callers can predict a
                        // name for it.
                        action(typedef, null);
                    }
                }
            }
        }

        /// <summary>
        /// Get a matching dependency for this source definition.
        /// </summary>
        /// <param name="typedefType">The type in the type parameter that matches the definition and the dependency.</param>
        /// <param name="owningElement">The element that contains the dependencies we're inspecting.</param>
        /// <param name="elementDependencies">Source model dependencies for the element.</param>
        /// <returns>The matching dependency, if found.</returns>
        private static Dependency GetMatchingDependencyFromElementDependencies(
            ValriTor typedefType,
            Element owningElement,
            IEnumerable<Dependency> elementDependencies)
        {
            var typedefQualifiedName = typedefType.GetTypeDefinitionQualifiedName();
            // An exact name match is tried first; a trailing-segment match is the fallback for
            // partly qualified targets.
            var foundDependencies = elementDependencies.Where(element => element.Target == typedefQualifiedName);
            if (!foundDependencies.Any())
            {
                foundDependencies =
                    elementDependencies.Where(element => element.Target.MatchesAllOrEndingSegmentOf(typedefQualifiedName));
            }

            var matchingDependency = foundDependencies.FirstOrDefault();

            if (matchingDependency?.SelectedTargetEnvoy != null)
            {
                // Two matches with the same name would be ambiguous and only the first is used, so
                // this is asserted against in debug logs.
                Log.Assert(EnumerableHelper.HasExactly(foundDependencies, 1),
                    "GetSignatureDependenciesForType needs updated to handle multiple types with the same name. Source: "
                    + owningElement.Definition.Name.Last + ", Target: " + typedefQualifiedName.Last);
            }

            return matchingDependency;
        }

        /// <summary>
        /// Gets the default value of the target service, resolving all dependencies in the process.
        /// </summary>
        /// <param name="envoy">Envoy with a cache service.</param>
        /// <returns>Default value.</returns>
        public static object GetTypeDefinitionDefaultValue(Envoy envoy)
        {
            // First throws if the envoy exposes no TypeDefinitionCacheService.
            var service = envoy.QueryService<IMethodCallTarget>().OfType<TypeDefinitionCacheService>().First();
            return service.DefaultValue;
        }

        /// <summary>
        /// Replaces a type definition default value.
        /// </summary>
        /// <param name="envoy">The envoy that the export belongs to.</param>
        /// <param name="content">The content associated with the change.</param>
        /// <param name="originalDefaultValue">The old default value.</param>
        /// <param name="exportsChangeReason">The reason that the type definition exports changed.</param>
        /// <param name="setter">An action to set the new default value.</param>
        public static void OnTypeDefinitionDefaultValueExportChanged(
            Envoy envoy,
            Content content,
            object originalDefaultValue,
            ExportsChangeReason exportsChangeReason,
            Action<object> setter)
        {
            OnTypeDefinitionDefaultValueExportChanged(
                envoy,
                content,
                originalDefaultValue,
                GetTypeDefinitionDefaultValue(envoy),
                exportsChangeReason,
                setter);
        }

        /// <summary>
        /// Optionally sets a new default value for the supplied <paramref name="originalDefaultValue"/>, based on the supplied envoy and the <paramref name="content"/> that exports the value.
        /// </summary>
        /// <param name="envoy">The envoy that the export belongs to.</param>
        /// <param name="content">The element that exports the value.</param>
        /// <param name="originalDefaultValue">The current default value.</param>
        /// <param name="replacementDefaultValue">The replacement default value.</param>
        /// <param name="exportsChangeReason">The reason that the type definition exports changed.</param>
        /// <param name="setter">An action which, if invoked, sets the new default value.</param>
        public static void OnTypeDefinitionDefaultValueExportChanged(
            Envoy envoy,
            Content content,
            object originalDefaultValue,
            object replacementDefaultValue,
            ExportsChangeReason exportsChangeReason,
            Action<object> setter)
        {
            // Unrooted content or a missing envoy leaves the default value unchanged.
            if (envoy == null || !content.Rooted)
            {
                return;
            }

            // Non-qualified content is updated unconditionally; qualified content only when one of
            // its typedef dependencies selects this envoy.
            if (content is IQualifiedSource qualifiedSource)
            {
                if (qualifiedSource.Dependencies.IsEmpty || qualifiedSource.Dependencies.OfType<TypeDefinitionDependency>(qualifiedSource)
                    .All(d => d.SelectedTargetEnvoy != envoy))
                {
                    return;
                }
            }

            setter(replacementDefaultValue);
        }

        /// <summary>
        /// Optionally sets a new data type for the supplied <paramref name="originalType"/>, based on the supplied envoy and the <paramref name="content"/> that exports the value.
        /// </summary>
        /// <param name="envoy">The envoy that the export belongs to.</param>
        /// <param name="content">The element that exports the value.</param>
        /// <param name="originalType">The current data type.</param>
        /// <param name="data">Contextual data with which to evaluate the data type export change handling logic, e.g., the reason for the export change.</param>
        /// <param name="setter">An action which, if invoked, sets the new data type.</param>
        /// <returns>True if we issued a call to <paramref name="setter"/>, otherwise false.</returns>
        public static bool OnTypeDefinitionDataTypeExportChanged(Envoy envoy, Content content, ValriTor originalType, ExportsChangedData data, Action<ValriTor> setter)
        {
            ValriTor resolvedType = envoy.GetTypeFromSignatureCache();

            return OnTypeDefinitionDataTypeExportChanged(
                envoy,
                content,
                originalType,
                resolvedType,
                data,
                setter);
        }

        private static bool OnTypeDefinitionDataTypeExportChanged(
            Envoy envoy,
            Content content,
            ValriTor originalType,
            ValriTor resolvedType,
            ExportsChangedData data,
            Action<ValriTor> setter)
        {
            // An Unset resolved type means the signature cache has nothing yet, so the current
            // type is kept.
            if (envoy is null || !content.Rooted || resolvedType.IsUnset())
            {
                return false;
            }

            if (content is not IQualifiedSource qualifiedSource)
            {
                return false;
            }

            var dependency = qualifiedSource.Dependencies.OfType<TypeDefinitionDependency>(qualifiedSource)
                .FirstOrDefault(d => d.SelectedTargetEnvoy == envoy);
            if (dependency is null)
            {
                return false;
            }

            var changed = false;
            // An invalid definition blocks type updates, except during a rename where the name
            // still has to change.
            if ((envoy.ReferenceDefinition as TypeDefinition)?.IsValid != false || data.IsForRename)
            {
                // ControlDefinition targets are left out of the count, so a single real typedef
                // target still counts as unambiguous.
                bool hasOneDependency = content.GetTypeDefinitionTargets().Where(d => d.Target.Last != "ControlDefinition").Count() == 1;

                ValriTor newType;

                if ((data.IsForResolve || data.IsForPropertyChange)
                    && hasOneDependency
                    && originalType.IsTypedef())
                {
                    // We have one dependency and the type is a simple typedef, so there is no ambiguity with
                    // what the dependency is.  We are going to fixup its type when changing its
                    // dependency to a different typedef.
                    //
                    // NOTE: This only works with one dependency. If there is more than one dependency
                    // you need to deal with nested typedefs (wires and controls may have the same name
                    // inside of a panel type definition).  This is about having hierarchy or having a better
                    // way to disambiguate these values.
                    newType = resolvedType;
                }
                else
                {
                    // The last resolved name identifies which nested typedef in the original type
                    // should be replaced.
                    var lastResolvedName = dependency.GetLastResolvedTargetName();
                    if (data.IsForRename)
                    {
                        var resolvedEnvoyRelativeDependencyName = envoy.MakeRelativeDependencyName();
                        newType = originalType.ReplaceTypeDefinitionType(
                            currentType => ReplaceOriginalTypeWithRenamedType(
                                             currentType,
                                             lastResolvedName,
                                             resolvedEnvoyRelativeDependencyName));
                    }
                    else
                    {
                        // Don't rename the type if the Name is empty. There is no point in using this code without a name.
                        if (lastResolvedName.IsEmpty)
                        {
                            // This is actually the old name at the envoy level but this will work for finding
                            // the type that we actually need to replace.
                            lastResolvedName = data.OldName;
                        }

                        // Matches by either the new resolved name or the last resolved name, so
                        // stale serialized names are also replaced.
                        var resolvedTypeName = resolvedType.GetTypeDefinitionQualifiedName();
                        newType = originalType.ReplaceTypeDefinitionType(
                            currentType => ReplaceOriginalTypeWithResolvedType(
                                             currentType,
                                             resolvedType,
                                             lastResolvedName,
                                             resolvedTypeName));
                    }
                }

                if (newType != originalType)
                {
                    // Counts only real changes, and the setter is called only when the type
                    // actually differs.
                    _counters.IncrementCounter(_dataTypeChangedCounter);
                    setter(newType);
                    changed = true;
                }
            }

            // Placed outside the validity check on purpose; without it a rename is lost until the
            // signature resolves again.
            if (data.IsForRename || data.IsForResolve)
            {
                // This needs to be updated regardless of if the envoy reference definition type is valid otherwise
                // the rename will not stick until this signature is resolved.
                dependency.SetLastResolvedTargetName(envoy.MakeRelativeDependencyName());
            }

            return changed;
        }

        private static ValriTor ReplaceOriginalTypeWithResolvedType(
            ValriTor currentType,
            ValriTor resolvedType,
            QualifiedName lastResolvedName,
            QualifiedName resolvedTypeName)
        {
            var currentTypeName = currentType.GetTypeDefinitionQualifiedName();

            // A typedef already carrying the resolved name is swapped whole for the resolved type.
            if (currentTypeName.Equals(resolvedTypeName))
            {
                return resolvedType;
            }

            // Add a check to see if we've got the original type in our replaced name.
            // this fixes up dependencies that were not resolved when the type was loaded. In these cases
            // the reference definition for the signature will be null and the current type is the one from
            // the serialized data. Then re-resolving the cascading signature after that will have a resolved
            // type that's the same, but its name is different.  We're only replacing the name here so we can make
            // sure those types display correctly.
            //
            // This means that we might take a resolved type, which we don't want and replace the name inside
            // of it (not the entire resolved type). This ensures that we take the invalid name from the
            // serialized type and replace it with the valid one from the resolved signature type.
            if (!lastResolvedName.IsEmpty && lastResolvedName == currentTypeName)
            {
                return currentType.UpdateTypeForNameChange(resolvedTypeName);
            }

            return currentType;
        }

        private static ValriTor ReplaceOriginalTypeWithRenamedType(
            ValriTor currentType,
            QualifiedName lastResolvedName,
            QualifiedName resolvedEnvoyRelativeDependencyName)
        {
            var currentTypeName = currentType.GetTypeDefinitionQualifiedName();

            // There should be a strong naming relationship between the resolved typedef inside the signature (envoy.SignatureCacheService)
            // and the current typedef you are replacing.  We only want to replace the typedef inside the current type
            // if the resolved typedef from the signature has the same name, otherwise we aren't operating on the type we need to.
            if (currentTypeName != lastResolvedName)
            {
                return currentType;
            }

            return currentType.UpdateTypeForNameChange(resolvedEnvoyRelativeDependencyName);
        }

        /// <summary>
        /// Must stay declared after nothing that reads _dataTypeChangedCounter, since
        /// RegisterCounters assigns it during static initialization.
        /// </summary>
        private static readonly PlatformPerformanceCounter _counters = RegisterCounters();
        private static int _dataTypeChangedCounter;

        private static PlatformPerformanceCounter RegisterCounters()
        {
            var counters = new PlatformPerformanceCounter("Type Definition Dependency");
            _dataTypeChangedCounter = counters.AddOverviewCounter("Update Data Type", "Update type definition usage data type");

            counters.Register();

            return counters;
        }
    }

    /// <summary>
    /// Compares two dependencies on type definitions for equality.
    /// </summary>
    internal sealed class TypeDefinitionDependencyComparer : IEqualityComparer<TypeDefinitionDependency>
    {
        private static readonly IEqualityComparer<TypeDefinitionDependency> _instance =
            new TypeDefinitionDependencyComparer();

        /// <summary>
        /// Gets the single instance of this comparer.
        /// </summary>
        public static IEqualityComparer<TypeDefinitionDependency> Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Leaves out the depends-on relationship so same-named dependencies collapse into one;
        /// GetHashCode must stay consistent with this rule.
        /// </summary>
        public bool Equals(TypeDefinitionDependency x, TypeDefinitionDependency y)
        {
            // We don't want to take into account the depends on relationship because it may be different
            // for two dependencies with the same name, but we want to treat them as the same dependency.
            // This really only happens with strings or arrays of strings where we store the type in depends on.
            return x.Target == y.Target && x.SelectedTargetEnvoy == y.SelectedTargetEnvoy;
        }

        public int GetHashCode(TypeDefinitionDependency obj)
        {
            // A null envoy hashes to 0, so null and non-null envoys with the same target still
            // hash consistently with Equals.
            return obj.Target.GetHashCode() ^ (obj.SelectedTargetEnvoy == null ? 0 : obj.SelectedTargetEnvoy.GetHashCode());
        }
    }
}
