/*
 * Models a distribution definition document: it keeps persisted settings such as output directory,
 * version, company, product, description and targeted product behind transacted setters, and holds
 * its content as child components. Those components are one output, one build target, dependency
 * entries on packages and member items. A newly created definition gets the output and the build
 * target, while a parsed one may register a post-parse fixup that retypes application-rooted
 * members. After members are added, MembersAddedBatchRule finishes their initialization and
 * briefly caches a default install location provider that QueryService hands out. Build target
 * changes flow from the nested DistributionBuildTarget to the members, either as a plain change or
 * as a rename.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Definition of a distribution document that also acts as a merge target, accepting member
    /// items merged into it.
    /// </summary>
    public sealed class DistributionDefinition : Definition, IMergeTarget
    {
        #region Constants

        /// <summary>
        /// Type string registered with the definition factory and wrapped by
        /// ModelDefinitionTypeKeyword.
        /// </summary>
        public const string ModelDefinitionTypeString = "DistributionDefinition";
        /// <summary>
        /// Extension stripped from the document name to form DistributionName.
        /// </summary>
        public const string FileExtension = ".lvdist";
        /// <summary>
        /// Backing store for the explicit output directory; it stays empty whenever the directory
        /// matches the computed default.
        /// </summary>
        private string _outputDirectory = string.Empty;

        internal const string SchemaUri = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// The name of the change the output types' content providers raise when the formatted root and relative locations
        /// of the members change (the members' destination column shows them).
        /// </summary>
        public const string FormattedRootAndRelativeLocationPropertyName = nameof(FormattedRootAndRelativeLocationPropertyName);
        private const string ElementName = "DistributionDefinition";
        private const string DescriptionPropertyName = "ShortDescription";

        internal const string NiCertificatesPackageName = "ni-certificates";
        internal const string AddonNameQualifier = "src";
        internal const string AddonNameSeparator = "-";

        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <summary>
        /// Each ExposeStaticProperty registration pairs a persisted property name with a getter, a
        /// setter, a serializer and a default value; this one goes through OutputDirectoryCore, so
        /// it reads and writes only the stored value, never the computed default.
        /// </summary>
        private static readonly PropertySymbol _outputDirectoryPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(OutputDirectory),
                obj => obj.OutputDirectoryCore,
                (obj, value) => obj.OutputDirectoryCore = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        internal static readonly Version VersionDefaultValue = new Version(1, 0, 0, 0);

        private Version _version = VersionDefaultValue;
        private static readonly Version _defaultVersion = new Version(1, 0, 0, 0);

        /// <summary>
        /// Persisted version; setting it goes through the Version setter, so a loaded value can be
        /// replaced when AutoIncrementOnBuild is on.
        /// </summary>
        private static readonly PropertySymbol _versionPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(Version),
                obj => obj.Version,
                (obj, value) => obj.Version = (Version)value,
                PropertySerializers.VersionSerializer,
                defaultValue: _defaultVersion);

        private bool _autoIncrementOnBuild = true;

        private static readonly PropertySymbol _autoIncrementOnBuildPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(AutoIncrementOnBuild),
                obj => obj.AutoIncrementOnBuild,
                (obj, value) => obj.AutoIncrementOnBuild = (bool)value,
                PropertySerializers.BooleanSerializer,
                defaultValue: true);

        private string _company = string.Empty;

        private static readonly PropertySymbol _companyPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(Company),
                obj => obj.Company,
                (obj, value) => obj.Company = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        private string _product = string.Empty;

        private static readonly PropertySymbol _productPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(Product),
                obj => obj.Product,
                (obj, value) => obj.Product = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        private string _description = string.Empty;

        /// <summary>
        /// Description is persisted under the ShortDescription name rather than under the
        /// property's own name.
        /// </summary>
        private static readonly PropertySymbol _descriptionPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                DescriptionPropertyName,
                obj => obj.Description,
                (obj, value) => obj.Description = (string)value,
                PropertySerializers.StringSerializer,
                defaultValue: string.Empty);

        private static readonly PropertySymbol _targetedProductPropertySymbol =
            ExposeStaticProperty<DistributionDefinition>(
                nameof(TargetedProduct),
                obj => obj.TargetedProduct,
                (obj, value) => obj.TargetedProduct = (DistributionBuildProductTarget)value,
                PropertySerializers.CreateEnumSerializer<DistributionBuildProductTarget>(),
                defaultValue: DistributionBuildProductTarget.Shared);

        private DistributionBuildProductTarget _targetedProduct;

        private DistributionBuildTarget _buildTarget;

        /// <summary>
        /// Lazily built package instance shared by all definitions; see NICertificatesPackage.
        /// </summary>
        private static Package _niCertificatesPackage;

        #endregion

        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        internal static DistributionDefinition CreateDistributionDefinition(IElementCreateInfo elementCreateInfo)
        {
            var definition = new DistributionDefinition();
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        #region IModelDefinition properties

        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        #endregion

        public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

        /// <summary>
        /// Removes every occurrence of the extension from the last name segment, for example
        /// "App.lvdist" gives "App".
        /// </summary>
        public string DistributionName => Name.Last.Replace(FileExtension, string.Empty);

        public string OutputDirectory
        {
            get
            {
                // An empty stored value means "use the default", so the getter recomputes the
                // default each time and follows later changes to the project builds directory or
                // the name.
                return string.IsNullOrEmpty(OutputDirectoryCore)
                    ? GetDefaultOutputDirectory()
                    : OutputDirectoryCore;
            }
            set => OutputDirectoryCore = value;
        }

        private string OutputDirectoryCore
        {
            get => _outputDirectory;

            set
            {
                // Null is rejected here, while an empty string is accepted and means the default.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                var oldOutputDirectory = _outputDirectory;
                // Filtering happens before the comparison with the default, so "::Builds\App " and
                // "Builds\App" are treated alike.
                var newOutputDirectory = FilterOutInvalidPaths(value);
                // A value equal to the default, compared as path names, is stored as empty; for
                // example, with default "C:\Proj\Builds\App", setting that same path stores "" and
                // OutputDirectory still returns it.
                newOutputDirectory = !LongPath.PathNameEquals(newOutputDirectory, GetDefaultOutputDirectory()) ? newOutputDirectory : string.Empty;

                if (oldOutputDirectory != newOutputDirectory)
                {
                    _outputDirectory = newOutputDirectory;
                    // The enlisted lambda writes the backing field directly, skipping the
                    // filtering and default check, so it sets exactly the old or new stored value.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(OutputDirectory),
                        oldOutputDirectory,
                        _outputDirectory,
                        (str, _) => _outputDirectory = str,
                        TransactionHints.Semantic);
                }
            }
        }

        internal string GetDefaultOutputDirectory()
        {
            // Only a rooted definition has a referencing envoy and project to ask; otherwise, or
            // when the project gives no builds directory, the default is empty.
            var buildsDirectory = Rooted ? ComponentBuilds.GetProjectBuildsDirectory(ReferencingEnvoy.Project) : string.Empty;
            return string.IsNullOrEmpty(buildsDirectory)
                ? string.Empty
                : LongPath.Combine(buildsDirectory, DistributionName);
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long", Justification = "LabVIEW")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#", Justification = "LabVIEW")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        internal static string FilterOutInvalidPaths(string path)
        {
            // Null and empty both become empty, which OutputDirectoryCore then treats as the
            // default.
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            var invalid = LongPath.GetInvalidPathChars();
            
            if (path.IndexOfAny(invalid) >= 0)
            {
                // Every invalid path character is dropped wherever it appears, not just at the
                // ends.
                path = new string(path.Where(c => !invalid.Contains(c)).ToArray());
            }

            // Remove volume separators from the beginning
            while (path.Any() && path.First() == Path.VolumeSeparatorChar)
            {
                path = path.Substring(1);
            }

            return path.Trim();
        }

        public Version Version
        {
            get => _version;

            set
            {
                var oldVersion = _version;
                // Setting an equal version records no transaction; a null value throws here
                // because Equals is called on it.
                if (!value.Equals(oldVersion))
                {
                    _version = value;
                    if (AutoIncrementOnBuild)
                    {
                        // When the build value from the helper is -1, the assigned version is
                        // replaced by one made from the helper's major and minor values, the other
                        // helper value (or 0 if it is also -1) and 0; otherwise the assigned value
                        // is kept.
                        int revision = PackageBuildHelpers.GetLabVIEWBuildVersion(this);
                        if (revision == -1)
                        {
                            revision = 0;

                            int build = PackageBuildHelpers.GetLabVIEWRevisionVersion(this);
                            if (build == -1)
                            {
                                build = 0;
                            }

                            var newVersion = new Version(PackageBuildHelpers.GetLabVIEWMajorVersion(this),
                                PackageBuildHelpers.GetLabVIEWMinorVersion(this),
                                build,
                                revision);

                            _version = newVersion;
                        }
                    }

                    // The transaction records the version actually stored, which can differ from
                    // the value passed in when the replacement above took place.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(Version),
                        oldVersion,
                        _version,
                        (ver, _) => _version = ver,
                        TransactionHints.Semantic);
                }
            }
        }

        public bool AutoIncrementOnBuild
        {
            get => _autoIncrementOnBuild;

            set
            {
                var oldAutoIncrementOnBuild = _autoIncrementOnBuild;

                if (!value.Equals(oldAutoIncrementOnBuild))
                {
                    _autoIncrementOnBuild = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(AutoIncrementOnBuild),
                        oldAutoIncrementOnBuild,
                        _autoIncrementOnBuild,
                        (b, _) => _autoIncrementOnBuild = b,
                        TransactionHints.Semantic);
                }
            }
        }

        public string Company
        {
            get => _company;

            set
            {
                var oldCompany = _company;
                // Null becomes empty and surrounding spaces are removed, so setting "  Foo "
                // stores "Foo", and setting it again as "Foo" records no change.
                var newCompany = value?.Trim() ?? string.Empty;

                if (!newCompany.Equals(oldCompany))
                {
                    _company = newCompany;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(Company),
                        oldCompany,
                        _company,
                        (str, _) => _company = str,
                        TransactionHints.Semantic);
                }
            }
        }

        public string Product
        {
            get => _product;

            set
            {
                var oldProduct = _product;
                // Same normalization as Company: null becomes empty and the value is trimmed
                // before comparing.
                var newProduct = value?.Trim() ?? string.Empty;

                if (!newProduct.Equals(oldProduct))
                {
                    _product = newProduct;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(Product),
                        oldProduct,
                        _product,
                        (str, _) => _product = str,
                        TransactionHints.Semantic);
                }
            }
        }

        public DistributionOutput DistributionOutput
            => Components.OfType<DistributionOutput>().First();

        public string Description
        {
            get => _description;

            set
            {
                var oldDescription = _description;
                // Unlike Company and Product, the value is neither trimmed nor null-mapped, and a
                // null value throws here.
                if (!value.Equals(oldDescription))
                {
                    _description = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        DescriptionPropertyName,
                        oldDescription,
                        _description,
                        (str, _) => _description = str,
                        TransactionHints.Semantic);
                }
            }
        }

        internal DistributionBuildProductTarget TargetedProduct
        {
            get => _targetedProduct;

            set
            {
                var oldTargetedProduct = _targetedProduct;
                if (!value.Equals(oldTargetedProduct))
                {
                    _targetedProduct = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(TargetedProduct),
                        oldTargetedProduct,
                        _targetedProduct,
                        (newProduct, _) => _targetedProduct = newProduct,
                        TransactionHints.Semantic);
                }
            }
        }

        public string AddonFileName =>
            string.Join(AddonNameSeparator,
                    FormatAddonFileNameField(Company),
                    FormatAddonFileNameField(Product),
                    FormatAddonFileNameField(DistributionName.Trim()),
                    AddonNameQualifier,
                    Version).ToLowerInvariant() + ".niaddon";

        public IEnumerable<DistributionDependencyContent> Dependencies => Components.OfType<DistributionDependencyContent>();

        /// <summary>
        /// Excludes the certificates package dependency, which AddNICertificatesDependency manages
        /// itself.
        /// </summary>
        public IEnumerable<DistributionDependencyContent> ExplicitDependencies => Dependencies.Where(x => !IsImplicitDependency(x));

        /// <summary>
        /// A dependency counts as implicit by name alone, whatever its version or display name.
        /// </summary>
        public static bool IsImplicitDependency(DistributionDependencyContent dependency) => dependency.Name == NiCertificatesPackageName;
        
        /// <summary>
        /// Built on first use and cached in a static field, so every definition compares against
        /// the same package instance.
        /// </summary>
        internal static Package NICertificatesPackage
            => _niCertificatesPackage ?? (_niCertificatesPackage = Package.CreateBuilder(NiCertificatesPackageName).WithArchitecture("windows_all").Build());

        public IEnumerable<IDistributionMemberContent> MemberItems => Components.OfType<IDistributionMemberContent>();

        /// <summary>
        /// Member items of the definition which are not component member dependencies (the files the other-files add dialog
        /// finds already in the distribution; the older version's DistributionDefinition holds the same).
        /// </summary>
        public IEnumerable<IDistributionMemberContent> OtherFileMemberItems
            => MemberItems.OfType<DistributionMemberDependencySource>().Where(member => !member.IsComponentMember());

        protected override void Initialize(IElementCreateInfo info)
        {
            // On creation the required children are added; during parse they are expected to come
            // from the document.
            if (!info.ForParse)
            {
                // When created (not during parse), ensure one distribution output
                if (!Components.OfType<DistributionOutput>().Any())
                {
                    var outputElementCreateInfo = new ElementCreateInfo(info.Host, false, this);
                    // The first registered output type info, if any, is attached so the new output
                    // can be created with it; with none, the output is created without it.
                    var typeInfo = ((IQueryService)info).QueryService<IDistributionOutputTypeInfo>().FirstOrDefault();
                    if (typeInfo != null)
                    {
                        outputElementCreateInfo.AttachService(typeInfo);
                    }

                    var output = DistributionOutput.CreateDistributionOutput(outputElementCreateInfo);
                    AddComponent(output);     
                }
                
                // Ensure one build target
                if (!Components.OfType<DistributionBuildTarget>().Any())
                {
                    var target = DistributionBuildTarget.CreateDistributionBuildTarget(ElementCreateInfo.ForNew);
                    AddComponent(target);
                    _buildTarget = target;
                }

                // Runs in both branches, so the cached build target is the first one present even
                // when one already existed.
                _buildTarget = Components.OfType<DistributionBuildTarget>().First();
            }
            else if (PackageManagementFeatureToggles.IsFixUpAddonOutputTypeEnabled)
            {
                // The retyping of application-rooted members is deferred until parsing completes
                // and only happens while the feature toggle is on.
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => FixUpPostParse(this));
            }

            base.Initialize(info);
        }

        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);

            // Adds the rule that finishes initialization of member items inserted into this
            // definition.
            rules.Add(new MembersAddedBatchRule(this));
        }

        public override QueryResult<T> QueryService<T>()
        {
            // Only the default install location provider service is intercepted; if none is found,
            // the query falls through to the base lookup.
            if (typeof(T) == typeof(IDefaultInstallLocationProviderService))
            {
                var service = GetDefaultInstallLocationProviderService();
                if (service != null)
                {
                    return new QueryResult<T>(service as T);
                }
            }

            return base.QueryService<T>();
        }

        internal IDefaultInstallLocationProviderService GetDefaultInstallLocationProviderService()
        {
            // While MembersAddedBatchRule is running, the cached provider wins; otherwise the
            // member items are scanned in order.
            var result = _defaultInstallLocationProviderService ?? GetDefaultInstallLocationProviderService(null);
            // The placeholder provider is reported as null, so callers never receive it.
            return result is InvalidDefaultInstallLocationProviderService ? null : result;
        }

        IDefaultInstallLocationProviderService GetDefaultInstallLocationProviderService(IEnumerable<IDistributionMemberContent> membersToIgnore)
        {
            // Picks the first member, in component order and outside the ignored set, whose
            // content type metadata declares an installable location, then asks that member for
            // its provider; members with no metadata are skipped.
            var memberWithType = MemberItems
                .Except(membersToIgnore ?? Enumerable.Empty<IDistributionMemberContent>())
                .FirstOrDefault(m => m.GetDistributionMemberContentTypeMetadata()?.HasInstallableLocation ?? false);

            return memberWithType?.QueryService<IDefaultInstallLocationProviderService>().FirstOrDefault();
        }

        /// <summary>
        /// Set only during MembersAddedBatchRule execution and cleared in its finally block.
        /// </summary>
        private IDefaultInstallLocationProviderService _defaultInstallLocationProviderService;

        // Placeholder provider that marks the absence of a valid default install location.
        class InvalidDefaultInstallLocationProviderService : DefaultDistributionMemberContentInstallLocationProviderService
        {
            public InvalidDefaultInstallLocationProviderService() : base(VelleviaRootLocation.Temp, null)
            {
            }
        }

        public QualifiedName BuildTarget
        {
            get => FindBuildTarget().Target;
            set => SetBuildTarget(value);
        }
        /// <summary>
        /// Resolves the build target name within the referencing project without auto-resolve
        /// modes; returns null when nothing resolves.
        /// </summary>
        internal Envoy BuildTargetEnvoy => ReferencingEnvoy.Project.Resolve(BuildTarget, new ResolveOptions(default(AutoResolveModes))).FirstOrDefault();

        /// <summary>
        /// A direct change notifies every member through OnBuildTargetChanged with the old and new
        /// names.
        /// </summary>
        private void SetBuildTarget(QualifiedName newBuildTarget)
        {
            var oldBuildTargetName = SetBuildTargetCore(newBuildTarget);
            ChangeDistributionBuildTargetForMembers(oldBuildTargetName, newBuildTarget);
        }

        private QualifiedName SetBuildTargetCore(QualifiedName newBuildTarget)
        {
            var buildTarget = FindBuildTarget();
            var oldBuildTargetName = buildTarget.Target;
            buildTarget.Target = newBuildTarget;
            return oldBuildTargetName;
        }

        /// <summary>
        /// A rename, unlike SetBuildTarget, goes through each member's content type
        /// IBuildTargetRenamedHandler.
        /// </summary>
        private void RenameBuildTarget(QualifiedName newBuildTarget)
        {
            var oldBuildTargetName = SetBuildTargetCore(newBuildTarget);
            OnDistributionBuildTargetRenamed(oldBuildTargetName, newBuildTarget);
        }

        private DistributionBuildTarget FindBuildTarget()
        {
            // Parsed definitions do not set the cache in Initialize, so it is filled here on first
            // use; First throws if no build target component exists.
            if (_buildTarget == null)
            {
                _buildTarget = Components.OfType<DistributionBuildTarget>().First();
            }
            return _buildTarget;
        }

        private void ChangeDistributionBuildTargetForMembers(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            foreach (var member in MemberItems)
            {
                member.OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
            }
        }

        private void OnDistributionBuildTargetRenamed(QualifiedName oldBuildTargetName, QualifiedName newBuildTargetName)
        {
            foreach (IDistributionMemberContent member in MemberItems)
            {
                // Members whose content type is null or offers no rename handler are skipped.
                var buildTargetRenamedHandler = member.GetDistributionMemberContentType()?.QueryService<IBuildTargetRenamedHandler>().FirstOrDefault();

                if (buildTargetRenamedHandler == null)
                {
                    continue;
                }

                buildTargetRenamedHandler.BuildTargetRenamed(member, oldBuildTargetName, newBuildTargetName);
            }
        }

        /// <summary>
        /// Be sure the intermediary output directory remains available after build, if the user sets this to
        /// true. Otherwise, the directory is deleted at build completion. This is a per build setting,
        /// as opposed to persisted value.
        /// </summary>
        public bool RetainIntermediaryOutputDirectory { get; set; }

        /// <summary>
        /// True only when the build target has resolved to a concrete qualified target.
        /// </summary>
        internal bool BuildTargetResolved => FindBuildTarget().SelectedQualifiedTarget != null;

        public IDistributionMemberContent GetFirstMemberWithInstallLocation()
        {
            return GetFirstMemberWithInstallLocation(Enumerable.Empty<IDistributionMemberContent>());
        }

        private IDistributionMemberContent GetFirstMemberWithInstallLocation(IEnumerable<IDistributionMemberContent> membersToIgnore)
        {
            // Members are grouped by content type metadata, members without metadata are dropped,
            // and groups are ordered by ascending Weight; the first member offering any provider
            // is returned, or null if none does.
            return MemberItems
                .Except(membersToIgnore)
                .GroupBy(m => m.GetDistributionMemberContentTypeMetadata())
                .Where(g => g.Key != null)
                .OrderBy(g => g.Key.Weight)
                .SelectMany(g => g)
                .FirstOrDefault(m => m.QueryService<IDefaultInstallLocationProviderService>().Any());
        }

        internal DistributionMemberDependencySource FindMatchingMember(QualifiedName qualifiedName)
            => Components.OfType<DistributionMemberDependencySource>().FirstOrDefault(memberDep => memberDep.Target.Last == qualifiedName.Last);

        /// <summary>
        /// Creates DistributionMemberDependencySource instance for the content, adds it to our Components list
        /// and returns the newly created instance.
        /// </summary>
        public DistributionMemberDependencySource AddItemToDistribution(DistributionMemberContentTypeInitializationInfo memberContentTypeInitializationInfo)
        {
            Verifier.VerifyArgumentIsNotNull(memberContentTypeInitializationInfo,
                nameof(memberContentTypeInitializationInfo));
            // The target must be non-empty, since the member is created on it.
            Verifier.Verify(memberContentTypeInitializationInfo.Target, !memberContentTypeInitializationInfo.Target.IsEmpty,
                ExceptionGenerator.Argument, nameof(memberContentTypeInitializationInfo.Target));
            Verifier.VerifyValueIsNotNull(memberContentTypeInitializationInfo, "MemberContentTypeId");

            var elementCreateInfo = new ElementCreateInfo(memberContentTypeInitializationInfo.Host);
            // The initialization info is attached as a service to the create info handed to the
            // member factory.
            elementCreateInfo.AttachService(memberContentTypeInitializationInfo);

            var item = DistributionMemberDependencySource.Create(memberContentTypeInitializationInfo.Target, elementCreateInfo);

            // Adding the component creates the kind of insertion that MembersAddedBatchRule
            // collects to finish the member's initialization.
            AddItemToDistribution(item);

            return item;
        }

        /// <summary>
        /// Adds the item to the end of components.
        /// </summary>
        /// <param name="member">The member.</param>
        public void AddItemToDistribution(IDistributionMemberContent member)
        {
            // Throws InvalidCastException if the member is not an Element.
            AddComponent((Element)member);
        }

        /// <summary>
        /// Removes the item from distribution.
        /// </summary>
        /// <param name="member">The member.</param>
        public void RemoveItemFromDistribution(DistributionMemberDependencySource member)
        {
            RemoveComponent(member);
        }

        public void RemoveDependency(DistributionDependencyContent dependency) => RemoveComponent(dependency);

        public DistributionDependencyContent AddOrUpdateDependencyOnPackage(Package package)
            => AddOrUpdateDependencyOnPackage(package, out _);

        /// <summary>
        /// Takes a package as parameter, and creates or updates the distribution dependency corresponding to that package.
        /// </summary>
        /// <param name="package">The package to create or update the dependency with.</param>
        /// <param name="oldPackage">Initialized only if the dependency was updated. It represents the package the dependency was on before the update.</param>
        /// <returns>
        /// If a dependency is created, returns the newly created dependency. If a dependency is updated to be on <paramref name="package"/>,
        /// return the updated dependency. If there is no operation to perform, returns null.
        /// </returns>
        public DistributionDependencyContent AddOrUpdateDependencyOnPackage(Package package, out Package oldPackage)
        {
            oldPackage = null;
            // The lookup matches on package name only, so a different version of the same package
            // is updated in place rather than added again.
            var existingDependency = FindDependencyOnPackage(package);

            // Nothing to do when name, display name, version and maintainer already match;
            // oldPackage stays null.
            if (existingDependency != null && IsDependencyOnExactPackage(existingDependency, package))
            {
                return null;
            }

            if (existingDependency != null)
            {
                // For example, an existing dependency on version "1.0" of a package, updated with
                // version "2.0", gets oldPackage set to the "1.0" package and is returned; its
                // version requirement is left as it was.
                oldPackage = existingDependency.GetPackage();
                SetDependencyOnPackage(package, existingDependency);
                return existingDependency;
            }
            
            return AddDependencyOnPackage(package);
        }

        private DistributionDependencyContent AddDependencyOnPackage(Package package)
        {
            var dependency = DistributionDependencyContent.CreateDistributionDependencySource(ElementCreateInfo.ForNew);

            // Fields are copied before the dependency is added as a component.
            SetDependencyOnPackage(package, dependency);

            // A package without a version is tracked as latest, and a versioned one as that exact
            // build.
            dependency.VersionRequirement = package.PackageVersion == null
                                    ? DistributionDependencyVersionRequirement.Latest
                                    : DistributionDependencyVersionRequirement.ExactBuild;

            AddComponent(dependency);

            return dependency;
        }

        private static void SetDependencyOnPackage(Package package, DistributionDependencyContent dependency)
        {
            dependency.Name = package.PackageName;
            dependency.DisplayName = package.DisplayName;
            // A package without a version stores a null dependency version, which
            // IsDependencyOnExactPackage compares the same way.
            dependency.Version = package.PackageVersion?.ToString();
            dependency.MaintainerName = package.MaintainerName;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        private static bool IsDependencyOnExactPackage(DistributionDependencyContent dependency, Package package)
            => dependency.Name == package.PackageName && dependency.DisplayName == package.DisplayName
                && dependency.Version == package.PackageVersion?.ToString() && dependency.MaintainerName == package.MaintainerName;

        public void RemoveDependencyOnPackage(Package package)
        {
            // Removal also matches on package name only; removing when no dependency exists does
            // nothing.
            var dependency = FindDependencyOnPackage(package);
            if (dependency == null)
            {
                return;
            }

            RemoveDependency(dependency);
        }

        internal void AddNICertificatesDependency()
        {
            // When the dependency already matches this package exactly, the call returns null and
            // the existing dependency is used instead.
            var dependency = AddOrUpdateDependencyOnPackage(NICertificatesPackage) ?? FindDependencyOnPackage(NICertificatesPackage);
            // Whether the dependency was new, updated or already present, it is forced to optional
            // with a latest-version requirement.
            dependency.RequirementType = DistributionDependencyRequirementType.Optional;
            dependency.VersionRequirement = DistributionDependencyVersionRequirement.Latest;
        }

        internal void RemoveNICertificatesDependency() => RemoveDependencyOnPackage(NICertificatesPackage);

        public DistributionDependencyContent FindDependencyOnPackage(Package package)
        {
            // Returns the first dependency whose name matches, or null.
            return Dependencies.FirstOrDefault(dependency => dependency.Name == package.PackageName);
        }

        #region IMergeTarget Members

        MergeResult IMergeTarget.Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var mergeResult = new MergeResult
            {
                ElementsAdded = new List<Element>()
            };

            // Only DistributionMemberDependencySource elements are merged; other elements in the
            // input are ignored and not reported as added.
            foreach (var memberDep in toMerge.OfType<DistributionMemberDependencySource>())
            {
                // if an item with the same name already exists in the distribution, ignore the merge
                if (FindMatchingMember(memberDep.Target) != null)
                {
                    continue;
                }

                AddItemToDistribution(memberDep);
                mergeResult.ElementsAdded.Add(memberDep);
            }

            // ElementsAdded lists only the members actually added.
            return mergeResult;
        }

        internal void CallMemberContentTypeBatchInitializationServices(IEnumerable<IDistributionMemberContent> members)
        {
            foreach (var member in members)
            {
                // The content type is looked up through Host; members whose content type is null
                // or offers no initialization services provider are skipped.
                var memberContentType = member.GetDistributionMemberContentType(Host).Value;
                var initServicesProvider = memberContentType?.QueryService<IDistributionMemberContentInitializationServicesProvider>().FirstOrDefault();
                if (initServicesProvider == null)
                {
                    continue;
                }

                var owningDistribution = member.GetOwningDistribution();
                // Every batch initialization service the provider offers for this member and its
                // owning distribution finishes the member's initialization.
                foreach (var initService in initServicesProvider.QueryService<IDistributionMemberContentBatchInitializationService>(owningDistribution, member))
                {
                    initService.FinishInitialization(member);
                }
            }
        }

        #endregion IMergeTarget Members

        internal bool GetIsAddonDistribution()
        {
            // With the relative file package feature on, only members of the add-on content type
            // mark an add-on distribution.
            if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
            {
                return MemberItems.Any(member => member.MemberContentTypeId == AddonComponentDistributionMemberContentType.Identifier);
            }

            // The output's model read lock is held while its attached properties and the members
            // are inspected.
            using (DistributionOutput.AcquireModelReadLock())
            {
                // Otherwise it is an add-on when any application-rooted member has an installable
                // location, or when the output supports and has set the relative file package
                // property and any member is of the source component content type.
                return MemberItems.Any(member => member.RootLocation == VelleviaRootLocation.Application && member.HasInstallableLocation())
                       || (DistributionOutput.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol) 
                           && DistributionOutput.GetIsRelativeFilePackage()
                           && MemberItems.Any(m => m.GetDistributionMemberContentType() is SourceComponentDistributionMemberContentType));
            }
        }

        /// <summary>
        /// Separator characters inside a field become spaces and the result is trimmed, for example
        /// "-Foo-Bar-" gives "Foo Bar".
        /// </summary>
        private static string FormatAddonFileNameField(string field)
            => field.Replace(AddonNameSeparator, " ").Trim();

        /// <summary>
        /// Changes the member content type of application-rooted members from SourceComponentDistributionMemberContentType to AddonComponentDistributionMemberContentType.
        /// </summary>
        /// <param name="distribution">The add-on distribution.</param>
        private static void FixUpPostParse(DistributionDefinition distribution)
        {
            // Only members that are application-rooted and typed as source components are changed;
            // the cast assumes such members are DistributionMemberDependencySource.
            foreach (var member in distribution.MemberItems)
            {
                if (member.RootLocation == VelleviaRootLocation.Application
                    && member.MemberContentTypeId == SourceComponentDistributionMemberContentType.Identifier)
                {
                    ((DistributionMemberDependencySource)member).MemberContentTypeId = AddonComponentDistributionMemberContentType.Identifier.ToString();
                }
            }
        }

        /// <summary>
        /// Child component holding the build target reference; a definition creates one on first
        /// creation and caches it in _buildTarget.
        /// </summary>
        private class DistributionBuildTarget : DependencyContent
        {
            private const string ElementName = "DistributionBuildTarget";

            public override XName XmlElementName => XName.Get(ElementName, SchemaUri);

            /// <summary>
            /// Allows the target to resolve to an envoy even without a dependency target export.
            /// </summary>
            protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;

            [XmlParserFactoryMethod("DistributionBuildTarget", SchemaUri)]
            public static DistributionBuildTarget CreateDistributionBuildTarget(IElementCreateInfo elementCreateInfo)
            {
                var element = new DistributionBuildTarget();
                element.Initialize(elementCreateInfo);
                return element;
            }

            public override Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                // Only renames of a rooted definition's target are handled; other export changes
                // are ignored.
                if (Rooted && data.IsForRename)
                {
                    this.TransactUpdateFromDependency(envoy, data, "Update Build Target", true,
                        () =>
                        {
                            // The rename runs right away inside the dependency update transaction,
                            // taking the renamed envoy's absolute qualified name as the new
                            // target.
                            Action action = () => ((DistributionDefinition)Owner).RenameBuildTarget(envoy.MakeAbsoluteQualifiedName());
                            action();
                            // The same action is registered under this method's name as a
                            // post-transaction side effect.
                            TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(OnExportsChangedAsync), action);
                        });
                }
                // All work is synchronous, so a completed task is returned.
                return Task.CompletedTask;
            }
        }

        private class MembersAddedBatchRule : BatchRule
        {
            /// <summary>
            /// Definition whose member insertions this rule handles and whose provider cache it
            /// sets.
            /// </summary>
            private readonly DistributionDefinition _definition;

            public MembersAddedBatchRule(DistributionDefinition definition)
            {
                _definition = definition;
            }

            [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "FxCop considers delegate-lambdas as hiding things from DisposeUsed")]
            protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
            {
                base.ExecuteCore(transactions, context);

                // Collects the DistributionMemberDependencySource components from valid
                // owner-change insertions in this batch.
                List<DistributionMemberDependencySource> addedMembers = transactions
                    .Select(t => t.AsOwnerChange<DistributionMemberDependencySource, DistributionDefinition>())
                    .Where(t => t.IsValidInsertion)
                    .Select(t => t.Component).ToList();

                if (addedMembers.Count > 0)
                {
                    try
                    {
                        // The provider is cached before any initialization service runs, so
                        // QueryService on the definition returns it during those calls.
                        _definition._defaultInstallLocationProviderService =
                            GetDefaultInstallLocationProviderService(addedMembers);

                        // Members with Assigned status are batch-initialized, Unassigned members
                        // produce an internal error report, and any other status is ignored.
                        foreach (var membersOfSameContentTypeStatus in addedMembers.GroupBy(m => m.GetDistributionMemberContentTypeInitializationStatus()))
                        {
                            switch (membersOfSameContentTypeStatus.Key)
                            {
                                case DistributionMemberContentTypeInitializationStatus.Assigned:
                                    _definition.CallMemberContentTypeBatchInitializationServices(membersOfSameContentTypeStatus);
                                    break;

                                case DistributionMemberContentTypeInitializationStatus.Unassigned:
                                    Log.ReportErrorInternal(0xECAB071C, "Why are we adding an item that does not already have its member content type specified!");
                                    break;
                            }
                        }
                    }
                    finally
                    {
                        // The cache is cleared even when initialization throws, so later lookups
                        // go back to scanning the members.
                        _definition._defaultInstallLocationProviderService = null;
                    }
                }
            }

            IDefaultInstallLocationProviderService GetDefaultInstallLocationProviderService(IEnumerable<IDistributionMemberContent> newMembers)
            {
                // Providers from members that were already present are preferred by excluding the
                // newly added ones from the scan.
                var service = _definition.GetDefaultInstallLocationProviderService(newMembers);

                if (service == null)
                {
                    // Fall back to the first location provider offered by any of the new members.
                    service = newMembers.SelectMany(m =>
                        m.QueryService<IDefaultInstallLocationProviderService>()).FirstOrDefault(l => l != null);
                }

                // Never returns null, so the cache always holds a value during the rule and a
                // missing provider shows up as the placeholder, which the definition reports as
                // null.
                return service ?? new InvalidDefaultInstallLocationProviderService();
            }
        }
    }
}
