using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; part 206's composition cache lists its parser factory, "UnknownNode" of the
    // PlatformFramework namespace): the node a diagram holds for a node this program doesn't know; 351's DFIR builder makes
    // an unknown DFIR node over its terminals.

    /// <summary>
    /// A node of unknown kind, read with its terminals; its file records it as unknown content.
    /// </summary>
    public class UnknownNode : Node, IUnknownParsableInfo
    {
        /// <summary>The XML name of an unknown node.</summary>
        public const string ElementName = "UnknownNode";

        private static readonly IParsableNamespaceSchema PlatformFrameworkSchema = new UnknownNodeSchema().CreateParsableNamespace();

        private readonly OwnerComponentCollection _components;

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected UnknownNode()
        {
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>Gets the name the node is read and saved under.</summary>
        public XName Name => XmlElementName;

        /// <summary>Gets the schema of the node's namespace (its unknown content is not ignored).</summary>
        public IParsableNamespaceSchema Schema => PlatformFrameworkSchema;

        /// <summary>
        /// Creates an unknown node.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The node.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static UnknownNode Create(IElementCreateInfo info)
        {
            var node = new UnknownNode();
            node.Initialize(info);
            return node;
        }

        private sealed class UnknownNodeSchema : NamespaceSchema
        {
            public UnknownNodeSchema()
                : base(typeof(UnknownNode).Assembly)
            {
            }

            public override string FeatureSetName => NamespaceName;

            public override string NamespaceName => PlatformFrameworkNamespace.NamespaceName;
        }
    }
}
