using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Class that provides utility methods for the catalog item hierarchy.
	/// </summary>
	[StableApi]
	public static class CatalogItemUtilities
	{
		/// <summary>
		/// Gets the catalog name of the tree that the contentExpression represents. This method will return null if the binding is not within a catalog item.
		/// </summary>
		/// <returns>The catalog name of the tree that the contentExpression represents. Returns null if the binding is not within a catalog item.</returns>
		public static XName GetCatalogItemName(this ISystemModelContent content)
		{
			// Content that is not a SystemModelContent is passed on as null, and the result is
			// then null.
			var catalogTree = GetCatalogItem(content as SystemModelContent);
			return catalogTree != null ? catalogTree.CatalogItemName : null;
		}

		internal static CatalogTree GetCatalogItem(this SystemModelContent content)
		{
			// The catalog item is found through the first prototype that lives in a catalog tree;
			// content with no such prototype is checked against its own tree.
			var result = GetFirstPrototypeInCatalogItem(content) ?? content;
			return result != null ? result.Tree as CatalogTree : null;
		}

		/// <summary>
		/// Finds the first prototype in the catalog item containing the given content
		/// </summary>
		/// <param name="content">Content to get the first parent of</param>
		/// <returns>The root content of the highest level catalog item containing the given content</returns>
		private static SystemModelContent GetFirstPrototypeInCatalogItem(SystemModelContent content)
		{
			CatalogTree contentTree = null;

			// Only the first prototype at each level is followed, stopping at the first one whose
			// tree is a CatalogTree; the result is null if the chain ends before reaching one.
			while (content != null && contentTree == null)
			{
				content = content.Prototypes.FirstOrDefault();

				contentTree = content?.Tree as CatalogTree;
			}

			return content;
		}

		/// <summary>
		/// Determines whether a content is a root in a catalog item
		/// </summary>
		/// <param name="content">The content to check.</param>
		/// <returns>True if the first prototype of the content is a root of its catalog tree; otherwise false.</returns>
		public static bool IsContentRootOfCatalogItem(this ISystemModelContent content)
		{
			var firstPrototype = GetFirstPrototypeInCatalogItem(content as SystemModelContent);

			if (firstPrototype == null)
			{
				return false;
			}

			// Only the first prototype found in a catalog tree is tested, not the content itself.
			return firstPrototype.Tree.Roots.Contains(firstPrototype);
		}

		internal static string GetEscapedContentIdentifier(this Content content)
		{
			// Build path.  This cannot use ContentPath, because when deleting module
			// references in preparation for patching them, the paths will return "null".
			var contentPath = new List<string>();

			// First throws if the content has no CatalogTree among itself and its ancestors, so
			// this may only be called on content inside a catalog item.
			var catalogRootName = content.GetSelfAndAncestors().OfType<CatalogTree>().First().CatalogItemName;

			// Get the path in reverse order from closest to root to the highest parent of the catalog item
			contentPath.AddRange(content.GetSelfAndAncestors().TakeWhile(ancestor => !(ancestor is ITree)).Reverse().Cast<ISystemModelContent>()
				.Select(ancestorContent => ancestorContent.Name));

			// For example, a root name of {ns}Item with the path Outer, Inner is escaped into a
			// single identifier string holding all three parts.
			string catalogIdentifier = ContentReferenceHelpers.EscapeCatalogPathTokens(catalogRootName.ToString(), contentPath);

			return catalogIdentifier;
		}

		/// <summary>
		/// Namespaces are yielded in root order with no removal of duplicates, so a namespace used
		/// by several roots appears several times.
		/// </summary>
		internal static IEnumerable<string> GetNamespacesForSerialization(this ICatalogTree catalogTree)
		{
			// Get the namespaces in each catalog item
			foreach (ISystemModelContent content in catalogTree.Roots)
			{
				foreach (string uri in content.GetNamespacesForSerialization())
				{
					yield return uri;
				}
			}
		}
	}
}
