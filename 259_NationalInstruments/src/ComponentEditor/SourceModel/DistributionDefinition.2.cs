/*
 * Models a distribution definition: the root element that persists a distribution's settings and
 * owns its child components. Those components are one output element, one build-target dependency,
 * member items and package dependencies. Each editable setting is a field behind a setter that
 * skips unchanged values and enlists the old and new value with the transaction recruiter, plus a
 * static property symbol with a serializer and default for persistence. Adding members feeds
 * through the build-target logic: the first component member fixes the build target, and later
 * ones from another target are rewritten onto it. The first component member may also set the
 * content type, either at once or when its dependency first resolves. Merge reuses the same add
 * path for incoming members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The root model representation of a *.lvdist file.
    /// </summary>
    public class DistributionDefinition : Definition, IMergeTarget
    {
        /// <summary>
        /// The string used to uniquely identify the class.
        /// </summary>
        public const string ModelDefinitionTypeString = "DistributionDefinition";

        /// <summary>
        /// The file extension of distribution files.
        /// </summary>
        public const string FileExtension = ".lvdist";

        /// <summary>
        /// The schema namespace used for persistence.
        /// </summary>
        public const string SchemaUri = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// Package name for the dependency that AddNiCertificatesDependency and
        /// RemoveNiCertificatesDependency manage; lookups match dependencies on this name alone.
        /// </summary>
        internal const string NiCertificatesPackageName = "ni-certificates";

        /// <summary>
        /// Backing store for NiCertificatesPackage; stays null until that getter first runs.
        /// </summary>
        private static Package _niCertificatesPackage;

        private const string ElementName = "DistributionDefinition";

        /// <summary>
        /// The name of the property used to represent OutputDirectory
        /// </summary>
        public const string OutputDirectoryPropertyName = "OutputDirectory";

        /// <summary>
        /// The name of the property used to represent Version
        /// </summary>
        public const string VersionPropertyName = "Version";

        /// <summary>
        /// The name of the property used to represent AutoIncrementOnBuild
        /// </summary>
        public const string AutoIncrementOnBuildPropertyName = "AutoIncrementOnBuild";

        /// <summary>
        /// Cache of the single build-target child: set by Init for new definitions, otherwise
        /// filled on the first FindBuildTarget call.
        /// </summary>
        private DistributionBuildTarget _buildTarget;

        /// <summary>
        /// Builds a package from the name alone on first read and returns the same instance
        /// afterwards, so its version is null and dependencies created from it start with a Latest
        /// version requirement.
        /// </summary>
        internal static Package NiCertificatesPackage
        {
            get
            {
                if (_niCertificatesPackage == null)
                {
                    _niCertificatesPackage = Package.CreateBuilder(NiCertificatesPackageName).Build();
                }

                return _niCertificatesPackage;
            }
        }

        #region Storage

        /// <summary>
        /// Empty means the output directory follows GetDefaultOutputDirectory; the setter stores
        /// empty whenever the value given equals that default.
        /// </summary>
        private string _outputDirectory = string.Empty;
        /// <summary>
        /// Matches _defaultVersion, so a new definition starts at the serializer default of
        /// 1.0.0.0.
        /// </summary>
        private Version _version = new Version(1, 0, 0, 0);
        private bool _autoIncrementOnBuild = true;
        private string _company = string.Empty;
        private string _product = string.Empty;
        private string _description = string.Empty;

        #endregion

        #region Formatters and Parser

        /// <summary>
        /// Factory method used to create an instance of <see cref="DistributionDefinition"/> for XML data parsers and
        /// other components that know about this type statically.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, SchemaUri)]
        [ExportDefinitionFactory(ElementName)]
        public static DistributionDefinition CreatePackageInterfaceDefinition(IElementCreateInfo elementCreateInfo)
        {
            // Init must run before the definition is returned, because for new definitions it
            // creates the output and build-target children that later members rely on.
            DistributionDefinition definition = new DistributionDefinition();
            definition.Init(elementCreateInfo);
            return definition;
        }

        #endregion

        #region Element Overrides

        /// <summary>
        /// Gets the <see cref="BindingKeyword"/> value used to uniquely identify the class.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, SchemaUri); }
        }

        /// <summary>
        /// Gets the name of the distribution
        /// </summary>
        public string DistributionName => Name.Last.Replace(FileExtension, string.Empty);

        #endregion
        #region Properties

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol OutputDirectoryPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            OutputDirectoryPropertyName,
            (obj) => obj.OutputDirectoryCore,
            (obj, value) => obj.OutputDirectoryCore = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Gets or sets the output directory for built distributions.
        /// </summary>
        public string OutputDirectory
        {
            // An empty stored value is reported as the computed default, so callers never see an
            // empty directory while a default can be computed.
            get { return string.IsNullOrEmpty(OutputDirectoryCore) ? GetDefaultOutputDirectory() : OutputDirectoryCore; }
            set { OutputDirectoryCore = value; }
        }

        /// <summary>
        /// Private store behind both the public property and the persisted property symbol, so
        /// parsed files and user edits share the same filtering.
        /// </summary>
        private string OutputDirectoryCore
        {
            get { return _outputDirectory; }
            set
            {
                // Checked first because FilterOutInvalidPaths would otherwise fail on a null path.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                string oldValue = _outputDirectory;
                string newValue = FilterOutInvalidPaths(value);
                // Example: with default C:\Builds\Setup, setting C:\Builds\Setup stores empty, so
                // the directory keeps following the default if the project builds folder or the
                // name later changes.
                newValue = LongPath.Compare(newValue, GetDefaultOutputDirectory()) == 0 ? string.Empty : newValue;
                if (oldValue != newValue)
                {
                    _outputDirectory = newValue;
                    // The undo lambda writes the field directly, bypassing filtering, so the
                    // transaction restores exactly the value that was stored.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        OutputDirectoryPropertyName,
                        oldValue,
                        _outputDirectory,
                        (str, _) => _outputDirectory = str);
                }
            }
        }

        /// <summary>
        /// Returns empty when the definition is not rooted or the project reports no builds
        /// directory; otherwise the project builds directory joined with DistributionName.
        /// </summary>
        internal string GetDefaultOutputDirectory()
        {
            var projectDirectory = Rooted ? ReferencingEnvoy.Project.GetProjectBuildsDirectory() : string.Empty;

            if (string.IsNullOrEmpty(projectDirectory))
            {
                return string.Empty;
            }

            return LongPath.Combine(projectDirectory, DistributionName);
        }

        /// <summary>
        /// Removes every invalid path character, then strips leading colons, then trims whitespace.
        /// Example: ":: C:\out " becomes " C:\out " and then "C:\out". Because trimming comes last,
        /// " :x" keeps its colon and becomes ":x". An empty string returns empty.
        /// </summary>
        internal static string FilterOutInvalidPaths(string path)
        {
            char[] invalidPathChars = LongPath.GetInvalidPathChars();
            if(path.IndexOfAny(invalidPathChars) >= 0)
            {
                // Rebuilds the string only when an invalid character was found; otherwise the
                // original string is kept.
                path = new string(path.Where(c => !invalidPathChars.Contains(c)).ToArray());
            }
            while(path.Any() && path.First() == ':')
            {
                path = path.Substring(1);
            }
            return path.Trim();
        }

        /// <summary>
        /// Gets or sets the version of the distribution
        /// </summary>
        public Version Version
        {
            // Returns the stored version, which the setter may have rewritten when auto-increment
            // is on.
            get { return _version; }
            set
            {
                Version oldValue = _version;
                // A null value throws here, since Equals is called on it.
                if (!value.Equals(oldValue))
                {
                    _version = value;
                    // With auto-increment on, the value is rebuilt only when the build helper
                    // returns -1. Otherwise the assigned value stays as given.
                    if (AutoIncrementOnBuild)
                    {
                        int versionBuild = this.GetLabViewBuildVersion();
                        if (versionBuild == -1)
                        {
                            versionBuild = 0;
                            int versionRevision = this.GetLabViewRevisionVersion();
                            if (versionRevision == -1)
                            {
                                versionRevision = 0;
                            }
                            // Major and minor come from their helpers, the third field gets the
                            // revision-helper value or 0 when that reports -1, and the fourth
                            // field is 0.
                            var reincrementedVersion = new Version(this.GetLabViewMajorVersion(), this.GetLabViewMinorVersion(), versionRevision, versionBuild);
                            _version = reincrementedVersion;
                        }
                        
                    }
                    
                    // Enlists the original value and the final stored value, which may differ from
                    // the one assigned.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        VersionPropertyName,
                        oldValue,
                        _version,
                        (b, _) => _version = b);
                }
            }
        }

        /// <summary>
        /// Must stay declared above VersionPropertySymbol: static initializers run in textual
        /// order, and moving it below would pass null as the default.
        /// </summary>
        private static readonly Version _defaultVersion = new Version(1, 0, 0, 0);

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol VersionPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            VersionPropertyName,
            (obj) => obj.Version,
            (obj, value) => obj.Version = (Version)value,
            PropertySerializers.VersionSerializer,
            _defaultVersion);

        /// <summary>
        /// Gets or sets whether or not to autoincrement the version of the package when built.
        /// </summary>
        public bool AutoIncrementOnBuild
        {
            // The stored flag is read by the Version setter, so it must be set before a version is
            // assigned for the rewrite to apply.
            get { return _autoIncrementOnBuild; }
            set
            {
                bool oldValue = _autoIncrementOnBuild;
                if (!value.Equals(oldValue))
                {
                    _autoIncrementOnBuild = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        AutoIncrementOnBuildPropertyName,
                        oldValue,
                        _autoIncrementOnBuild,
                        (b, _) => _autoIncrementOnBuild = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol AutoIncrementOnBuildPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            AutoIncrementOnBuildPropertyName,
            (obj) => obj.AutoIncrementOnBuild,
            (obj, value) => obj.AutoIncrementOnBuild = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// New definitions get Binary from Init; the persisted default in the property symbol is
        /// Source.
        /// </summary>
        private DistributionContentType _contentType;

        /// <summary>
        /// Gets or sets the name of the property used to represent ContentType
        /// </summary>
        public const string ContentTypePropertyName = "ContentType";
        /// <summary>
        /// Setter follows the same pattern as the other settings: unchanged values are ignored, and
        /// changes are enlisted for the transaction.
        /// </summary>
        public DistributionContentType ContentType
        {
            get { return _contentType; }
            set
            {
                var oldValue = _contentType;
                if (!value.Equals(oldValue))
                {
                    _contentType = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        ContentTypePropertyName,
                        oldValue,
                        _contentType,
                        (b, _) => _contentType = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            ContentTypePropertyName,
            (obj) => obj.ContentType,
            (obj, value) => obj.ContentType = (DistributionContentType)value,
            PropertySerializers.CreateEnumSerializer<DistributionContentType>(),
            DistributionContentType.Source);

        /// <summary>
        /// Gets or sets the name of the property used to represent Company
        /// </summary>
        public const string CompanyPropertyName = "Company";
        /// <summary>
        /// Assigned values are trimmed before comparison, so setting "  Tools " over "Tools"
        /// changes nothing and enlists nothing; a null value throws on Trim.
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                string oldValue = _company;
                // Trimming matters because Company is the first part of AddonFileName.
                string newValue = value.Trim();
                if (!newValue.Equals(oldValue))
                {
                    _company = newValue;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        CompanyPropertyName,
                        oldValue,
                        _company,
                        (b, _) => _company = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol CompanyPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            CompanyPropertyName,
            (obj) => obj.Company,
            (obj, value) => obj.Company = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Gets or sets the name of the property used to represent Product
        /// </summary>
        public const string ProductPropertyName = "Product";
        /// <summary>
        /// Same trimming and comparison rules as Company; Product is the second part of
        /// AddonFileName.
        /// </summary>
        public string Product
        {
            get { return _product; }
            set
            {
                string oldValue = _product;
                string newValue = value.Trim();
                if (!newValue.Equals(oldValue))
                {
                    _product = newValue;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        ProductPropertyName,
                        oldValue,
                        _product,
                        (b, _) => _product = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol ProductPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            ProductPropertyName,
            (obj) => obj.Product,
            (obj, value) => obj.Product = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Gets the output from this distribution
        /// </summary>
        public DistributionOutput DistributionOutput => Components.OfType<DistributionOutput>().First();

        /// <summary>
        /// Gets or sets the name of the property used to represent Description
        /// </summary>
        public const string DescriptionPropertyName = "ShortDescription";
        /// <summary>
        /// Unlike Company and Product, the value is stored untrimmed. It persists under the name
        /// ShortDescription, not Description.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                string oldValue = _description;
                // A null value throws here because Equals is called on it.
                if (!value.Equals(oldValue))
                {
                    _description = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        DescriptionPropertyName,
                        oldValue,
                        _description,
                        (b, _) => _description = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol DescriptionPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            DescriptionPropertyName,
            (obj) => obj.Description,
            (obj, value) => obj.Description = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Persisted through TargetedProductPropertySymbol with Shared as its default.
        /// </summary>
        private DistributionBuildProductTarget _targetedProduct;

        /// <summary>
        /// Gets or sets the name of the property used to represent TargetedProduct
        /// </summary>
        internal const string TargetedProductPropertyName = "TargetedProduct";
        /// <summary>
        /// Internal setting; most reads go through CurrentTargetedProductOrShared instead of this
        /// stored value.
        /// </summary>
        internal DistributionBuildProductTarget TargetedProduct
        {
            get { return _targetedProduct; }
            set
            {
                DistributionBuildProductTarget oldValue = _targetedProduct;
                // The enum value is compared after boxing, so assigning the same member again
                // enlists nothing.
                if (!value.Equals(oldValue))
                {
                    _targetedProduct = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        TargetedProductPropertyName,
                        oldValue,
                        _targetedProduct,
                        (b, _) => _targetedProduct = b);
                }
            }
        }

        /// <summary>
        /// Defines the <see cref="DynamicPropertySymbol"/> used by the <see cref="DistributionDefinition"/>.
        /// </summary>
        public static readonly PropertySymbol TargetedProductPropertySymbol = ExposeStaticProperty<DistributionDefinition>(
            TargetedProductPropertyName,
            (obj) => obj.TargetedProduct,
            (obj, value) => obj.TargetedProduct = (DistributionBuildProductTarget)value,
            PropertySerializers.CreateEnumSerializer<DistributionBuildProductTarget>(),
            DistributionBuildProductTarget.Shared);

        /// <summary>
        /// Any stored value other than Shared is replaced by the target for the current readiness
        /// level; Shared passes through unchanged.
        /// </summary>
        internal DistributionBuildProductTarget CurrentTargetedProductOrShared =>
            TargetedProduct != DistributionBuildProductTarget.Shared ? GetCurrentTargetedProduct() : TargetedProduct;

        /// <summary>
        /// Depends only on the global readiness level, not on any definition's state.
        /// </summary>
        internal static DistributionBuildProductTarget GetCurrentTargetedProduct()
        {
            // Release, Alpha and every other readiness level each map to a different product
            // target.
            switch (CodeReadinessSupport.ReadinessLevel)
            {
                case CodeReadiness.Release:
                    return DistributionBuildProductTarget.LabVIEW;
                case CodeReadiness.Alpha:
                    return DistributionBuildProductTarget.LabVIEWTechPreview;
                default:
                    return DistributionBuildProductTarget.LabVIEWPdp;
            }
        }

        /// <summary>
        /// Obtains the name of the niaddon file that gets built by the distribution
        /// </summary>
        public string AddonFileName
        {
            get
            {
                return string.Join("-", Company, Product, DistributionName,
                        PackageBuildHelpers.GetDistributionContentTypeString(ContentType),
                        Version)
                    .ToLowerInvariant() +
                       ".niaddon";
            }
        }

        /// <summary>
        /// Gets all the Dependencies that are part of this distribution
        /// </summary>
        public IEnumerable<DistributionDependencyContent> Dependencies => Components.OfType<DistributionDependencyContent>();

        /// <summary>
        /// Gets all the member items that are part of this distribution
        /// </summary>
        public IEnumerable<IDistributionMemberContent> MemberItems => Components.OfType<IDistributionMemberContent>();

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            // Parsed definitions get their children from the XML, so defaults are added only for
            // new ones; their _buildTarget stays null until FindBuildTarget fills it.
            if (!info.ForParse)
            {
                // Written to the field, not through the setter, so creating a definition enlists
                // no transaction item.
                _contentType = DistributionContentType.Binary;
                // The output and build target are checked before creation, so running Init again
                // cannot add a second one.
                if (!Components.OfType<DistributionOutput>().Any())
                {
                    DistributionOutput output = DistributionOutput.CreateDistributionOutput(
                        new ElementCreateInfo(((IParsableCreateInfo)info).Host, this));
                    AddComponent(output);
                }

                // DistributionOutput, BuildTarget and FindBuildTarget all call First, so these two
                // children must exist before the definition is used.
                if (!Components.OfType<DistributionBuildTarget>().Any())
                {
                    DistributionBuildTarget buildTarget = DistributionBuildTarget.CreateDistributionBuildTarget(ElementCreateInfo.ForNew);
                    AddComponent(buildTarget);
                    _buildTarget = buildTarget;
                }

                // Re-reads the child even when one was just created, so the cache holds whichever
                // build target the component list yields first.
                _buildTarget = Components.OfType<DistributionBuildTarget>().First();
            }

            // Base initialization runs after the default children are added.
            base.Init(info);
        }

        /// <summary>
        /// The dependency that holds the build target of the distribution.
        /// </summary>
        private class DistributionBuildTarget : DependencyContent
        {
            #region Properties

            /// <summary>
            /// Also the XML element name under the shared schema namespace, matching the parser
            /// factory attribute below.
            /// </summary>
            private const string ElementName = "DistributionBuildTarget";

            public override XName XmlElementName
            {
                get { return XName.Get(ElementName, SchemaUri); }
            }

            /// <summary>
            /// Lets this dependency resolve to an envoy even when its target has no
            /// dependency-target export.
            /// </summary>
            protected override bool AllowResolveToEnvoyWithoutDependencyTargetExport => true;

            #endregion

            #region Formatters and Parser

            /// <summary>
            /// Factory method used to create an instance of <see cref="DistributionBuildTarget"/> for XML data parsers
            /// and other components that know about this type statically.
            /// </summary>
            [XmlParserFactoryMethod(ElementName, SchemaUri)]
            public static DistributionBuildTarget CreateDistributionBuildTarget(IElementCreateInfo elementCreateInfo)
            {
                // Used both by the XML parser and by Init when a new definition needs a build
                // target.
                DistributionBuildTarget distBuildTarget = new DistributionBuildTarget();
                distBuildTarget.Init(elementCreateInfo);
                return distBuildTarget;
            }

            #endregion

            #region Actions

            /// <summary>
            /// Reacts only to renames while rooted; every other exports change completes
            /// immediately with no effect.
            /// </summary>
            public override Task OnExportsChangedAsync(
                NationalInstruments.SourceModel.Envoys.Envoy envoy,
                ExportsChangedData data)
            {
                if (Rooted && data.IsForRename)
                {
                    // Wraps the retarget in a transaction named "Update Build Target" driven by
                    // the renamed envoy.
                    this.TransactUpdateFromDependency(
                        envoy,
                        data,
                        "Update Build Target",
                        true,
                        () =>
                        {
                            // The cast holds because this type is private to
                            // DistributionDefinition, and only its Init adds instances to a
                            // definition.
                            Action renameCallback = () => ((DistributionDefinition)Owner).RenameBuildTarget(envoy.MakeAbsoluteQualifiedName());
                            renameCallback();
                            // The same callback runs now, inside the transaction, and is
                            // registered to run again as a named side effect after the
                            // transaction.
                            TransactionManager.AttachNamedPostTransactionSideEffect(this, nameof(OnExportsChangedAsync),
                                renameCallback);
                        });
                }

                // All work is synchronous, so a completed task is returned.
                return Task.CompletedTask;
            }

            #endregion
        }

        /// <summary>
        /// Whether or not we should retain the directory used to package all of the dependencies, after the addon files are
        /// built
        /// </summary>
        public bool RetainIntermediaryOutputDirectory { get; set; }
        #endregion

        #region Build Target Support

        /// <summary>
        /// Gets or sets the build target
        /// </summary>
        public QualifiedName BuildTarget
        {
            // Reads through FindBuildTarget, so it throws if the definition has no build-target
            // child.
            get { return FindBuildTarget().Target; }
            set { SetBuildTarget(value); }
        }

        /// <summary>
        /// Gets whether or not the build target is resolved
        /// </summary>
        public bool BuildTargetResolved => FindBuildTarget().SelectedQualifiedTarget != null;

        /// <summary>
        /// Resolves without auto-resolution and yields null when nothing matches; needs a
        /// referencing envoy with a project.
        /// </summary>
        internal Envoy BuildTargetEnvoy => ReferencingEnvoy.Project.Resolve(BuildTarget, new ResolveOptions(AutoResolveModes.None)).FirstOrDefault();

        /// <summary>
        /// Public path: after storing the target, every member item is told the old and new target.
        /// </summary>
        private void SetBuildTarget(QualifiedName newBuildTarget)
        {
            var oldBuildTarget = SetBuildTargetCore(newBuildTarget);
            ChangeDistributionBuildTargetForMembers(oldBuildTarget, newBuildTarget);
        }

        /// <summary>
        /// Returns the previous target so that callers can pass both names on to the member items.
        /// </summary>
        private QualifiedName SetBuildTargetCore(QualifiedName newBuildTarget)
        {
            var buildTarget = FindBuildTarget();
            var oldBuildTarget = buildTarget.Target;
            buildTarget.Target = newBuildTarget;
            return oldBuildTarget;
        }

        /// <summary>
        /// Rename path: only component members whose dependency target is unresolved are told,
        /// since resolved ones are skipped by the filter below.
        /// </summary>
        private void RenameBuildTarget(QualifiedName newBuildTarget)
        {
            var oldBuildTarget = SetBuildTargetCore(newBuildTarget);
            ChangeDistributionBuildTargetForUnresolvedComponentMembersOnly(oldBuildTarget, newBuildTarget);
        }

        /// <summary>
        /// Throws if no build-target child exists, which Init prevents for new definitions.
        /// </summary>
        private DistributionBuildTarget FindBuildTarget()
        {
            // cache to improve performance--this part is pretty heavily used.
            if (_buildTarget == null)
            {
                // The cache is filled once; it is not refreshed if the build-target child is later
                // replaced.
                _buildTarget = Components.OfType<DistributionBuildTarget>().First();
            }

            return _buildTarget;
        }

        /// <summary>
        /// Walks all member items, including non-component members.
        /// </summary>
        private void ChangeDistributionBuildTargetForMembers(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            foreach (var item in MemberItems)
            {
                item.OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
            }
        }

        private void ChangeDistributionBuildTargetForUnresolvedComponentMembersOnly(QualifiedName oldBuildTarget, QualifiedName newBuildTarget)
        {
            // Filters on GetSelectedDependencyTarget returning null at the time of the loop.
            foreach (var item in ComponentMemberItems.Where(item => item.GetSelectedDependencyTarget() == null))
            {
                item.OnBuildTargetChanged(oldBuildTarget, newBuildTarget);
            }
        }

        /// <summary>
        /// Replaces the first two identifiers of name with all identifiers of newTarget. Example:
        /// target [x, y] and name [a, b, c, d] give [x, y, c, d].
        /// </summary>
        internal static QualifiedName RetargetAbsoluteQualifiedName(QualifiedName newTarget, QualifiedName name)
        {
            // The first two identifiers form the build-target prefix that AddItemToDistribution
            // strips when comparing member names.
            var idList = name.RemoveIdentifiers(0, 2).Identifiers.ToList();
            idList.InsertRange(0, newTarget.Identifiers);
            return new QualifiedName(idList);
        }

        /// <summary>
        /// Gets member items related to a distribution component
        /// </summary>
        public IEnumerable<IDistributionMemberContent> ComponentMemberItems =>
            MemberItems.Where(DistributionMemberContentExtensions.IsComponentMember);

        /// <summary>
        /// Gets other file member items
        /// </summary>
        public IEnumerable<IDistributionMemberContent> OtherFileMemberItems =>
            MemberItems.OfType<DistributionMemberDependencySource>().Where(m => !m.IsComponentMember());

        #endregion

        #region Component Item Manipulation

        /// <summary>
        /// Adds a new member of the given content type to this distribution, or returns the existing member with the same name.
        /// </summary>
        public DistributionMemberDependencySource AddItemToDistribution(QualifiedName qualifiedName, string contentTypeId)
        {
            // Runs before the duplicate check, so a component name from another target is compared
            // in its retargeted form.
            qualifiedName = UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(qualifiedName, contentTypeId);
            // Members match on their names without the first two identifiers, so the same item
            // under two build targets counts as one member.
            var existingMember = Components.OfType<DistributionMemberDependencySource>()
                .FirstOrDefault(memberDep => memberDep.Target.RemoveIdentifiers(0, 2) == qualifiedName.RemoveIdentifiers(0, 2));
            if (existingMember != null)
            {
                // A matching name with another content type is an error, not a replacement.
                if (existingMember.MemberContentTypeId != contentTypeId)
                {
                    throw new InvalidOperationException(FormattableString.Invariant(
                        $"Attempting to add distribution member with name {qualifiedName} when one already exists with this name but of a different contentType. Existing member content type: {existingMember.GetMemberContentType()}, new content type {contentTypeId}."));
                }

                // An existing member is returned unchanged, and no content-type initialization
                // runs for it.
                return existingMember;
            }

            // New members carry only the target name and content type id; further setup happens
            // through AddComponent.
            var distributionMemberDependency = new DistributionMemberDependencySource()
            {
                Target = qualifiedName,
                MemberContentTypeId = contentTypeId,
            };
            // The member must be in Components before the next call, which counts component
            // members and expects exactly one.
            AddComponent(distributionMemberDependency);
            // Can set ContentType when this is the first component member; see the method below.
            InitializeContentTypeOnMemberAddedIfNecessary(distributionMemberDependency);
            return distributionMemberDependency;
        }

        /// <summary>
        /// Adds an item to the distribution. This does not support replacing another, so be careful.
        /// </summary>
        public void AddItemToDistribution(IDistributionMemberContent member)
        {
            // Adds the member without the name check, retargeting or content-type initialization
            // done by the other overload; a member that is not an Element throws on the cast.
            AddComponent((Element)member);
        }

        /// <summary>
        /// Removes an item from the distribution.
        /// </summary>
        public void RemoveItemFromDistribution(DistributionMemberDependencySource member)
        {
            // Removes the child directly; the build target and ContentType are left as they are.
            RemoveComponent(member);
        }

        /// <summary>
        /// Removes a dependency from the distribution.
        /// </summary>
        public void RemoveDependency(DistributionDependencyContent dependency)
        {
            // Also used by RemoveDependencyOnPackage once it has found a match.
            RemoveComponent(dependency);
        }

        /// <summary>
        /// Only members with content type id "Component" affect the build target; every other type
        /// passes through unchanged.
        /// </summary>
        private QualifiedName UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(QualifiedName qualifiedName, string contentTypeId)
        {
            if (contentTypeId != "Component") return qualifiedName;

            // The first component member fixes the build target to its first two identifiers; a
            // name with fewer than two identifiers throws in GetRange.
            if (BuildTarget.IsEmpty)
            {
                // Goes through the BuildTarget setter, so existing member items are notified of
                // the change.
                BuildTarget = new QualifiedName(qualifiedName.Identifiers.ToList().GetRange(0, 2));
            }
            else if (BuildTarget.Identifiers.ElementAt(1) != qualifiedName.Identifiers.ElementAt(1))
            {
                // Only the second identifier is compared, so names that share it keep their own
                // first identifier.
                qualifiedName = RetargetAbsoluteQualifiedName(BuildTarget, qualifiedName);
            }

            return qualifiedName;
        }

        /// <summary>
        /// Adds or updates the dependency on the provided package.
        /// </summary>
        /// <param name="package">the package to add a dependency on</param>
        /// <returns>the added or updated DistributionDependencyContent</returns>
        public DistributionDependencyContent AddOrUpdateDependencyOnPackage(Package package)
        {
            // Lookup is by package name only; the other fields decide whether an update is needed.
            var existingInstance = FindDependencyOnPackage(package);
            if (existingInstance != null)
            {
                // A null return means nothing changed, so callers that need the dependency itself
                // must look it up again.
                if (IsDependencyOnExactPackage(existingInstance, package))
                {
                    // there's an instance, we don't need to update it, so return null
                    return null;
                }
                // there's an instance, but it needs to be updated. Return it after updating it.
                SetDependencyOnPackage(package, existingInstance);
                return existingInstance;
            }

            // No dependency with that name yet, so a new one is created and returned.
            return AddDependencyOnPackage(package);
        }

        /// <summary>
        /// The version requirement is set only here, on creation; later updates through
        /// SetDependencyOnPackage keep it.
        /// </summary>
        private DistributionDependencyContent AddDependencyOnPackage(Package package)
        {
            var dependency = DistributionDependencyContent.CreateDistributionDependencySource(ElementCreateInfo.ForNew);
            SetDependencyOnPackage(package, dependency);
            // Example: a package with no version gets Latest; one at version 2.1 gets
            // MinimumVersion.
            dependency.VersionRequirement = package.PackageVersion == null
                ? DistributionDependencyVersionRequirement.Latest
                : DistributionDependencyVersionRequirement.MinimumVersion;
            AddComponent(dependency);
            return dependency;
        }
        /// <summary>
        /// Copies the four fields that IsDependencyOnExactPackage compares, with a null package
        /// version stored as a null string.
        /// </summary>
        private static void SetDependencyOnPackage(Package package, DistributionDependencyContent dependency)
        {
            dependency.Name = package.PackageName;
            dependency.DisplayName = package.DisplayName;
            dependency.Version = package.PackageVersion?.ToString();
            dependency.MaintainerName = package.MaintainerName;
        }

        /// <summary>
        /// True only when all four fields match. A version change alone therefore triggers an
        /// update.
        /// </summary>
        private static bool IsDependencyOnExactPackage(DistributionDependencyContent dependency, Package package)
        {
            return dependency.Name == package.PackageName
                   && dependency.DisplayName == package.DisplayName
                   && dependency.Version == package.PackageVersion?.ToString()
                   && dependency.MaintainerName == package.MaintainerName;
        }

        /// <summary>
        /// Removes a dependency on a <see cref="Package"/>. This method has no effect if the package passed isn't in the distribution.
        /// </summary>
        public void RemoveDependencyOnPackage(Package package)
        {
            // Does nothing when no dependency has the package's name.
            var dependency = FindDependencyOnPackage(package);
            if (dependency == null) return;
            RemoveDependency(dependency);
        }

        /// <summary>
        /// Adds a dependency on the NI Certificates package
        /// </summary>
        public void AddNiCertificatesDependency()
        {
            // The ?? covers the case where the dependency exists and is already exact, in which
            // case AddOrUpdateDependencyOnPackage returns null.
            var dependency = AddOrUpdateDependencyOnPackage(NiCertificatesPackage) ?? FindDependencyOnPackage(NiCertificatesPackage);
            // Both settings are forced on each call, overriding whatever the dependency held or
            // the create path chose.
            dependency.RequirementType = DistributionDependencyRequirementType.RequiredForCapability;
            dependency.VersionRequirement = DistributionDependencyVersionRequirement.Latest;
        }
        /// <summary>
        /// Removes the dependency on the NI Certificates package
        /// </summary>
        public void RemoveNiCertificatesDependency()
        {
            RemoveDependencyOnPackage(NiCertificatesPackage);
        }

        /// <summary>
        /// Finds the <see cref="DistributionDependencyContent"/>
        /// object within this distribution that describes the provided <see cref="Package"/>.
        /// </summary>
        public DistributionDependencyContent FindDependencyOnPackage(Package package) =>
            Dependencies.FirstOrDefault(dependency => dependency.Name == package.PackageName);

        #endregion

        /// <summary>
        /// Runs only when early access is active, the component members number exactly one, and the
        /// new member is a component. In effect only the first component member added sets the
        /// content type.
        /// </summary>
        private void InitializeContentTypeOnMemberAddedIfNecessary(DistributionMemberDependencySource newMember)
        {
            if (!Host.IsDistributionEarlyAccessActivated() ||
                !ComponentMemberItems.HasExactly(1) ||
                !newMember.IsComponentMember())
            {
                return;
            }

            // A target that is resolved already sets the content type at once.
            var componentEnvoy = newMember.SelectedQualifiedTarget;
            if (componentEnvoy != null)
            {
                UpdateContentTypeForComponentMember(componentEnvoy);
                return;
            }

            // An unresolved member gets an observer on its dependency, so the content type is set
            // when that dependency first resolves.
            var dependency = (Dependency)newMember.Dependencies.First(newMember);
            dependency.RegisterExportChangedObserver(new FirstAddedComponentDistributionMemberExportChangedObserver(dependency));
        }

        /// <summary>
        /// Binary when the envoy's active configuration has a buildable subtype. Source otherwise,
        /// including when the envoy or its configuration is null.
        /// </summary>
        private void UpdateContentTypeForComponentMember(Envoy componentEnvoy)
        {
            ComponentConfiguration alternateConfiguration = componentEnvoy?.GetActiveComponentConfiguration();
            // Goes through the ContentType setter, so the change is enlisted and skipped when
            // already equal.
            ContentType = alternateConfiguration?.ComponentSubtype is IBuildableComponentSubtype
                ? DistributionContentType.Binary
                : DistributionContentType.Source;
        }

        /// <summary>
        /// Single-use observer: it acts on the first resolve of the observed dependency and ignores
        /// every later notification.
        /// </summary>
        private class FirstAddedComponentDistributionMemberExportChangedObserver : IDependencyTargetExportChanged
        {
            /// <summary>
            /// The observed dependency; its element leads back to the owning
            /// DistributionDefinition.
            /// </summary>
            private readonly Dependency _observee;
            /// <summary>
            /// Set before the transaction starts, so events raised during the update are ignored.
            /// </summary>
            private bool _processedFirstResolve;

            public FirstAddedComponentDistributionMemberExportChangedObserver(Dependency observee) => _observee = observee;

            public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                // Skips work once processed, when there is no observee, or while the observed
                // element is not rooted.
                if (_processedFirstResolve || _observee == null || !_observee.Element.Rooted)
                {
                    return AsyncHelpers.CompletedTask;
                }

                // Notifications other than resolves leave the flag unset, so the observer keeps
                // waiting for the first resolve.
                if (data.IsForResolve)
                {
                    // Marks the observer as processed before the update runs, so a second resolve
                    // cannot repeat it.
                    _processedFirstResolve = true;
                    var distributionDefinition = (DistributionDefinition)_observee.Element.Definition;
                    distributionDefinition.TransactUpdateFromDependency(
                        envoy,
                        data,
                        distributionDefinition.TransactionManager,
                        "Initialize content type",
                        () => distributionDefinition.UpdateContentTypeForComponentMember(envoy));
                }

                return AsyncHelpers.CompletedTask;
            }
        }

        #region Merge

        /// <inheritdoc />
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            // ElementsAdded starts empty, so a merge that adds nothing returns an empty list, not
            // null.
            MergeResult mergeResult = new MergeResult {ElementsAdded = new List<Element>()};
            // add any parts in toMerge that don't exist yet
            var xViMembers = toMerge.OfType<DistributionMemberDependencySource>();
            // Only members of this one type are merged; every other element in toMerge is ignored.
            foreach (DistributionMemberDependencySource dep in xViMembers)
            {
                // Uses the same prefix-stripped comparison as AddItemToDistribution. Because
                // Components includes members added earlier in this loop, duplicates within
                // toMerge are added once.
                if (!Components.OfType<DistributionMemberDependencySource>().Any(comp => comp.Target.RemoveIdentifiers(0, 2).Equals(dep.Target.RemoveIdentifiers(0, 2))))
                {
                    // Component members are retargeted onto the build target, or set it when it is
                    // empty, before being added.
                    dep.Target = UpdateBuildTargetOrRetargetQualifiedNameIfNecessary(dep.Target, dep.MemberContentTypeId);
                    AddComponent(dep);
                    InitializeContentTypeOnMemberAddedIfNecessary(dep);
                    mergeResult.ElementsAdded.Add(dep);
                }
            }

            // Members that matched an existing name are skipped silently and not reported.
            return mergeResult;
        }

        #endregion
    }
}
