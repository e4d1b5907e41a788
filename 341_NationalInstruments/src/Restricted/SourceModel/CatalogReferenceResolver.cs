/*
 * Resolves a catalog path string to content in the shared catalog. TryCreate accepts only strings
 * that start with "{" and turns constructor failures into false. The constructor unescapes the
 * path into a root name and a list of tokens once. Resolve later looks up the root item and walks
 * the tokens through its process tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class CatalogReferenceResolver : IContentReferenceResolver
   {
      private readonly XName _catalogRootName;
      private readonly ICompositionHost _host;
      private readonly IReadOnlyList<string> _catalogPathTokens;

      public CatalogReferenceResolver(ICompositionHost host, string catalogPath)
      {
         _host = host;
         // A path that cannot be unescaped makes construction throw, so every constructed resolver
         // has passed unescaping.
         if (!ContentReferenceHelpers.TryUnescapeCatalogPath(catalogPath, out _catalogRootName, out _catalogPathTokens))
         {
            throw new ArgumentException(NotLocalized("Invalid catalog path: ") + catalogPath, nameof(catalogPath));
         }
      }

      public static bool TryCreate(ICompositionHost host, string catalogPath, out IContentReferenceResolver resolver)
      {
         resolver = null;
         // Strings that do not start with a brace return false without any resolver being built.
         if (catalogPath.StartsWith("{", StringComparison.OrdinalIgnoreCase))
         {
            try
            {
               resolver = new CatalogReferenceResolver(host, catalogPath);
            }
            catch (ArgumentException)
            {
               return false;
            }
            catch (FormatException)
            {
               return false;
            }
            return true;
         }
         return false;
      }

      /// <summary>
      /// Resolve how to resolve a piece of content.
      /// </summary>
      /// <param name="services">The services.</param>
      /// <returns>The resolved content; otherwise, null if you can't.</returns>
      public Content Resolve(IElementServices services)
      {
         // Resolve out the tree item = always from catalog
         ITree catalogTree = _host.GetSharedExportedValue<ICatalog>().GetItem(_catalogRootName);
         if (catalogTree == null)
         {
            throw new UserVisibleException(NotLocalized("The specified XName doesn't exist in the catalog: ") + _catalogRootName);
         }
         // No tokens means the path names the catalog item itself, which is cast to Content.
         if (_catalogPathTokens == null || _catalogPathTokens.Count == 0)
         {
            return (Content)catalogTree;
         }

         IEnumerable<ISystemModelContent> currentContext = catalogTree.Roots;
         Content resolved = null;
         // Each token is matched by name among the current candidates, starting from the tree's
         // roots. A process match widens the candidates to its subprocesses, ports and channels,
         // while any other match leaves them unchanged. The last match is returned, so a path of
         // root, process P and port X yields port X.
         for (int i = 0; i < _catalogPathTokens.Count;)
         {
            ISystemModelContent match =
               currentContext.FirstOrDefault(x => x.Name.Equals(_catalogPathTokens[i]));
            resolved = match as Content;
            if (match == null)
            {
               // A missing token throws InvalidOperationException, while a missing root above
               // throws UserVisibleException.
               throw new InvalidOperationException(NotLocalized("The specified XName doesn't exist in the catalog: ") + _catalogRootName);
            }

            if (match is IProcess)
            {
               currentContext = ((IProcess)match).Subprocesses;
               currentContext = currentContext.Concat(((IProcess)match).Ports);
               currentContext = currentContext.Concat(((IProcess)match).Channels);
            }

            i++;
         }
         return resolved;
      }
   }
}
