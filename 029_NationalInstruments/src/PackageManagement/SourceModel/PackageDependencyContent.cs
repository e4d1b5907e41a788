using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// A package dependency of a <see cref="PackageDependenciesDefinition"/>: the package (name, version and the names
    /// shown for them), the feed it comes from, its installed state, and its <see cref="VersionConditionContent"/>
    /// components.
    /// </summary>
    public class PackageDependencyContent : Content
    {
        /// <summary>
        /// The XML namespace of the package dependency elements.
        /// </summary>
        internal const string NamespaceName = "http://www.ni.com/PackageManagement";

        private const string ElementName = "PackageDependencyContent";

        /// <summary>The package name.</summary>
        public static readonly PropertySymbol PackageNamePropertySymbol = ExposeString("PackageName", c => c._packageName, (c, v) => c._packageName = v);

        /// <summary>The package version, as the package manager writes it.</summary>
        public static readonly PropertySymbol PackageVersionPropertySymbol = ExposeString("PackageVersion", c => c._packageVersion, (c, v) => c._packageVersion = v);

        /// <summary>The name shown for the package.</summary>
        public static readonly PropertySymbol DisplayNamePropertySymbol = ExposeString("DisplayName", c => c._displayName, (c, v) => c._displayName = v);

        /// <summary>The version shown for the package.</summary>
        public static readonly PropertySymbol DisplayVersionPropertySymbol = ExposeString("DisplayVersion", c => c._displayVersion, (c, v) => c._displayVersion = v);

        /// <summary>The name of the feed the package comes from.</summary>
        public static readonly PropertySymbol FeedNamePropertySymbol = ExposeString("FeedName", c => c._feedName, (c, v) => c._feedName = v);

        /// <summary>The location of the feed the package comes from.</summary>
        public static readonly PropertySymbol FeedUriPropertySymbol = ExposeString("FeedUri", c => c._feedUri, (c, v) => c._feedUri = v);

        /// <summary>The installed state of the dependency.</summary>
        public static readonly PropertySymbol StatePropertySymbol = ExposeStaticProperty<PackageDependencyContent>(
            "State",
            content => content.State,
            (content, value) => content.State = (PackageDependencyState)value,
            PropertySerializers.CreateEnumSerializer<PackageDependencyState>(),
            PackageDependencyState.Unknown);

        private string _packageName = string.Empty;
        private string _packageVersion = string.Empty;
        private string _displayName = string.Empty;
        private string _displayVersion = string.Empty;
        private string _feedName = string.Empty;
        private string _feedUri = string.Empty;
        private PackageDependencyState _state;
        private OwnerComponentCollection _components;

        /// <summary>
        /// Creates a package dependency element (the parser's factory).
        /// </summary>
        /// <param name="elementCreateInfo">How the element is created.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, NamespaceName)]
        public static PackageDependencyContent Create(IElementCreateInfo elementCreateInfo)
        {
            var content = new PackageDependencyContent();
            content.Init(elementCreateInfo);
            return content;
        }

        /// <summary>
        /// Creates the dependency on a package.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <param name="feedConfiguration">The feed the package comes from.</param>
        /// <param name="state">The installed state of the dependency.</param>
        /// <param name="versionConditions">The conditions on the package version.</param>
        /// <returns>The element.</returns>
        internal static PackageDependencyContent Create(Package package, FeedConfiguration feedConfiguration, PackageDependencyState state, IEnumerable<VersionCondition> versionConditions)
        {
            var content = new PackageDependencyContent();
            content.SetUp(package, feedConfiguration, state, versionConditions);
            return content;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, NamespaceName);

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Gets the package the dependency is on.
        /// </summary>
        public Package Package
        {
            get
            {
                var builder = Package.CreateBuilder(_packageName);
                if (!string.IsNullOrEmpty(_packageVersion))
                {
                    builder = builder.WithPackageVersion(_packageVersion);
                }
                if (!string.IsNullOrEmpty(_displayName))
                {
                    builder = builder.WithDisplayName(_displayName);
                }
                if (!string.IsNullOrEmpty(_displayVersion))
                {
                    builder = builder.WithDisplayVersion(_displayVersion);
                }
                return builder.Build();
            }
        }

        /// <summary>
        /// Gets the feed the package comes from.
        /// </summary>
        public FeedConfiguration FeedConfiguration => new FeedConfiguration(_feedName, _feedUri);

        /// <summary>
        /// Gets the conditions on the package version.
        /// </summary>
        public IEnumerable<VersionCondition> VersionConditions => Components.OfType<VersionConditionContent>().Select(content => content.VersionCondition);

        /// <summary>
        /// Gets or sets the installed state of the dependency.
        /// </summary>
        public PackageDependencyState State
        {
            get
            {
                return _state;
            }

            set
            {
                if (_state != value)
                {
                    var oldValue = _state;
                    _state = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(State), oldValue, value, (v, _) => _state = v);
                }
            }
        }

        /// <summary>
        /// Sets a new dependency up from its package, feed, state and version conditions.
        /// </summary>
        protected void SetUp(Package package, FeedConfiguration feedConfiguration, PackageDependencyState state, IEnumerable<VersionCondition> versionConditions)
        {
            _packageName = package.PackageName;
            _packageVersion = package.PackageVersion?.ToString() ?? string.Empty;
            _displayName = package.DisplayName;
            _displayVersion = package.DisplayVersion;
            _feedName = feedConfiguration?.Name ?? string.Empty;
            _feedUri = feedConfiguration?.Uri ?? string.Empty;
            _state = state;
            foreach (var versionCondition in versionConditions ?? Enumerable.Empty<VersionCondition>())
            {
                AddComponent(VersionConditionContent.Create(versionCondition));
            }
        }

        private static PropertySymbol ExposeString(string name, System.Func<PackageDependencyContent, string> getter, System.Action<PackageDependencyContent, string> setter)
        {
            return ExposeStaticProperty<PackageDependencyContent>(
                name,
                content => getter(content),
                (content, value) => content.SetString(name, getter(content), (string)value ?? string.Empty, setter),
                PropertySerializers.StringSerializer,
                string.Empty);
        }

        private void SetString(string name, string oldValue, string newValue, System.Action<PackageDependencyContent, string> setter)
        {
            if (oldValue != newValue)
            {
                setter(this, newValue);
                TransactionRecruiter.EnlistPropertyItem(this, name, oldValue, newValue, (v, _) => setter(this, v));
            }
        }
    }
}
