using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using System;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Defines the dependencies for a project. This includes package dependencies and the
    /// implicit package dependencies used by the project.
    /// </summary>
    [ExposeAttachedProperties(typeof(PackageDependenciesDefinition), "http://www.ni.com/PackageManagement")]
    public sealed class PackageDependenciesDefinition : ReferencedFileDefinition
    {
        private const string ElementName = "PackageDependenciesDefinition";

        /// <summary>
        /// Identifies the in-project qualified name scope that holds a project's default PackageDependenciesDefinition.
        /// </summary>
        public const string ScopeIdentifier = "PackageDependenciesScope";

        /// <summary>
        /// Binding keyword for <see cref="ModelDefinitionType"/> property.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, "http://www.ni.com/PackageManagement");

        /// <summary>
        /// String form of <see cref="ModelDefinitionTypeKeyword"/>.
        /// </summary>
        public const string ModelDefinitionTypeString = "PackageDependenciesDefinition";

        /// <summary>
        /// The default document name.
        /// </summary>
        public static readonly string DefaultDocumentName = LocalizedStrings.PackageDependenciesDocument_DefaultDocumentName;

        /// <summary>
        /// The file extension used by PackageDependenciesDefinition documents.
        /// </summary>
        public const string FileExtension = ".sls";

        /// <summary>
        /// The default file name.
        /// </summary>
        public static readonly string DefaultFileName = $"{DefaultDocumentName}{FileExtension}";

        /// <summary>
        /// Exposed property representing the IsDefault property of the backing Envoy.
        /// </summary>
        internal static readonly PropertySymbol IsDefaultPropertySymbol =
            Element.ExposeEnlistedAttachedProperty(
                XName.Get("IsDefault", "http://www.ni.com/PackageManagement"),
                PropertySerializers.BooleanSerializer,
                Element.EnlistAttachedPropertyChanged,
                false,
                typeof(bool),
                PropertySymbolAttributes.InteropOnly);

        /// <summary>
        /// This field always points at the content inserted at index 0 of the components, or is
        /// null when there is none; the two must be changed together.
        /// </summary>
        private ApplicationPackageDependencyContent _applicationPackageDependencyContent;
        private bool _hasUnsatisfiedDependencies;
        private bool _hasPackageQueryError;

        /// <summary>
        /// Create a new <see cref="PackageDependenciesDefinition"/>.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/> that describes the context for the new instance.</param>
        /// <returns>The created instance.</returns>
        [ExportDefinitionFactory(ElementName, "http://www.ni.com/PackageManagement")]
        [StaticBindingKeywords(nameof(ProjectAccessLevels.ProjectDefaultDragDropServiceOptOut))]
        [StaticBindingKeywords(nameof(ProjectAccessLevels.ProjectDefaultCopyPasteServiceOptOut))]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PackageManagement")]
        public static PackageDependenciesDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new PackageDependenciesDefinition();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// The XML element name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/PackageManagement");

        /// <summary>
        /// The element's binding keyword.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets a value indicating whether the related <see cref="Envoy"/> is the default <see cref="Envoy"/>.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                var referencingEnvoy = ReferencingEnvoy;
                // With no referencing envoy, for example before the element is attached, the
                // definition never counts as the default.
                return referencingEnvoy != null && referencingEnvoy.IsDefaultPackageDependenciesEnvoy();
            }
        }

        /// <summary>
        /// Gets the application package dependency content.
        /// </summary>
        internal ApplicationPackageDependencyContent ApplicationPackageDependencyContent
        {
            get => _applicationPackageDependencyContent;
            // The setter enlists the old and new values with the transaction, so undo and redo
            // restore the field through the callback without a second change being recorded.
            private set
            {
                var oldContent = _applicationPackageDependencyContent;
                // Setting the same instance again is a no-op, so no empty transaction entry is
                // made.
                if (!ReferenceEquals(_applicationPackageDependencyContent, value))
                {
                    _applicationPackageDependencyContent = value;
                    TransactionRecruiter.EnlistNonPersistedElementChange(
                        this,
                        nameof(ApplicationPackageDependencyContent),
                        oldContent,
                        _applicationPackageDependencyContent,
                        (d, _) => { _applicationPackageDependencyContent = d; },
                        TransactionHints.Semantic);
                }
            }
        }

        /// <summary>
        /// Gets all of the dependency contents, including the application package.
        /// </summary>
        internal IEnumerable<PackageDependencyContent> AllDependencyContents => Components.OfType<PackageDependencyContent>();

        /// <summary>
        /// Gets all of hte dependencies in the package dependencies.
        /// </summary>
        public IEnumerable<PackageDependencyContent> Dependencies => AllDependencyContents.SkipWhile(d => d is ApplicationPackageDependencyContent);

        /// <summary>
        /// Gets a value indicating whether or not the package dependencies have any dependencies.
        /// </summary>
        public bool IsEmpty => !Dependencies.Any();

        /// <summary>
        /// Gets a value indicating whether this instance is locked, which indicates whether or not the package dependencies can be modified.
        /// </summary>
        public bool IsLocked => ReferencingEnvoy != null && ReferencingEnvoy.LacksPermission(EnvoyPermissions.Modify);

        /// <summary>
        /// Gets or sets a value indicating whether the related <see cref="Envoy"/> contains at least one unsatisfied <see cref="PackageDependencyContent"/>.
        /// </summary>
        internal bool HasUnsatisfiedDependencies
        {
            get => _hasUnsatisfiedDependencies;
            set
            {
                // Changes are enlisted only when the value really changes, so repeating the same
                // value raises no property change.
                if (_hasUnsatisfiedDependencies != value)
                {
                    _hasUnsatisfiedDependencies = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasUnsatisfiedDependencies));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the related <see cref="Envoy"/> has at least one dependency for which the package query failed.
        /// </summary>
        internal bool HasPackageQueryError
        {
            get => _hasPackageQueryError;
            set
            {
                if (_hasPackageQueryError != value)
                {
                    _hasPackageQueryError = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(HasPackageQueryError));
                }
            }
        }

        /// <inheritdoc />
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();
            // The base attach must run first, so the owning name scope can be found before its
            // persistence is set.
            UpdatePackageDependenciesScopePersistenceOnNewChild();
        }

        /// <summary>
        /// Ensures the persistence state of the PackageDependenciesScope in the containing document is synchronized
        /// with the persistence state of this element.
        /// </summary>
        private void UpdatePackageDependenciesScopePersistenceOnNewChild()
        {
            // Ensure the scope that holds this element is persistent when it qualifies.
            var packageDependenciesScope = this.OwningNameScopingEnvoy().Envoy;
            // Only the package dependencies scope is made persistent; a definition in any other
            // scope leaves that scope unchanged.
            if (packageDependenciesScope.ModelDefinitionType == ScopeIdentifier)
            {
                // The scope is created non-persistent at project setup, and becomes persistent
                // once a definition is attached to it.
                packageDependenciesScope.SetPersistent(true);
            }
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);
            // The application content read from the file is the definition's application package dependency.
            _applicationPackageDependencyContent = _applicationPackageDependencyContent ?? component as ApplicationPackageDependencyContent;
        }

        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);
            // The batch rule is given this definition so it can act on the application content
            // during batched changes.
            rules.Add(new ApplicationPackageDependencyBatchRule(this));
        }

        /// <summary>
        /// Add an application package dependency.
        /// </summary>
        /// <param name="packageName"></param>
        /// <param name="packageVersion"></param>
        /// <param name="displayName"></param>
        /// <param name="displayVersion"></param>
        /// <returns></returns>
        internal ApplicationPackageDependencyContent AddApplicationPackageDependencyContent(string packageName, PackageVersion packageVersion, string displayName, string displayVersion)
        {
            var package = Package.CreateBuilder(packageName)
                .WithPackageVersion(packageVersion)
                .WithDisplayName(displayName)
                .WithDisplayVersion(displayVersion)
                .Build();

            return AddApplicationPackageDependencyContent(package);
        }

        /// <summary>
        /// Add an application package dependency.
        /// Note: Supports intended overlapping purposes of InterfacePackage and RuntimePackage.
        /// </summary>
        internal ApplicationPackageDependencyContent AddApplicationPackageDependencyContent(Package package)
        {
            // Only one application dependency may exist, because Dependencies skips just the
            // leading application content.
            if (ApplicationPackageDependencyContent != null)
            {
                throw new InvalidOperationException("ApplicationPackageDependencyContent already exists.");
            }

            ApplicationPackageDependencyContent = ApplicationPackageDependencyContent.Create(package);
            // Index 0 is required; Dependencies only skips the application content when it comes
            // first.
            InsertComponentOfType<PackageDependencyContent>(0, ApplicationPackageDependencyContent);
            return ApplicationPackageDependencyContent;
        }

        /// <summary>
        /// Remove the application package dependency.
        /// </summary>
        internal void RemoveApplicationPackageDependencyContent()
        {
            if (ApplicationPackageDependencyContent != null)
            {
                // The component is removed before the field is cleared, so both changes are
                // enlisted in the same transaction.
                RemoveDependencyContent(ApplicationPackageDependencyContent);
                ApplicationPackageDependencyContent = null;
            }
        }

        /// <summary>
        /// Create a new <see cref="PackageDependencyContent"/>, add it to the list of Dependency items, and return it
        /// for the caller. There will be no <see cref="FeedConfiguration"/>.
        /// </summary>
        internal PackageDependencyContent AddDependencyContent(string packageName, string displayName, params VersionCondition[] versionConditions)
        {
            var package = Package.CreateBuilder(packageName)
                .WithDisplayName(displayName)
                .Build();

            var dependencyContent = PackageDependencyContent.Create(
                package,
                FeedConfiguration.EmptyFeedConfiguration,
                PackageDependencyState.Unknown,
                versionConditions);

            AddComponent(dependencyContent);
            return dependencyContent;
        }

        /// <summary>
        /// Create a new <see cref="PackageDependencyContent"/>, add it to the list of Dependency items, and return it
        /// for the caller. There will be no <see cref="FeedConfiguration"/>.
        /// </summary>
        internal PackageDependencyContent AddDependencyContent(string packageName, string displayName, PackageVersion version)
        {
            return AddDependencyContent(packageName, displayName, new VersionCondition(version));
        }

        /// <summary>
        /// Create a new <see cref="PackageDependencyContent"/>, add it to the list of dependency items,
        /// and return it for the caller. There will be no <see cref="FeedConfiguration"/>.
        /// </summary>
        internal PackageDependencyContent AddDependencyContent(Package package)
        {
            // A package with no version gets no version conditions at all, rather than one built
            // from null.
            var versionConditions = package.PackageVersion != null
                ? new[] { new VersionCondition(package.PackageVersion) }
                : Array.Empty<VersionCondition>();

            var dependencyContent = PackageDependencyContent.Create(
                package,
                FeedConfiguration.EmptyFeedConfiguration,
                PackageDependencyState.Unknown,
                versionConditions);

            AddComponent(dependencyContent);
            return dependencyContent;
        }

        /// <summary>
        /// Create a new <see cref="PackageDependencyContent"/>, add it to the list of dependency items,
        /// and return it for the caller.
        /// </summary>
        internal PackageDependencyContent AddDependencyContent(
            Package package,
            PackageDependencyState state,
            FeedConfiguration feedConfiguration,
            params VersionCondition[] versionConditions)
        {
            // Version conditions passed in take precedence; the package version is used only when
            // none are passed and the package has a version.
            if (!versionConditions.Any() && package.PackageVersion != null)
            {
                versionConditions = new[] { new VersionCondition(package.PackageVersion) };
            }

            var dependencyContent = PackageDependencyContent.Create(
                package,
                feedConfiguration,
                state,
                versionConditions);

            AddComponent(dependencyContent);
            return dependencyContent;
        }

        /// <summary>
        /// Remove the dependency content from the dependencies list in the document.
        /// </summary>
        /// <param name="dependency">The dependency to remove.</param>
        /// <returns><see langword="true"/> if the specified object was removed from the collection; otherwise, <see langword="false"/>.</returns>
        public bool RemoveDependencyContent(PackageDependencyContent dependency)
        {
            return RemoveComponent(dependency);
        }

        /// <summary>
        /// Removes all of the dependency contents in the given collection.
        /// </summary>
        /// <param name="dependencyContents">The set of dependency contents to remove.</param>
        public void RemoveDependencyContents(IEnumerable<PackageDependencyContent> dependencyContents)
        {
            // Each content is removed on its own; contents not in the document are skipped
            // quietly, because the result of RemoveComponent is not checked.
            foreach (var content in dependencyContents)
            {
                RemoveComponent(content);
            }
        }
    }
}
