using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using Foundation;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Tree specialized for catalog trees. <see cref="ICatalogTree"/>.
	/// </summary>
	internal class CatalogTree : Tree, ICatalogTree
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CatalogTree"/> class.
		/// </summary>
		/// <param name="name">Name of the tree.</param>
		public CatalogTree(XName name)
			: base(name.LocalName)
		{
			// The tree itself is named by the local name only, while the full XName with its
			// namespace is kept as the catalog item name.
			CatalogItemName = name;
		}

		/// <inheritdoc />
		public XName CatalogItemName { get; private set; }

		/// <inheritdoc />
		public IInstantiateCommand InstantiateCommand { get; set; }

		/// <inheritdoc />
		ContentId ISystemModelContent.Identifier
		{
			get
			{
				return base.Identifier;
			}
		}
	}
}
