using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Implementation of IContentReferenceResolver that provides resolution of contents contained in the catalog.
	/// </summary>
	internal sealed class CatalogReferenceResolver : IContentReferenceResolver
	{
		private readonly XName _catalogRootName;
		private readonly ICompositionHost _host;
		private readonly IReadOnlyList<string> _catalogPathTokens;

		public CatalogReferenceResolver(ICompositionHost host, string catalogPath)
		{
			_host = host;

			// The escaped path is split into the catalog root name and the content path tokens
			// under it; an empty token list resolves to the catalog tree itself.
			if (!ContentReferenceHelpers.TryUnescapeCatalogPath(catalogPath, out _catalogRootName, out _catalogPathTokens))
			{
				throw new ArgumentException("Invalid catalog path: " + catalogPath, nameof(catalogPath));
			}
		}

		/// <summary>
		/// Creates an instance of a CatalogReferenceResolver if the catalog path is present
		/// </summary>
		/// <param name="host">The shared composition host</param>
		/// <param name="catalogPath">The escaped catalog path</param>
		/// <param name="resolver">The created catalog reference resolver</param>
		/// <returns>True if the catalog path is not null or empty. Otherwise, false.</returns>
		public static bool TryCreate(ICompositionHost host, string catalogPath, out IContentReferenceResolver resolver)
		{
			resolver = null;
			// Only a path beginning with a brace, as an expanded XName with a namespace does, is
			// tried as a catalog path; anything else returns false without parsing. A null path
			// throws instead.
			if (catalogPath.StartsWith("{", StringComparison.Ordinal))
			{
				try
				{
					resolver = new CatalogReferenceResolver(host, catalogPath);
					return true;
				}
				catch (ArgumentException)
				{
					return false;
				}
				catch (FormatException)
				{
					return false;
				}
			}

			return false;
		}

		#region IContentReferenceResolver Members

		/// <inheritdoc />
		public Content Resolve(IElementServices services)
		{
			// ICatalog is a shared exported value.  Just get it on every resolution request.
			var catalogTree = _host.GetSharedExportedValue<ICatalog>().GetItem(_catalogRootName);

			if (catalogTree == null)
			{
				throw new UserVisibleException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CatalogReferenceResolver_InvalidXNameErrorFormat, _catalogRootName));
			}

			if (_catalogPathTokens == null || _catalogPathTokens.Count == 0)
			{
				return (Content)catalogTree;
			}

			// We must get the catalog tree again, because the catalog will "clone" for each instantiate, so we can't guarantee that a tree
			// with the given root name will still the one that any "path" was made from.  The API behavior here is to resolve to the first
			// tree in the catalog with a root name matching the given path token.
			IEnumerable<ISystemModelContent> roots = catalogTree.Roots;
			Content toReturn = null;
			for (int i = 0; i < _catalogPathTokens.Count; i++)
			{
				var tokenToFind = _catalogPathTokens[i];

				// Names are compared with Equals, and the first match among subprocesses, then
				// ports, then channels is the one taken.
				var nextContent = roots.FirstOrDefault(x => x.Name.Equals(tokenToFind));

				toReturn = nextContent as Content;
				if (nextContent == null)
				{
					throw new InvalidOperationException("The specified XName doesn't exist in the catalog: "
					                                    + _catalogRootName);
				}

				// More path to go, fall through loop to continue searching.
				if (nextContent is IProcess)
				{
					roots = ((IProcess)nextContent).Subprocesses;
					roots = roots.Concat(((IProcess)nextContent).Ports);
					roots = roots.Concat(((IProcess)nextContent).Channels);
				}
			}

			return toReturn;
		}

		#endregion
	}
}
