using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// The root diagram level that contains the nodes.
    /// </summary>
    public class DspDiagram : RootDiagram
    {
        #region Metadata

        /// <summary>
        /// This string, used to create the toplevel DspDiagram element, designates the identifier / metatype of the content.
        /// </summary>
        public static readonly string DspDiagramMocIdentifier = LocalizationHelpers.NotLocalized("MRD");

        /// <summary>
        /// The element name of this element.
        /// </summary>
        private const string ElementName = "DspDiagram";

        /// <summary>
        /// Gets the documentation.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            // The diagram reuses the shared documentation class, with one string for both the type
            // name and the instance name.
            return new DspNodeDocumentation(LocalizedStrings.DspDiagram_DocumentationName);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Creates an instance of this class.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/>.</param>
        /// <returns> An instance of <see cref="DspDiagram"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static DspDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new DspDiagram();
            // Init applies the parsed create info to the new root diagram.
            element.Init(elementCreateInfo);
            return element;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The actual class name to be persisted
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary>
        /// Queries the service.
        /// </summary>
        /// <typeparam name="T">The type of the returned object.</typeparam>
        /// <returns>Service interface</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // The base searchable is reused when one exists; otherwise a default is created.
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // These flags are set on every query, including on an instance returned by the
                // base, so the root is treated as the editor root and is excluded from search.
                searchable.IsRootElementForEditor = true;
                searchable.Searchable = false;

                // The cast holds because T was just checked to be ISearchable.
                return new QueryResult<T>(searchable as T);
            }

            // Every other service type is answered by the base.
            return base.QueryService<T>();
        }

        #endregion
    }
}
