namespace NationalInstruments.ExternalCode.SourceModel
{
    #region Using Directives

    using NationalInstruments.Core;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Linking;
    using NationalInstruments.PlatformFramework;
    using NationalInstruments.Restricted.FeatureToggles;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Xml.Linq;

    #endregion Using Directives

    /// <summary>
    /// Source model for a DotNetInterface.
    /// </summary>
    public class DotNetInterfaceDefinition : ExternalLibraryDefinition, IDependencyTargetExportChanged
    {
        private string _fullyQualifiedAssemblyName;

        private bool _isSelectedAssemblyPresent;

        private bool _allNonGacReferencedAssembliesPresent;

        private TargetAndReferencedAssemblies _targetAndReferencedAssemblies = TargetAndReferencedAssemblies.Empty;

        private bool _areGacAssemblyReferencesPresent = true;

        private TargetAndReferencedAssemblies AllReferencedAssemblies
        {
            get
            {
                return _targetAndReferencedAssemblies;
            }

            set
            {
                // Equality ignores the order of referenced assemblies, so a value that only
                // reorders them rebuilds no dependencies and enlists no change.
                if (!_targetAndReferencedAssemblies.Equals(value))
                {
                    var oldName = _targetAndReferencedAssemblies;
                    _targetAndReferencedAssemblies = value;

                    // Every project assembly dependency is removed before re-adding, so the
                    // dependency set always mirrors the current value. An empty value leaves none.
                    Dependencies.RemoveOfType<ProjectAssemblyDependency>(this);
                    if (!_targetAndReferencedAssemblies.IsEmpty)
                    {
                        // One dependency for the target, then one for each referenced assembly.
                        // With a target and two referenced assemblies this gives three project
                        // assembly dependencies.
                        Dependencies.Add(this, new ProjectAssemblyDependency(this, _targetAndReferencedAssemblies.Target));
                        _targetAndReferencedAssemblies.ReferencedAssemblies.ForEach(dependencyName => Dependencies.Add(this, new ProjectAssemblyDependency(this, dependencyName)));
                    }
                    else
                    {
                        // With no project assemblies there is nothing outside the GAC that can be
                        // missing, so the flag is forced true.
                        AllNonGacReferencedAssembliesPresent = true;
                    }

                    // Undo and redo go back through this setter, so the dependency set is rebuilt
                    // for the restored value as well.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(AllReferencedAssemblies), oldName, value,
                                         (v, _) => AllReferencedAssemblies = v, TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets the type for this definition.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => _modelDefinitionType;

        private static readonly BindingKeyword _modelDefinitionType = new BindingKeyword(ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Non static property symbol for <see cref="FullyQualifiedAssemblyName"/>
        /// </summary>
        public static readonly PropertySymbol FullyQualifiedAssemblyNamePropertySymbol =
            NationalInstruments.SourceModel.Element.ExposeStaticProperty<DotNetInterfaceDefinition>(nameof(FullyQualifiedAssemblyName),
                                                    obj => obj.FullyQualifiedAssemblyName,
                                                    (obj, value) => obj.FullyQualifiedAssemblyName = (string)value,
                                                    PropertySerializers.StringSerializer);

        /// <summary>
        /// Non static property symbol for <see cref="Target"/>
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol =
            NationalInstruments.SourceModel.Element.ExposeStaticProperty<DotNetInterfaceDefinition>("Target",
                                                    obj => obj.Target,
                                                    (obj, value) => obj.AllReferencedAssemblies = new TargetAndReferencedAssemblies((QualifiedName)value, obj.AllReferencedAssemblies.ReferencedAssemblies),
                                                    PropertySerializers.QualifiedNameSerializer,
                                                    QualifiedName.Empty);

        /// <summary>
        /// Non static property symbol for <see cref="ReferencedAssemblies"/>
        /// </summary>
        public static readonly PropertySymbol ReferencedAssembliesPropertySymbol =
            NationalInstruments.SourceModel.Element.ExposeStaticProperty<DotNetInterfaceDefinition>(nameof(ReferencedAssemblies),
                                                    obj => obj.ReferencedAssemblies,
                                                    (obj, value) => obj.AllReferencedAssemblies = new TargetAndReferencedAssemblies(obj.AllReferencedAssemblies.Target, (IEnumerable<QualifiedName>)value),
                                                    PropertySerializers.EnumerableQualifiedNameSerializer,
                                                    Enumerable.Empty<QualifiedName>());

        /// <summary>
        /// Gets the binding type for the DotNetInterface.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = _modelDefinitionType;

        /// <summary>
        /// Gets the name of this element.
        /// </summary>
        public const string ElementName = "DotNetInterface";

        /// <summary>
        /// Gets the name of this element for moc
        /// </summary>
        public const string MocIdentifierLocalName = ElementName + ".Moc";

        /// <summary>
        /// The file extension for the DotNetInterface type.
        /// </summary>
        public const string FileExtension = ".dni";

        /// <summary>
        /// The XName used for ModelDefinitionType and namescoping.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "DotNetInterface";

        /// <summary>
        /// Name of the palette adapter service for the dotnet palette.
        /// </summary>
        public const string DotNetPaletteSupport = "DotNetInterfacePaletteSupport";

        internal IPathParser GetPathParserForCurrentTarget()
        {
            return PathParserFactory.CreateOrGetPathParser(NationalInstruments.MocCommon.Core.PathTargetHelper.GetTargetDisplayFormatter(this));
        }

        /// <summary>
        /// Gets or sets the fully qualified assembly name of the dll to call.
        /// </summary>
        public string FullyQualifiedAssemblyName
        {
            get
            {
                return _fullyQualifiedAssemblyName;
            }
            set
            {
                //We need to reset the referenced assemblies to avoid errors due to dependency
                //changes while switching assemblies. This is needed for dotnet entry points where the
                //dependency changes to the new assembly's assembly file. Without this code
                //we get an assertion failure for the dependency changed data to be non null or empty
                //in OnExportsChangedAsync because when we are setting NamespaceModels initialize flag
                //to false OnExportsChangedAsync gets called and tries to set all non gac assemblies
                //present to false, because all non gac assemblies references are not present at that time.
                //That is why we need to set the non gac assemblies referenced to empty to fix the issue.
                AllReferencedAssemblies = TargetAndReferencedAssemblies.Empty;
                // Does nothing when the name is unchanged. Otherwise it enlists the change and
                // reloads the assembly details.
                EnlistAndUpdateFullQualifiedAssemblyName(value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Editing in the DotNetinterface is enabled or not.
        /// </summary>
        public bool AllowEditing => IsSelectedAssemblyPresent && AreGacAssemblyReferencesPresent && AllNonGacReferencedAssembliesPresent;

        /// <summary>
        /// Gets a value indicating whether the assembly referenced is present on a machine or not.
        /// </summary>
        public bool AllNonGacReferencedAssembliesPresent
        {
            get
            {
                return _allNonGacReferencedAssembliesPresent;
            }

            set
            {
                if (_allNonGacReferencedAssembliesPresent != value)
                {
                    _allNonGacReferencedAssembliesPresent = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(AllNonGacReferencedAssembliesPresent));
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(AllowEditing));
                }
            }
        }

        /// <summary>
        /// Gets the qualified name of project assembly the DotNetInterface references.
        /// </summary>
        public QualifiedName Target => AllReferencedAssemblies.Target;

        /// <summary>
        /// Gets the referenced assemblies the DotNetInterface references.
        /// </summary>
        public IEnumerable<QualifiedName> ReferencedAssemblies => AllReferencedAssemblies.ReferencedAssemblies;

        /// <summary>
        /// Sets the Target and the dependencies
        /// </summary>
        public void UpdateTargetAndSetDependencies(QualifiedName target, IEnumerable<Envoy> referencedAssemblyEnvoys)
        {
            var referencedAssemblies = new List<QualifiedName>();
            // Referenced assemblies are only recorded when a target is set, and null envoys count
            // as none. An empty target therefore always produces the empty value, which clears all
            // project assembly dependencies.
            if (target != QualifiedName.Empty && referencedAssemblyEnvoys != null)
            {
                foreach (var referencedAssembly in referencedAssemblyEnvoys)
                {
                    // Names are stored relative to this element, which is how the dependencies are
                    // keyed.
                    referencedAssemblies.Add(referencedAssembly.MakeRelativeDependencyName());
                }
            }
            AllReferencedAssemblies = new TargetAndReferencedAssemblies(target, referencedAssemblies);
        }

        /// <summary>
        /// Gets the assembly file name.
        /// </summary>
        public string AssemblyFileName { get; private set; }

        /// <summary>
        /// Gets the assembly version.
        /// </summary>
        public string AssemblyVersion { get; private set; }

        /// <summary>
        /// Gets the assembly culture.
        /// </summary>
        public string AssemblyCulture { get; private set; }

        /// <summary>
        /// Gets the assembly public key token.
        /// </summary>
        public string AssemblyPublicKeyToken { get; private set; }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets a value indicating whether the selected assembly cam be loaded or not.
        /// </summary>
        public bool IsSelectedAssemblyPresent
        {
            get
            {
                return _isSelectedAssemblyPresent;
            }

            private set
            {
                if (_isSelectedAssemblyPresent != value)
                {
                    var oldValue = _isSelectedAssemblyPresent;
                    _isSelectedAssemblyPresent = value;
                    // Undo goes back through this setter, so AllowEditing is raised again on undo
                    // and redo.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsSelectedAssemblyPresent), oldValue, value,
                                                            (v, _) => IsSelectedAssemblyPresent = v, TransactionHints.Semantic);
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(AllowEditing));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Assembly Name for the DotNetInterface is a pure assembly name and no target is selected.
        /// </summary>
        public bool IsConfiguredToAGacAssembly => Target.IsEmpty;

        /// <summary>
        /// Gets a value indicating whether the assembly refered in the DotNetInterface exist on a machine.
        /// </summary>
        public bool AreGacAssemblyReferencesPresent
        {
            get
            {
                return _areGacAssemblyReferencesPresent;
            }

            set
            {
                if (_areGacAssemblyReferencesPresent != value)
                {
                    var oldValue = _areGacAssemblyReferencesPresent;
                    _areGacAssemblyReferencesPresent = value;
                    // Undo writes the field directly, so no AllowEditing notification is raised
                    // when this change is undone.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, nameof(AreGacAssemblyReferencesPresent), oldValue, value,
                                                                        (f, _) => _areGacAssemblyReferencesPresent = f, TransactionHints.Semantic);
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(AllowEditing));
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="DotNetInterfaceDefinition"/>.
        /// </summary>
        /// <param name="elementCreateInfo">The information required to create a <see cref="DotNetInterfaceDefinition"/>.</param>
        /// <returns>A new instance of a <see cref="DotNetInterfaceDefinition"/>.</returns>
        [XmlParserFactoryMethod(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(ElementName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords(MocIdentifierLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
        [StaticBindingKeywords("ProjectItemInfoDefaultService")]
        public static DotNetInterfaceDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new DotNetInterfaceDefinition();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        public override NationalInstruments.DataTypes.ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return NationalInstruments.DataTypes.SolvaNia.Void;
        }

        /// <inheritdoc/>
        public override void SetOwnedDataType(NationalInstruments.DataTypes.ValriTor dataType, PropertySymbol symbol)
        {
            // ExternalLibraryDefinition currently doesn't own any data types.
        }

        /// <summary>
        /// Gets the entry point model definition type.
        /// </summary>
        public override BindingKeyword EntryPointModelDefinitionType =>
            DotNetEntryPoint.ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        public override IEnumerable<ExternalLibraryEntryPoint> LoadedEntryPoints
        {
            get
            {
                foreach (var namespaceModel in NamespaceModels)
                {
                    foreach (var typeModel in namespaceModel.TypeModels)
                    {
                        foreach (var entryPoint in typeModel.EntryPoints)
                        {
                            yield return entryPoint;
                        }
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);

            rules.Add(new CoreBatchRule());
            rules.Add(new ExternalLibraryUniqueNamesBatchRule());
        }

        /// <inheritdoc/>
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();

            // DotNetInterface does enlist changes in certain cases (e.g. otherwise "IsDirty" gets incorrectly set) but almost
            // every transaction on this element results in an invalid state and leads to an exception on commit. As such, since
            // most transactions that get thrown away do not actually cause a true re-load event, we specify that any
            // transactions on this element should get thrown away.
            TransactionManager.DiscardTransactionsOnCommit = true;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
                // The version-zero compatibility for this namespace is added after everything the
                // base class declares.
                yield return new ParsableNamespaceVersionCompatibility(ExternalCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// Gets the namespace models.
        /// </summary>
        public IEnumerable<DotNetNamespaceModel> NamespaceModels =>
            Components.OfType<DotNetNamespaceModel>();

        /// <summary>
        /// Gets the namespace name scoping envoys
        /// </summary>
        public IEnumerable<Envoy> DotNetNamespaceNameScopingEnvoys => Scope.Envoys;

        /// <summary>
        /// Find a namespace model with a given name
        /// </summary>
        /// <param name="dotNetNamespace">The namespace to search, case-sensitive</param>
        /// <returns>The namespace model or null</returns>
        public DotNetNamespaceModel FindNamespaceModel(string dotNetNamespace)
        {
            // Case-sensitive ordinal comparison. The first match wins if several models share a
            // name.
            return NamespaceModels.FirstOrDefault(n => n.DotNetNamespace == dotNetNamespace);
        }

        /// <summary>
        /// Create a new, uninitialized namespace model.
        /// </summary>
        /// <param name="namespaceName">The name of the namespace.</param>
        /// <returns>The namespace model.</returns>
        public DotNetNamespaceModel CreateUninitializedNamespaceModel(string namespaceName)
        {
            // The model is added as a component before it is initialized. Callers that need its
            // data structures must call Initialize themselves.
            var namespaceModel = DotNetNamespaceModel.Create(
                new ElementCreateInfo(Host), namespaceName);
            AddComponent(namespaceModel);
            return namespaceModel;
        }

        /// <summary>
        /// Create a new namespace model and initialize its data structures
        /// </summary>
        /// <param name="namespaceName">The name of the namespace</param>
        /// <returns>The created model</returns>
        public DotNetNamespaceModel CreateInitializedNamespaceModel(string namespaceName)
        {
            var namespaceModel = CreateUninitializedNamespaceModel(namespaceName);
            namespaceModel.Initialize();
            return namespaceModel;
        }

        /// <summary>
        /// Find the namespace with the specified name or create and initialize a new
        /// version of such.
        /// </summary>
        /// <param name="namespaceName">The namespace to search for, case-sensitive</param>
        /// <returns>The namespace model</returns>
        public DotNetNamespaceModel FindOrCreateInitializedNamespaceModel(string namespaceName)
        {
            var namespaceModel = FindNamespaceModel(namespaceName);

            // Reuses an existing model and initializes it only if that has not happened yet, so
            // repeated calls never create duplicates.
            if (namespaceModel == null)
            {
                namespaceModel = CreateInitializedNamespaceModel(namespaceName);
            }
            else if (!namespaceModel.IsInitialized())
            {
                namespaceModel.Initialize();
            }

            return namespaceModel;
        }

        /// <summary>
        /// Create a new namespace name scope
        /// </summary>
        /// <param name="namespaceName">The new name of the namespace</param>
        /// <returns>The envoy to the new namescope</returns>
        public Envoy CreateNamespaceNameScope(string namespaceName)
        {
            // The new scope resolves names upward and requires unique names within it.
            return ((IQualifiedScopeService)Scope.AddNewAutoResolveUpScope(new QualifiedName(namespaceName), NameUniqueness.Unique)).Envoy;
        }

        /// <summary>
        /// Remove a namespace model
        /// </summary>
        /// <param name="namespaceModel">The model to remove</param>
        public void RemoveNamespace(DotNetNamespaceModel namespaceModel)
        {
            RemoveComponent(namespaceModel);
        }

        /// <summary>
        /// This is a listener for a target exports changed event reported by the core.
        /// </summary>
        /// <remarks>
        /// This is not part of the public API.
        /// </remarks>
        /// <param name="envoy">The envoy to the target of the dependency.</param>
        /// <param name="data">The data contained in the event.</param>
        /// <returns> A Task represents the asynchronous operation.</returns>
        public async Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            // The whole handler is a no-op unless the feature toggle for assemblies outside the
            // GAC is on.
            if (!ExternalCodeFeatureToggles.IsCallDotNetAssembliesOutsideGacEnabled) return;

            // An unresolve marks non-GAC references as missing only when a project target is
            // configured. It runs before the rooted check, so it applies even when this element or
            // the envoy is not rooted.
            if (data.IsForUnresolve && !IsConfiguredToAGacAssembly)
            {
                this.TransactUpdateFromDependency(envoy, data, this.TransactionManager, "Updating AllNonGacReferencedAssembliesPresent", () => { AllNonGacReferencedAssembliesPresent = false; });
            }
            // Everything after this point needs both ends rooted.
            if (!Rooted || !envoy.Rooted) return;

            if (data.IsForResolve)
            {
                // A rename only rewrites the stored name. The assembly is not reloaded in that
                // case.
                if (data.OldName != data.CurrentName)
                {
                    UpdateDependencyName(envoy, data);

                    // The flag is only set true here. It is left as is when some dependencies are
                    // still unresolved.
                    if (AreAllDependenciesResolved())
                    {
                        AllNonGacReferencedAssembliesPresent = true;
                    }
                }
                else
                {
                    if (AreAllDependenciesResolved())
                    {
                        // Single requires exactly one project assembly dependency whose name
                        // equals Target, and throws otherwise.
                        var assemblyEnvoy = Dependencies.OfType<ProjectAssemblyDependency>(this).Where(dependency => dependency.TargetName == Target).Single().SelectedTargetEnvoy;
                        // The full name is read from the file on disk, not taken from the stored
                        // name.
                        var fullyQualifiedAssemblyName = AssemblyName.GetAssemblyName(assemblyEnvoy.GetFilePath()).ToString();
                        // The name and the presence flags change only if the load succeeds. A
                        // failed load leaves them unchanged.
                        this.TransactUpdateFromDependency(envoy, data, this.TransactionManager, "Updating Fully Qualified assembly name",
                            () =>
                            {
                                // The target file and the paths of all project assembly
                                // dependencies are passed as search paths, so referenced project
                                // assemblies can be found next to the target.
                                var searchOptions = new AssemblySearchOptions(
                                    new AssemblyName(fullyQualifiedAssemblyName),
                                    AssemblyResolveOption.ResolveByComparingWithSearchPaths,
                                    new List<string> { assemblyEnvoy.GetFilePath() },
                                    true,
                                    AssemblyResolveOption.ResolveByComparingWithSearchPaths,
                                    GetAssemblyResolvePaths());
                                if (DotNetReflector.TryLoadAssemblyAndGetDependencyInformation(searchOptions, false).WasAssemblyLoaded)
                                {
                                    EnlistAndUpdateFullQualifiedAssemblyName(fullyQualifiedAssemblyName);
                                    OnAssemblyLoaded();
                                    AllNonGacReferencedAssembliesPresent = true;
                                }
                            });
                    }
                    else
                    {
                        this.TransactUpdateFromDependency(envoy, data, this.TransactionManager, "Updating all referenced assemblies present property",
                            () => { AllNonGacReferencedAssembliesPresent = false; });
                    }
                }
            }
        }

        /// <summary>
        /// Updates the qualified name of the dependency that was renamed.
        /// </summary>
        private void UpdateDependencyName(Envoy envoy, ExportsChangedData data)
        {
            this.TransactUpdateFromDependency(envoy, data, TransactionManager,"Updating qualified name of dependency", () =>
                {
                if (Target == data.OldName)
                {
                    // The field is written directly instead of through AllReferencedAssemblies, so
                    // the dependencies are not rebuilt. Only a property change for Target is
                    // enlisted.
                    _targetAndReferencedAssemblies = new TargetAndReferencedAssemblies(data.CurrentName, ReferencedAssemblies);
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Target));
                }
                else
                {
                    var oldReferenceAssemblies = ReferencedAssemblies.Where(name => name != data.OldName);
                    // The renamed entry is appended at the end. Its position does not matter
                    // because equality ignores order.
                    var newReferenceAssemblies = oldReferenceAssemblies.Append(data.CurrentName);
                    _targetAndReferencedAssemblies = new TargetAndReferencedAssemblies(Target, newReferenceAssemblies);
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(ReferencedAssemblies));
                }
            });
        }

        /// <summary>
        /// Gets the file paths of the project assemblies the DotNetInterface references
        /// stored in ProjectAssemblyDependency.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> GetAssemblyResolvePaths()
        {
            // One path for each project assembly dependency, in the order the dependencies are
            // stored.
            return Dependencies.OfType<ProjectAssemblyDependency>(this).Select(dependency => dependency.SelectedTargetEnvoy.GetFilePath());
        }

        /// <summary>
        /// Gets a values indicating whether all the dependencies are resolved or not.
        /// </summary>
        private bool AreAllDependenciesResolved()
        {
            // Returns true only when the dependency count exceeds the number of referenced
            // assemblies and every project assembly dependency has a selected envoy. For example,
            // two referenced assemblies plus the target give 2 < 3 and pass this check.
            if (ReferencedAssemblies.Count() < Dependencies.Count())
            {
                return Dependencies.OfType<ProjectAssemblyDependency>(this).All(dependency => dependency.SelectedTargetEnvoy != null);
            }
            return false;
        }

        /// <summary>
        /// Gets the namespace model corresponding to the target namescope.
        /// </summary>
        internal DotNetNamespaceModel GetNamespaceModelForNamescope(Envoy namescope)
        {
            // Only the last segment of the namescope name is compared with the namespace name.
            var matchedNamespaceModel = NamespaceModels.Where(x => x.DotNetNamespace == namescope.Name.Last);
            return matchedNamespaceModel.FirstOrDefault();
        }

        /// <summary>
        /// Updates the Fully qualified assembly name and its properties.
        /// </summary>
        /// <param name="newAssemblyName">The value of the new assembly name.</param>
        private void UpdateFullyQualifiedAssemblyName(string newAssemblyName)
        {
            // The field is set before the details are read, because UpdateAssemblyDetails parses
            // FullyQualifiedAssemblyName.
            _fullyQualifiedAssemblyName = newAssemblyName;
            UpdateAssemblyDetails();
            // Models are cleared after the details are refreshed, on every name change including
            // undo and redo.
            ClearAllNamespaceModelsOnAssemblyValueChange();
        }

        private void UpdateAssemblyDetails()
        {
            var assemblyName = new AssemblyName(FullyQualifiedAssemblyName);

            // A failed load clears IsSelectedAssemblyPresent.
            if (TryLoadAssembly())
            {
                OnAssemblyLoaded();
            }
            else
            {
                IsSelectedAssemblyPresent = false;
            }

            AssemblyFileName = assemblyName.Name;
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(AssemblyFileName));

            AssemblyVersion = assemblyName.Version.ToString();
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(AssemblyVersion));

            AssemblyCulture = assemblyName.CultureInfo.DisplayName;
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(AssemblyCulture));

            // The token is shown as hex without separators. For example, bytes 0xB7 and 0x7A
            // become "B7-7A" from BitConverter and then "B77A".
            AssemblyPublicKeyToken = BitConverter.ToString(assemblyName.GetPublicKeyToken()).Replace("-", string.Empty);
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(AssemblyPublicKeyToken));
        }

        private void OnAssemblyLoaded()
        {
            IsSelectedAssemblyPresent = true;
            // A GAC-configured interface has no project assemblies, so a successful load alone
            // means all non-GAC references are present.
            if (IsConfiguredToAGacAssembly)
            {
                AllNonGacReferencedAssembliesPresent = true;
            }
        }

        private bool TryLoadAssembly()
        {
            Assembly assemblyLoaded = null;
            // A null or empty name counts as not present, and no load is attempted.
            if (string.IsNullOrEmpty(FullyQualifiedAssemblyName)) return false;
            try
            {
                assemblyLoaded = Assembly.Load(FullyQualifiedAssemblyName);
            }
            catch (Exception)
            {
            }

            return (assemblyLoaded != null);
        }

        private void EnlistAndUpdateFullQualifiedAssemblyName(string assemblyFullName)
        {
            if (_fullyQualifiedAssemblyName != assemblyFullName)
            {
                // Undo and redo call UpdateFullyQualifiedAssemblyName, so they also reload the
                // details and clear the namespace models.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(FullyQualifiedAssemblyName),
                    _fullyQualifiedAssemblyName,
                    assemblyFullName,
                    (f, _) => UpdateFullyQualifiedAssemblyName(f),
                    TransactionHints.Semantic);
                // The change is enlisted before it is applied, so the enlisted old value is the
                // name that was current before this call.
                UpdateFullyQualifiedAssemblyName(assemblyFullName);
            }
        }

        private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            var path = DotNetReflector.GetAssemblyPathsFromCurrentComponent(this.GetEnvoyManager()?.EnvoyManagerRootEnvoy).FirstOrDefault(
                p => AssemblyName.GetAssemblyName(p).FullName == args.Name);

            if (path == null)
            {
                return null;
            }
            else
            {
                return Assembly.LoadFrom(path);
            }
        }

        private void ClearAllNamespaceModelsOnAssemblyValueChange()
        {
            // The models are copied first because RemoveComponent changes the collection being
            // enumerated.
            foreach (var namespaceModel in NamespaceModels.ToList())
            {
                // Initialized models and their type models are only marked for delete and stay in
                // place. Uninitialized ones are removed at once.
                if (namespaceModel.IsInitialized())
                {
                    namespaceModel.SetIsMarkedForDelete(true);
                    namespaceModel.TypeModels.ForEach(typeModel => typeModel.SetIsMarkedForDelete(true));
                }
                else
                {
                    RemoveComponent(namespaceModel);
                }
            }
        }

        /// <summary>
        /// An immutable pair of the project target and its referenced project assemblies. The order
        /// of referenced assemblies is not significant.
        /// </summary>
        class TargetAndReferencedAssemblies : IEquatable<TargetAndReferencedAssemblies>
        {
            /// <summary>
            /// Shared empty value. A value with an empty target and no referenced assemblies
            /// compares equal to it.
            /// </summary>
            public static readonly TargetAndReferencedAssemblies Empty = new TargetAndReferencedAssemblies(QualifiedName.Empty, Enumerable.Empty<QualifiedName>());

            public QualifiedName Target { get; }

            public IEnumerable<QualifiedName> ReferencedAssemblies { get; }

            /// <summary>
            /// True for any value equal to Empty, not only the shared instance itself.
            /// </summary>
            public bool IsEmpty => Empty.Equals(this);

            public TargetAndReferencedAssemblies(QualifiedName target, IEnumerable<QualifiedName> referencedAssemblies)
            {
                Target = target;
                ReferencedAssemblies = referencedAssemblies;
            }

            public override bool Equals(object obj)
            {
                // The cast throws for objects of another type.
                return Equals((TargetAndReferencedAssemblies) obj);
            }

            public bool Equals(TargetAndReferencedAssemblies other)
            {
                // Targets must match, and referenced assemblies must be equal regardless of order.
                return other.Target == Target && other.ReferencedAssemblies.UnorderedEquals(ReferencedAssemblies);
            }

            public override int GetHashCode()
            {
                // Combines the target hash with one hash for each referenced assembly.
                return HashCodeHelper.CombineHashCodes(Target.GetHashCode(),
                                                       ReferencedAssemblies.Select(x => x.GetHashCode()));
            }
        }
    }
}
