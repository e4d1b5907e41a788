using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// The dependency on the application package itself: at most one in a <see cref="PackageDependenciesDefinition"/>,
    /// always its first component, and not one of its <see cref="PackageDependenciesDefinition.Dependencies"/>.
    /// </summary>
    public sealed class ApplicationPackageDependencyContent : PackageDependencyContent
    {
        private const string ElementName = "ApplicationPackageDependencyContent";

        /// <summary>
        /// Creates an application package dependency element (the parser's factory).
        /// </summary>
        /// <param name="elementCreateInfo">How the element is created.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, NamespaceName)]
        public static new ApplicationPackageDependencyContent Create(IElementCreateInfo elementCreateInfo)
        {
            var content = new ApplicationPackageDependencyContent();
            content.Init(elementCreateInfo);
            return content;
        }

        /// <summary>
        /// Creates the dependency on the application package; it requires the package's version, if it has one.
        /// </summary>
        /// <param name="package">The application package.</param>
        /// <returns>The element.</returns>
        internal static ApplicationPackageDependencyContent Create(Package package)
        {
            var content = new ApplicationPackageDependencyContent();
            var versionConditions = package.PackageVersion != null ? new[] { new VersionCondition(package.PackageVersion) } : Enumerable.Empty<VersionCondition>();
            content.SetUp(package, FeedConfiguration.EmptyFeedConfiguration, PackageDependencyState.Unknown, versionConditions);
            return content;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, NamespaceName);
    }
}
