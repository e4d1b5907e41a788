using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// This class provides a container for info related to the parsing of catalog elements.
    /// </summary>
    internal class LoadContext
    {
        private UnknownCatalogItemSourceTrees _unknownItemSourceTrees;
        private bool _hasInstancesWithChangedDefinitions;

        /// <summary>
        /// Records the information about the source trees of the unknown items on an IElementCreateInfo.
        /// </summary>
        public static void SetUnknownItemSourceTree(
            IElementCreateInfo info,
            UnknownCatalogItemSourceTrees trees)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (trees == null)
            {
                throw new ArgumentNullException("trees");
            }

            GetLoadContext(info)._unknownItemSourceTrees = trees;
        }

        /// <summary>
        /// One LoadContext per create info: the first call attaches it as a service and later calls
        /// find the same instance.
        /// </summary>
        private static LoadContext GetLoadContext(IElementCreateInfo info)
        {
            // No lock needed here because no chance of changing the context of a given info instance within a single thread.
            var context = info.QueryService<LoadContext>().FirstOrDefault();
            if (context == null)
            {
                context = new LoadContext();
                info.AttachService(context);
            }

            return context;
        }

        private static UnknownCatalogItemSourceTrees GetUnknownItemSourceTree(IElementCreateInfo info)
        {
            // Null until SetUnknownItemSourceTree has run for this info.
            return GetLoadContext(info)._unknownItemSourceTrees;
        }

        /// <summary>
        /// Looks up the item information for a missing catalog reference, if one exists.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="catalogItemName">The catalog item being resolved.</param>
        /// <returns>The item if found; otherwise, null.</returns>
        public static Tree ResolveMissingCatalogItem(IElementCreateInfo info, string catalogItemName)
        {
            XName unescapedName;
            System.Collections.Generic.IReadOnlyList<string> fullPath;
            Tree resolved;

            // Names that do not unescape as a catalog path return null with no lookup.
            if (ContentReferenceHelpers.TryUnescapeCatalogPath(catalogItemName, out unescapedName, out fullPath))
            {
                // This property allows model-based catalogs to return a tree from this method without actually
                // mutating the structure of the model.
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    // The null-conditional returns null when no source trees were recorded for
                    // this info.
                    resolved = GetUnknownItemSourceTree(info)?.GetItem(unescapedName);
                }
            }
            else
            {
                return null;
            }

            return resolved;
        }

        /// <summary>
        /// Records the need to upgrade the instances of a known definition.
        /// </summary>
        /// <param name="info">The info.</param>
        public static void RecordCatalogItemDefinitionIsChanged(IElementCreateInfo info)
        {
            GetLoadContext(info)._hasInstancesWithChangedDefinitions = true;
        }
    }
}
