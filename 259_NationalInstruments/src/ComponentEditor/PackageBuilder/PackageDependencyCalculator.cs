/*
 * Works out which packages a component or a distribution needs, either as source dependencies or
 * as runtime dependencies. The public entry points check the envoy and then pass the starting
 * components to a private calculator. The calculator walks each component's envoys and loads their
 * definitions. It collects the packages that own the XML namespaces, name control providers and
 * dependency targets those definitions use, and queues further in-edit components when traversal
 * is on. Runtime results run those source packages through the package manager, add implicit
 * "depends on provides" packages, and keep only packages that carry the runtime attribute.
 * Failures that can be described become PackageDependencyCalculationError entries instead of
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Provides methods to calculate package dependencies in source repository content.
    /// </summary>
    public static class PackageDependencyCalculator
    {
        /// <summary>
        /// Attribute applied to library packages that are required for 
        /// dependency.
        /// </summary>
        public static readonly string RuntimePackageAttribute = "VisibleForDeployment";

        #region Calculation Entrypoints 

        /// <summary>
        /// Calculates the source package dependencies of a specified component.
        /// </summary>.
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition.</param>
        /// <returns>A task that returns package dependencies of the specified component.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourcePackageDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy)
        {
            // Runs without any way to cancel; the overload below does the work.
            return CalculateSourcePackageDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the source package dependencies of a specified component.
        /// </summary>.
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition.</param>
        /// <param name="cancellationToken">A cancellation token for the operation.</param>
        /// <returns>A task that returns package dependencies of the specified component.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateSourcePackageDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
        {
            // Passing true means in-edit components that this component depends on are followed,
            // and their packages are included too.
            return CalculatePackageDependenciesOfComponentCoreAsync(componentDefinitionEnvoy, cancellationToken, true);
        }

        /// <summary>
        /// Calculates the runtime package dependencies of a specified component.
        /// </summary>.
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition.</param>
        /// <returns>A task that returns package dependencies of the specified component.</returns>
        public static Task<PackageDependencyCalculationResult> CalculateRuntimePackageDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy)
        {
            return CalculateRuntimePackageDependenciesOfComponentAsync(componentDefinitionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the runtime package dependencies of a specified component.
        /// </summary>.
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition.</param>
        /// <param name="cancellationToken">A cancellation token for the operation.</param>
        /// <returns>A task that returns package dependencies of the specified component.</returns>
        public static async Task<PackageDependencyCalculationResult> CalculateRuntimePackageDependenciesOfComponentAsync(
            Envoy componentDefinitionEnvoy, CancellationToken cancellationToken)
        {
            // Get Install Dependencies
            var resultsFromSource = await CalculatePackageDependenciesOfComponentCoreAsync(componentDefinitionEnvoy, cancellationToken, true);

            // Errors from the source pass are copied first, so they come before any runtime error
            // in the returned list.
            var omittedItems = new List<PackageDependencyCalculationError>(resultsFromSource.Errors);

            // Get Runtime Dependencies
            IEnumerable<Package> runtimeDependencies = Enumerable.Empty<Package>();
            // Only PackageManagerExecutionException becomes an error entry; any other exception,
            // including cancellation, reaches the caller. If the package manager fails,
            // runtimeDependencies stays empty. The result then holds no packages at all, not even
            // the source packages, and only the errors explain why.
            try
            {
                // The source packages are not returned directly. They come back only if
                // GetRuntimeDependenciesOfPackagesAsync keeps them because they carry
                // RuntimePackageAttribute.
                runtimeDependencies = await GetRuntimeDependenciesOfPackagesAsync(
                    componentDefinitionEnvoy.Host,
                    resultsFromSource.PackageDependencies,
                    cancellationToken);
            }
            catch (PackageManagerExecutionException velleviaExecutionEx)
            {
                // The package manager's user visible message is placed into the localized
                // description, so the user sees the underlying cause.
                string description = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculation_FailedToGetRuntimeDependenciesFromVellevia, velleviaExecutionEx.UserVisibleErrorMessage);
                omittedItems.Add(new PackageDependencyCalculationError(LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource, description));
            }

            return new PackageDependencyCalculationResult(runtimeDependencies, omittedItems);
        }

        /// <summary>
        /// Both component entry points share this method. The flag decides whether a dependency on
        /// an in-edit component without an owning package is followed into that component or left
        /// alone.
        /// </summary>
        private static async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfComponentCoreAsync(Envoy componentDefinitionEnvoy,
            CancellationToken cancellationToken, bool shouldTraverseIntoDependentInEditComponents)
        {
            Verifier.VerifyArgumentIsNotNull(componentDefinitionEnvoy, "componentDefinitionEnvoy");
            // Envoys that are not component definitions are rejected up front, because the
            // calculator treats every starting envoy as a component to walk.
            if (!ComponentExtensions.IsComponentDefinitionEnvoy(componentDefinitionEnvoy))
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."), "componentDefinitionEnvoy");
            }

            var componentPackageDependencyCalculator = new PackageDependencyCalculatorForComponents(
                componentDefinitionEnvoy.Host, componentDefinitionEnvoy, cancellationToken)
            {
                TraverseIntoDependentInEditComponents = shouldTraverseIntoDependentInEditComponents
            };
            // Runs the whole queue-driven walk to the end; the calculator's PackageDependencies
            // and Errors only hold complete values after this await.
            await componentPackageDependencyCalculator.CalculatePackageDependenciesAsync();

            // PackageDependencies is a HashSet, so a package reached through several definitions
            // appears once in the result.
            return new PackageDependencyCalculationResult(componentPackageDependencyCalculator.PackageDependencies, componentPackageDependencyCalculator.Errors);
        }

        /// <summary>
        /// Calculates the package dependencies of a specified distribution.
        /// </summary>
        /// <param name="distributionEnvoy">The envoy of the distribution.</param>
        /// <returns>A task that returns package dependencies of the specified distribution.</returns>
        public static Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfDistributionAsync(
            Envoy distributionEnvoy)
        {
            // Runs without any way to cancel; the overload below does the work.
            return CalculatePackageDependenciesOfDistributionAsync(distributionEnvoy, CancellationToken.None);
        }

        /// <summary>
        /// Calculates the package dependencies of a specified distribution.
        /// </summary>
        /// <param name="distributionEnvoy">The envoy of the distribution.</param>
        /// <param name="cancellationToken">A cancellation token for the operation.</param>
        /// <returns>A task that returns package dependencies of the specified distribution.</returns>
        public static async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfDistributionAsync(
            Envoy distributionEnvoy, CancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(distributionEnvoy, "distributionEnvoy");
            // Only envoys that reference a distribution definition are accepted, since the cast
            // below depends on it.
            if (!distributionEnvoy.ReferencesDistributionDefinition())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a distribution envoy."),
                    "distributionEnvoy");
            }

            // A set, so a package needed by several member components is listed once.
            var packageDependencies = new HashSet<Package>();
            var errors = new List<PackageDependencyCalculationError>();

            // Checked before loading, so a call that is already cancelled does no loading work.
            cancellationToken.ThrowIfCancellationRequested();
            // The load lasts until this block ends. The definition and its members are read only
            // inside it, and the calculator also runs inside it.
            using (await distributionEnvoy.LoadAsync())
            {
                var distributionDefinition = (DistributionDefinition) distributionEnvoy.ReferenceDefinition;
                var componentEnvoys = new List<Envoy>();
                foreach (var componentMember in distributionDefinition.ComponentMemberItems)
                {
                    var targetComponent = componentMember.SelectedQualifiedTarget;
                    // A member whose selected target cannot be resolved is reported under the
                    // distribution's name and then skipped, so the other members are still
                    // calculated.
                    if (targetComponent == null)
                    {
                        string componentName = distributionDefinition.Name.Last;
                        string description = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculation_ItemHasUnresolvableDependency, componentMember.Target.Last);
                        errors.Add(new PackageDependencyCalculationError(componentName, description));
                    }
                    else
                    {
                        if (!targetComponent.IsComponentDefinitionEnvoy())
                        {
                            // A resolved target that is not a component definition is treated as a
                            // broken model. It stops the whole calculation instead of becoming an
                            // error entry.
                            throw new InvalidStateException("The component member did not resolve to a component definition envoy.");
                        }
                        componentEnvoys.Add(targetComponent);
                    }
                }

                // Binary distributions get both in-edit traversal and runtime expansion; source
                // distributions get neither. In a source distribution, a dependency on an in-edit
                // component without an owning package is not followed, and it is not reported as
                // loose either.
                bool isBinaryDistribution = distributionDefinition.ContentType == DistributionContentType.Binary;
                var componentPackageDependencyCalculator = new PackageDependencyCalculatorForComponents(
                    distributionEnvoy.Host, componentEnvoys, cancellationToken)
                {
                    TraverseIntoDependentInEditComponents = isBinaryDistribution
                };
                await componentPackageDependencyCalculator.CalculatePackageDependenciesAsync();

                // For a binary distribution only the runtime-filtered packages are returned. A
                // source package without RuntimePackageAttribute is therefore left out even though
                // the calculator found it.
                if (isBinaryDistribution)
                {
                    try
                    {
                        packageDependencies.AddRange(
                            await
                                GetRuntimeDependenciesOfPackagesAsync(
                                    distributionEnvoy.Host,
                                    componentPackageDependencyCalculator.PackageDependencies,
                                    cancellationToken));
                    }
                    catch (PackageManagerExecutionException velleviaExecutionEx)
                    {
                        string componentName = LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource;
                        string description = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculation_FailedToGetRuntimeDependenciesFromVellevia, velleviaExecutionEx.UserVisibleErrorMessage);
                        errors.Add(new PackageDependencyCalculationError(componentName, description));
                    }
                }
                else
                {
                    // Source distributions return exactly the packages the calculator collected.
                    packageDependencies.AddRange(componentPackageDependencyCalculator.PackageDependencies);
                }
                // The errors end up in this order: member resolution errors first, then any
                // package manager error, then the calculator's own errors.
                errors.AddRange(componentPackageDependencyCalculator.Errors);
            }
            
            // This second check means a cancellation requested late in the calculation still
            // throws, and the finished result is discarded.
            cancellationToken.ThrowIfCancellationRequested();
            return new PackageDependencyCalculationResult(packageDependencies, errors);
        }
        #endregion Calculation Entrypoints

        #region Dependency Calculators

        /// <remarks>
        /// This class is not thread safe.
        /// </remarks>
        private sealed class PackageDependencyCalculatorForComponents
        {
            /// <summary>
            /// Wraps the single envoy in a sequence, so both constructors share one set-up path.
            /// </summary>
            public PackageDependencyCalculatorForComponents(ICompositionHost host, Envoy componentDefinitionEnvoy, CancellationToken cancellationToken) :
                this(host, EnumerableHelper.ToEnumerable(componentDefinitionEnvoy), cancellationToken)
            {
            }

            /// <summary>
            /// The starting envoys are copied into ComponentDefinitionEnvoys, but nothing is queued
            /// until CalculatePackageDependenciesAsync runs. The owning package provider and the
            /// namespace schema manager are fetched from the composition host once, here, and
            /// reused for every definition.
            /// </summary>
            public PackageDependencyCalculatorForComponents(ICompositionHost host, IEnumerable<Envoy> componentDefinitionEnvoys, CancellationToken cancellationToken)
            {
                ComponentDefinitionEnvoys.AddRange(componentDefinitionEnvoys);
                CancellationToken = cancellationToken;

                OwningPackageProvider = host.GetSharedExportedValue<IOwningPackageProvider>();
                ParsableNamespaceSchemaManager = host.GetSharedExportedValue<ParsableNamespaceSchemaManager>();
            }

            public CancellationToken CancellationToken { get; }
            public List<Envoy> ComponentDefinitionEnvoys { get; } = new List<Envoy>();
            /// <summary>
            /// Defaults to true; every entry point in this class sets it explicitly before running.
            /// </summary>
            public bool TraverseIntoDependentInEditComponents { get; set; } = true;

            public HashSet<Package> PackageDependencies { get; } = new HashSet<Package>();
            public List<PackageDependencyCalculationError> Errors { get; } = new List<PackageDependencyCalculationError>();

            /// <summary>
            /// First-in first-out queue of component envoys still waiting to be walked.
            /// </summary>
            private Queue<Envoy> ComponentsToProcess { get; } = new Queue<Envoy>();
            /// <summary>
            /// Holds every component ever queued, so each component is walked at most once even
            /// when components refer to each other. Example: A depends on an item in in-edit
            /// component B, and B depends on an item in A. A is seen from the start, B is queued
            /// while walking A, and A is not queued again from B, so the loop ends after two
            /// components.
            /// </summary>
            private HashSet<Envoy> SeenComponents { get; } = new HashSet<Envoy>();

            public async Task CalculatePackageDependenciesAsync()
            {
                CancellationToken.ThrowIfCancellationRequested();
                // Starting envoys go through the same duplicate check, so a component listed twice
                // is walked once.
                AddComponentsToQueueIfUnseen(ComponentDefinitionEnvoys);

                // Only PackageDependencies is reset here; Errors and SeenComponents keep whatever
                // they already hold.
                PackageDependencies.Clear();
                // The queue can grow while this loop runs, because walking one component can queue
                // newly found in-edit components.
                while (ComponentsToProcess.Count > 0)
                {
                    await IncludePackageDependenciesOfSingleComponentAsync(ComponentsToProcess.Dequeue());
                }

                CancellationToken.ThrowIfCancellationRequested();
            }

            private ParsableNamespaceSchemaManager ParsableNamespaceSchemaManager
            {
                get;
            }

            private IOwningPackageProvider OwningPackageProvider
            {
                get;
            }

            /// <summary>
            /// Walks the envoys of one component breadth-first, starting with the component envoy
            /// itself. Each envoy is loaded and its definition examined. Then the envoys of any
            /// envoy manager it references, and its own child envoys, are queued. This local queue
            /// has no visited set; duplicates are only removed at component level, through
            /// SeenComponents.
            /// </summary>
            private async Task IncludePackageDependenciesOfSingleComponentAsync(Envoy componentDefinitionEnvoy)
            {
                var envoysToProcess = new Queue<Envoy>(
                    EnumerableHelper.ToEnumerable(componentDefinitionEnvoy));

                while (envoysToProcess.Count > 0)
                {
                    var envoyToProcess = envoysToProcess.Dequeue();
                    try
                    {
                        CancellationToken.ThrowIfCancellationRequested();
                        // The load is released when the using block ends, which is after this
                        // envoy's children have been queued.
                        using (await envoyToProcess.LoadAsync())
                        {
                            // An envoy without a definition adds no packages, but its children are
                            // still walked.
                            if (envoyToProcess.ReferenceDefinition != null)
                            {
                                await IncludePackageDependenciesOfDefinitionAsync(envoyToProcess.ReferenceDefinition);
                            }

                            if (envoyToProcess.ReferencesEnvoyManager())
                            {
                                var envoyManager = envoyToProcess.GetReferencedEnvoyManager();
                                envoysToProcess.EnqueueRange(envoyManager.Envoys);
                            }

                            envoysToProcess.EnqueueRange(envoyToProcess.Envoys);
                        }
                    }
                    catch (EnvoyLoadException)
                    {
                        // A load failure is recorded under the name of the containing envoy
                        // manager, and the walk goes on with the rest of the queue. The failed
                        // envoy's children are never queued. Cancellation thrown inside the try is
                        // not caught here.
                        string componentName = envoyToProcess.EnvoyManager.Name.Last;
                        string description = string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.PackageDependencyCalculation_ItemContainsUnloadableItem, envoyToProcess.Name.Last);
                        AddError(componentName, description);
                    }
                }
            }

            /// <summary>
            /// Collects packages for one definition in three steps: first the owners of the XML
            /// namespaces its elements use, then the owners of its name elements' name control
            /// providers, and last the owners of its dependency targets.
            /// </summary>
            private async Task IncludePackageDependenciesOfDefinitionAsync(NationalInstruments.SourceModel.Definition definition)
            {
                IncludePackagesProvidingNamespacesToDefinition(definition);
                IncludePackagesProvidingNameControlProvidersToDefinition(definition);

                foreach (var dependency in definition.AllDependencies)
                {
                    // A failed resolution comes back as null instead of throwing, so each bad
                    // dependency gives one error and the remaining dependencies are still checked.
                    var targetEnvoy = await TryResolveQualifiedDependencyAsync(dependency);
                    if (targetEnvoy == null)
                    {
                        var description = string.Format(CultureInfo.CurrentCulture,
                            LocalizedStrings.PackageDependencyCalculation_ItemHasUnresolvableDependency,
                            dependency.TargetName.ToUserVisibleString());
                        AddError(definition.Name.Last, description);
                    }
                    else
                    {
                        // A target owned by a package ends the search for that dependency. That
                        // package's own dependencies are not walked here; only the runtime pass
                        // asks the package manager for them.
                        var owningPackage = OwningPackageProvider.GetOwningPackageOfEnvoy(targetEnvoy);
                        if (owningPackage != null)
                        {
                            PackageDependencies.Add(owningPackage);
                        }
                        else if (TraverseIntoDependentInEditComponents)
                        {
                            var owningComponentDefinitionEnvoy = ComponentExtensions.GetSelfOrOwningComponentDefinitionEnvoy(targetEnvoy);
                            // A target that is in no component, or in the default component,
                            // counts as a loose item. It is reported unless it sits under a
                            // repository manager definition.
                            if (owningComponentDefinitionEnvoy == null || owningComponentDefinitionEnvoy.Name == DefaultComponentHelpers.DefaultComponentName)
                            {
                                // Ignore things that are in the custom devices folder; they are intentionally loose
                                if (!targetEnvoy.IsUnderRepositoryManagerDefinition())
                                {
                                    AddError(definition.Name.Last, LocalizedStrings.PackageDependencyCalculation_ItemRefersToLooseItem, targetEnvoy.Name.Last);
                                }
                            }
                            else
                            {
                                // The target belongs to a named in-edit component, which is queued
                                // once and walked later by the outer loop.
                                AddComponentToQueueIfUnseen(owningComponentDefinitionEnvoy);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Under a model read lock, each name element in the definition tree is matched to a
            /// name control provider by its UdrNamespace and UdrClass, and the provider's owning
            /// package is added if it has one. Each element without a match adds its own error, so
            /// three unmatched name elements give three identical errors. A provider with no owning
            /// package adds nothing.
            /// </summary>
            private void IncludePackagesProvidingNameControlProvidersToDefinition(NationalInstruments.SourceModel.Definition definition)
            {
                using (definition.AcquireModelReadLock())
                {
                    foreach (var element in definition.GetSelfAndDescendantsBreadthFirst())
                    {
                        var nameElement = element as INameElement;
                        if (nameElement == null)
                        {
                            continue;
                        }

                        var nameControlProvider = FindNameControlProvider(element, nameElement.UdrNamespace, nameElement.UdrClass);
                        if (nameControlProvider == null)
                        {
                            AddError(definition.Name.Last, LocalizedStrings.PackageDependencyCalculation_FailedToFindNameControlProvider);
                            continue;
                        }

                        var package = OwningPackageProvider.GetOwningPackageOfNameControlProvider(nameControlProvider);
                        if (package != null)
                        {
                            PackageDependencies.Add(package);
                        }
                    }
                }
            }

            /// <summary>
            /// Exported providers are tried first, in the order GetExports returns them. The first
            /// provider whose namespaces include udrNamespace, and whose classes either include
            /// udrClass or are empty, is chosen. Example: a provider for namespace N with no
            /// classes listed matches every class in N. NameControlProviderHelper is asked only
            /// when no exported provider matches.
            /// </summary>
            private INameControlProvider FindNameControlProvider(Element element, string udrNamespace, string udrClass)
            {
                // Step 1: try to resolve via Exported Name Control Providers
                var exportedNameControlProviders = element.Host.GetExports<INameControlProvider>();
                INameControlProvider nameControlProvider =
                    exportedNameControlProviders
                        .Where(
                            provider => provider.Value.SupportedUdrNamespaces.Contains(udrNamespace))
                        .Where(
                            provider =>
                                provider.Value.SupportedUdrClasses.Contains(udrClass) ||
                                provider.Value.SupportedUdrClasses.Any() == false) // LV-Wires are implicitly supposed to work with static storages.
                        .Select(provider => provider.Value)
                        .FirstOrDefault();

                // Step 2: try to resolve via a matching ExportAttribute's Place
                return nameControlProvider ?? NameControlProviderHelper.FindINameControlProvider(element, udrNamespace,
                    udrClass);
            }

            /// <summary>
            /// Each distinct namespace is resolved once per definition. A namespace the schema
            /// manager does not know adds an "unrecognized content" error. A known namespace that
            /// has no owning package is skipped without an error.
            /// </summary>
            private void IncludePackagesProvidingNamespacesToDefinition(NationalInstruments.SourceModel.Definition definition)
            {
                var namespaceNames = GetNamespaceNamesUsedByDefinition(definition);
                foreach (var namespaceName in namespaceNames)
                {
                    var namespaceInfo = TryResolveNamespaceByName(namespaceName);
                    if (namespaceInfo == null)
                    {
                        AddError(definition.Name.Last, LocalizedStrings.PackageDependencyCalculation_ItemContainsUnrecognizedContent);
                        continue;
                    }

                    var package = OwningPackageProvider.GetOwningPackageOfNamespace(namespaceInfo);
                    if (package != null)
                    {
                        PackageDependencies.Add(package);
                        continue;
                    }
                }
            }

            /// <summary>
            /// The HashSet removes repeats, so a namespace used by a hundred elements is looked up
            /// only once.
            /// </summary>
            private HashSet<string> GetNamespaceNamesUsedByDefinition(NationalInstruments.SourceModel.Definition definition)
            {
                var namespaceNames = new HashSet<string>();
                using (definition.AcquireModelReadLock())
                {
                    foreach (var element in definition.GetSelfAndDescendantsBreadthFirst())
                    {
                        namespaceNames.Add(element.XmlElementName.NamespaceName);
                    }
                }
                return namespaceNames;
            }

            /// <summary>
            /// Returns null when the name is not registered. Reading Metadata on the Lazy does not
            /// create the schema value itself.
            /// </summary>
            private INamespaceSchemaInfo TryResolveNamespaceByName(string namespaceName)
            {
                Lazy<DynamicProperties.INamespaceSchema, INamespaceSchemaInfo> parsableNamespace;
                ParsableNamespaceSchemaManager.NamespacesByName.TryGetValue(namespaceName, out parsableNamespace);
                return parsableNamespace?.Metadata;
            }

            /// <summary>
            /// A load failure during resolution is not reported here. The target is still read
            /// afterwards, and if none is found, the caller reports the dependency as unresolvable.
            /// </summary>
            private async Task<Envoy> TryResolveQualifiedDependencyAsync(Linking.IQualifiedDependency dependency)
            {
                CancellationToken.ThrowIfCancellationRequested();

                try
                {
                    await dependency.ResolveAndInitializeAsync();
                }
                catch (EnvoyLoadException)
                {
                }
                return GetTargetEnvoyForDependency(dependency);
            }

            /// <summary>
            /// For Dependency instances SelectedTargetEnvoy comes first. Only when it is null is a
            /// target taken from QualifiedTargets, and only through TryGetSingleElement.
            /// </summary>
            private Envoy GetTargetEnvoyForDependency(Linking.IQualifiedDependency dependency)
            {
                // Special case Dependency because since switching that from QualifiedName to QualifiedDependency, we
                //  introduced a regression because SelectedTargetEnvoy is not persisted as an attribute.
                Envoy targetEnvoy = (dependency as Dependency)?.SelectedTargetEnvoy;
                if (targetEnvoy == null)
                {
                    EnumerableHelper.TryGetSingleElement(dependency.QualifiedTargets, out targetEnvoy);
                }
                return targetEnvoy;
            }

            private void AddComponentsToQueueIfUnseen(IEnumerable<Envoy> componentDefinitionEnvoys)
            {
                foreach (var componentEnvoy in componentDefinitionEnvoys)
                {
                    AddComponentToQueueIfUnseen(componentEnvoy);
                }
            }

            /// <summary>
            /// The check and the add happen together, so every envoy ever placed in the queue is
            /// also in SeenComponents.
            /// </summary>
            private void AddComponentToQueueIfUnseen(Envoy componentDefinitionEnvoy)
            {
                if (!SeenComponents.Contains(componentDefinitionEnvoy))
                {
                    ComponentsToProcess.Enqueue(componentDefinitionEnvoy);
                    SeenComponents.Add(componentDefinitionEnvoy);
                }
            }

            private void AddError(string source, string description)
            {
                Errors.Add(new PackageDependencyCalculationError(source, description));
            }

            private void AddError(string source, string descriptionFormatString, object descriptionArgument)
            {
                // Formats with the current culture, because the text is shown to the user.
                var description = string.Format(CultureInfo.CurrentCulture, descriptionFormatString, descriptionArgument);
                AddError(source, description);
            }
        }

        #endregion Dependency Calculators

        #region Runtime Dependency Helpers

        /// <summary>
        /// Gets runtime dependencies of the input packages.
        /// </summary>
        /// <remarks>
        /// Runtime dependencies are packages that are not source dependencies but are required for a component to execute.
        /// </remarks>
        internal static async Task<IEnumerable<Package>> GetRuntimeDependenciesOfPackagesAsync(ICompositionHost host, IEnumerable<Package> sourcePackages, CancellationToken cancellationToken)
        {
            // Cancellation is checked first, even when the input is empty.
            cancellationToken.ThrowIfCancellationRequested();

            var sourcePackagesList = sourcePackages.ToList();
            // Empty input returns before the package manager is looked up or called.
            if (sourcePackagesList.Count == 0)
            {                
                return Enumerable.Empty<Package>();
            }

            // We will start off with our input set and repeat with additional packages until we are done
            var packageManager = host.GetSharedExportedValue<PackageManagerWrapper>();
            
            // First the package manager returns the dependencies of the source packages. That
            // combined set is then grown through implicit provides dependencies, and finally
            // filtered to runtime-marked packages. Example: source package S depends on D, and D
            // has ImplicitDependencyOnProvides set to X. If package R provides X and carries
            // VisibleForDeployment, expansion gives S, D, R and R's dependencies, and filtering
            // keeps R plus any of the others that carry the attribute.
            var initialPackageDependencies =
                await packageManager.RetrievePackageDependenciesAsync(sourcePackagesList,
                    cancellationToken);

            var packagesIncludingDependsOnProvides =
                await IncludeDependsOnProvidesAsync(packageManager,
                    sourcePackagesList.Concat(initialPackageDependencies),
                    cancellationToken);

            return FilterToRuntimeDependencies(packagesIncludingDependsOnProvides);
        }

        private static async Task<IEnumerable<Package>> IncludeDependsOnProvidesAsync(
    PackageManagerWrapper packageManager, IEnumerable<Package> packages, CancellationToken cancellationToken)
        {
            // The result set also serves as the visited set for the queue below.
            var packagesIncludingOnProvidesDependencies = new HashSet<Package>();
            var queue = new Queue<Package>(packages);
            while (queue.Count != 0)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var package = queue.Dequeue();
                // Packages already in the result are skipped, so cycles between provides packages
                // still end.
                if (!packagesIncludingOnProvidesDependencies.Contains(package))
                {
                    var onProvidesDependencies =
                        (await GetDependsOnProvidesDependenciesOfPackageAsync(packageManager, package,
                            cancellationToken)).ToList();

                    // Both the providing packages and their dependencies are queued, so each of
                    // them is checked in turn for its own implicit provides.
                    if (onProvidesDependencies.Any())
                    {
                        queue.EnqueueRange(
                            onProvidesDependencies.Concat(
                                await packageManager.RetrievePackageDependenciesAsync(onProvidesDependencies,
                                    cancellationToken)));
                    }
                    // Every dequeued package is added, whether or not it has a provides
                    // dependency. The result is therefore the input plus everything reached from
                    // it.
                    packagesIncludingOnProvidesDependencies.Add(package);
                }

            }

            return packagesIncludingOnProvidesDependencies;
        }

        private static async Task<IEnumerable<Package>> GetDependsOnProvidesDependenciesOfPackageAsync(
            PackageManagerWrapper packageManager, Package package, CancellationToken cancellationToken)
        {
            IEnumerable<string> onProvidesDependency;
            // Packages without the attribute have no implicit dependency.
            if (package.Attributes.TryGetValue(DependsOnProvidesAttribute, out onProvidesDependency))
            {
                string provides;
                // Any number of values other than one is logged as an internal error, and the
                // package is treated as having no implicit dependency.
                if (!onProvidesDependency.TryGetSingleElement(out provides))
                {
                    Log.ReportErrorInternal(3268895946U,
                        "DependsOnProvides should only have a single value. Actual values: " +
                        onProvidesDependency.Aggregate(string.Empty,
                            (s, s1) => string.Format("{0};{1}", s, s1)));
                    return Enumerable.Empty<Package>();
                }

                // The single attribute value is used as the provides name, and every package that
                // provides it is returned.
                return await packageManager.RetrievePackagesWithProvidesAsync(provides, cancellationToken);
            }

            return Enumerable.Empty<Package>();
        }

        private static IEnumerable<Package> FilterToRuntimeDependencies(
            IEnumerable<Package> packagesToFilter)
        {
            // Only the presence of the attribute key is checked; the packages keep their input
            // order.
            return packagesToFilter.Where(pkg => pkg.Attributes.ContainsKey(RuntimePackageAttribute));
        }

        #endregion Runtime Dependency Helpers

        #region Constants

        /// <summary>
        /// XML attribute used for implicit dependencies of runtime packages (implicitly dependent on the runtime package they provide).
        /// </summary>
        public static readonly string DependsOnProvidesAttribute = "ImplicitDependencyOnProvides";

        #endregion

    }
}
