using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// The model element of a <see cref="VersionCondition"/>: a component of a <see cref="PackageDependencyContent"/>,
    /// stored as the version it requires.
    /// </summary>
    public sealed class VersionConditionContent : Content
    {
        private const string ElementName = "VersionConditionContent";

        /// <summary>
        /// The version required, as the package manager writes it.
        /// </summary>
        public static readonly PropertySymbol VersionPropertySymbol = ExposeStaticProperty<VersionConditionContent>(
            "Version",
            content => content.Version,
            (content, value) => content.Version = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        private string _version = string.Empty;

        /// <summary>
        /// Creates a version condition element (the parser's factory).
        /// </summary>
        /// <param name="elementCreateInfo">How the element is created.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, PackageDependencyContent.NamespaceName)]
        public static VersionConditionContent Create(IElementCreateInfo elementCreateInfo)
        {
            var content = new VersionConditionContent();
            content.Init(elementCreateInfo);
            return content;
        }

        /// <summary>
        /// Creates the element of a version condition.
        /// </summary>
        /// <param name="versionCondition">The condition.</param>
        /// <returns>The element.</returns>
        internal static VersionConditionContent Create(VersionCondition versionCondition)
        {
            return new VersionConditionContent { _version = versionCondition.Version?.ToString() ?? string.Empty };
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PackageDependencyContent.NamespaceName);

        /// <summary>
        /// Gets the condition this element stands for.
        /// </summary>
        public VersionCondition VersionCondition => new VersionCondition(string.IsNullOrEmpty(_version) ? null : new PackageVersion(_version));

        private string Version
        {
            get
            {
                return _version;
            }

            set
            {
                var newValue = value ?? string.Empty;
                if (_version != newValue)
                {
                    var oldValue = _version;
                    _version = newValue;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Version), oldValue, newValue, (v, _) => _version = v);
                }
            }
        }
    }
}
