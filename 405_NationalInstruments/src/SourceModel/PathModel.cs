using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; part 206's composition cache lists its parser factory, "Path" of the
    // PlatformFramework namespace): the path shape, which part 318's panel view model provider gives its own
    // run-finished service (PathRunnableUIViewModel sizes it from its run-time geometry).

    /// <summary>
    /// A path drawn on a panel (a decoration).
    /// </summary>
    public class PathModel : ShapeModel
    {
        /// <summary>The XML name of a path.</summary>
        public const string ElementName = "Path";

        /// <summary>
        /// Initializes a new instance; use <see cref="Create"/>.
        /// </summary>
        protected PathModel()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Creates a path.
        /// </summary>
        /// <param name="info">How it is created.</param>
        /// <returns>The path.</returns>
        [XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static PathModel Create(IElementCreateInfo info)
        {
            var path = new PathModel();
            path.Initialize(info);
            return path;
        }
    }
}
