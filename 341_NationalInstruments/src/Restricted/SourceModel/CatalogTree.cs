using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Catalog tree.
    /// </summary>
    internal class CatalogTree : Tree, ICatalogTree
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogTree"/> class.
        /// </summary>
        /// <param name="name">The name of the catalog item.</param>
        public CatalogTree(XName name)
            : base(name.LocalName)
        {
            // The base tree gets only the local name, while the full qualified name stays here.
            CatalogItemName = name;
        }

        /// <summary>
        /// Gets the catalog item qualified name.
        /// </summary>
        public XName CatalogItemName { get; private set; }

        /// <summary>
        /// Gets or sets the instantiation command.
        /// </summary>
        public IInstantiateCommand InstantiateCommand { get; set; }

        /// <summary>
        /// Explicit interface member so ISystemModelContent callers see the tree's base identifier.
        /// </summary>
        ContentId ISystemModelContent.Identifier => base.Identifier;
    }
}
