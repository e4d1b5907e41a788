using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; part 206's composition cache lists its parser factory, "Path" of the
    // PlatformFramework namespace): the path shape, which part 318's panel view model provider gives its own
    // run-finished service (PathRunnableUIViewModel sizes it from its run-time geometry), and its geometry, which 295 and
    // 133 set.

    /// <summary>
    /// A path drawn on a panel (a decoration).
    /// </summary>
    public class PathModel : ShapeModel
    {
        /// <summary>The XML name of a path.</summary>
        public const string ElementName = "Path";

        /// <summary>The geometry of the path; none draws nothing.</summary>
        public static readonly PropertySymbol DataSymbol = ExposePropertySymbol<PathModel>(nameof(Data), null);

        /// <summary>Gets or sets the geometry of the path (295's .NET entry point draws its icon from a nine-grid's
        /// paths; 133's conversion of older cosmetics).</summary>
        public NationalInstruments.Controls.SMPathGeometry Data
        {
            get => ImmediateValueOrDefault<NationalInstruments.Controls.SMPathGeometry>(DataSymbol);
            set => SetOrReplaceImmediateValue(DataSymbol, value);
        }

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
