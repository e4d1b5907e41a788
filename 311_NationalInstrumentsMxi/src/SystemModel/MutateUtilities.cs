using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Mxi.SystemModel
{
    // a copy of logic that exists in SourceModel as an internal static class
    internal static class MutateUtilities
    {
        /// <summary>
        /// Element and attribute names in the core model schemas whose values hold process paths to
        /// rewrite.
        /// </summary>
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsPathAttributeXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        private static readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");
        private static readonly XName _contentReferenceXName = XName.Get("ContentReference", "http://www.ni.com/PlatformFramework");

        /// <summary>
        /// This performs a rename operation on any element nested under the root element based on
        /// the string passed in for element absolute path. The path to the element though
        /// is relative to the root element.
        /// 
        /// The source model has changed to store symbols naming in URI format and previous versions
        /// were a relative path of just names. When doing a mutation in a StorageFormatVersionMutation we
        /// need to have the paths prefixed with {URI}. Generally this should reflect the namespace
        /// of the element being moved, that is, if the file was in a platform you would have the platforms 
        /// namespace prior to the element being moved.
        /// </summary>
        public static bool MutateProcessName(XElement rootElement, List<Tuple<string, string>> renameAbsolutePaths)
        {
            // The call comes before || so every pair is applied even after an earlier one returned
            // true.
            return renameAbsolutePaths.Aggregate(false, (mutated, tuple) => MutateProcessName(rootElement, tuple.Item1, tuple.Item2) || mutated);
        }

        /// <summary>
        /// Rewrites one path in every place a saved project may reference it; each check runs
        /// unconditionally so all places are updated.
        /// </summary>
        static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath)
        {
            // Update the symbols that are pointing to the renamed element
            var mutatedSymbolElements = MutateAttribute(rootElement, _symbolsXName, _symbolsPathAttributeXName, oldAbsolutePath, newAbsolutePath);

            // Update the instance nodes that point to the process
            var mutatedInstanceElements = MutateAttribute(rootElement, _instanceXName, "Source", oldAbsolutePath, newAbsolutePath);

            // Superimpose elements hold the path in two attributes; both are rewritten and either
            // change counts.
            var mutatedSuperimposeElements = MutateAttribute(rootElement, _superimposeXName, "Endpoints", oldAbsolutePath, newAbsolutePath);
            mutatedSuperimposeElements = MutateAttribute(rootElement, _superimposeXName, "Parent", oldAbsolutePath, newAbsolutePath) || mutatedSuperimposeElements;

            // Update the connection manager
            var mutatedConnectionManagerElements = rootElement.MutateDocumentModel(oldAbsolutePath, newAbsolutePath);

            // Update the content reference
            var mutatedContentElements = MutateAttribute(rootElement, _contentReferenceXName, "Bindings", oldAbsolutePath, newAbsolutePath);
            // Call placed before || so ContentName is rewritten even when Bindings already
            // changed.
            mutatedContentElements = MutateAttribute(rootElement, _contentReferenceXName, "ContentName", oldAbsolutePath, newAbsolutePath) || mutatedContentElements;

            return mutatedSymbolElements || mutatedInstanceElements || mutatedSuperimposeElements || mutatedConnectionManagerElements || mutatedContentElements;
        }

        /// <summary>
        /// Removes symbols and content references whose path or name contains the search string,
        /// anywhere in the tree.
        /// </summary>
        public static bool DeleteSymbolsAndContentReferences(XElement rootElement, string searchString)
        {
            var symbolsDeleted = DeleteElementByAttributeValue(rootElement, _symbolsXName, _symbolsPathAttributeXName, searchString);
            var contentDeleted = DeleteElementByAttributeValue(rootElement, _contentReferenceXName, "ContentName", searchString);

            return symbolsDeleted || contentDeleted;
        }

        /// <summary>
        /// Returns a list of elements with a given element and attribute name. If no attribute name is given, it will
        /// just return all elements of the given name.
        /// </summary>
        /// <param name="root">The root to search the rest of the tree from</param>
        /// <param name="elementName">The name of the element to search for</param>
        /// <param name="attributeName">The name of the attribute the element must have</param>
        /// <returns>The matched elements</returns>
        private static IEnumerable<XElement> GetMatchedElements(XElement root, XName elementName, XName attributeName = null)
        {
            // Materialized with ToList so callers may remove or edit matched elements while
            // iterating.
            foreach (var elm in root.Descendants(elementName).ToList())
            {
                // If the attributeName is not given return the element as is.
                if (null == attributeName)
                {
                    yield return elm;
                    continue;
                }

                // Otherwise the attribute has to exist and then
                // the element matches.
                if (null != elm.Attribute(attributeName))
                {
                    yield return elm;
                }
            }
        }

        /// <summary>
        /// Searches through all occurrences of the given element and attribute combination and performs a string replace on the attribute value.
        /// </summary>
        /// <returns>True if the element has been mutated, false otherwise</returns>
        private static bool MutateAttribute(XElement root, XName elementName, XName attributeName, string oldString, string newString)
        {
            bool mutated = false;
            foreach (var elm in GetMatchedElements(root, elementName, attributeName))
            {
                var attribute = elm.Attribute(attributeName);
                var oldAttrValue = attribute.Value;
                // Plain substring replace, so the old path also matches inside longer paths that
                // begin with or contain it.
                var newAttrValue = oldAttrValue.Replace(oldString, newString);
                // Only changed values are written, so the return value reports real changes.
                if (oldAttrValue != newAttrValue)
                {
                    attribute.SetValue(newAttrValue);
                    mutated = true;
                }
            }
            return mutated;
        }

        /// <summary>
        /// This will delete an element if its attribute value contains the search string.
        /// </summary>
        /// <returns>True if an element is deleted, false otherwise</returns>
        private static bool DeleteElementByAttributeValue(XElement root, XName elementName, XName attributeName, string searchString)
        {
            bool deleted = false;
            foreach (var elm in GetMatchedElements(root, elementName, attributeName))
            {
                var attribute = elm.Attribute(attributeName);
                // Contains is case-sensitive; a match removes the whole element, not just the
                // attribute.
                if (null != attribute && attribute.Value.Contains(searchString))
                {
                    elm.Remove();
                    deleted = true;
                }
            }

            return deleted;
        }

        private static bool MutateDocumentModel(this XElement rootElement, string oldPath, string newPath)
        {
            var mutated = false;
            // Only the first system diagram root is searched; a file without one reports no
            // change.
            var systemDiagram = rootElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault();
            if (systemDiagram != null)
            {
                var diagramElems = systemDiagram.Descendants().ToList();   // Make a copy first, since we might remove the parent of a future element
                foreach (var elem in diagramElems)
                {
                    // Diagram connections and external ports should be caught here.
                    var attr = elem.Attribute("SystemModelContent");
                    // SystemModelContent takes precedence; BackingPort is only read when it is
                    // absent.
                    if (attr == null)
                    {
                        // We want to analyze the BackingPort attribute index for Diagram Connections
                        attr = elem.Attribute("BackingPort");
                    }

                    if (attr != null)
                    {
                        var oldAttrValue = attr.Value;
                        var newAttrValue = oldAttrValue.Replace(oldPath, newPath);
                        if (oldAttrValue != newAttrValue)
                        {
                            elem.SetAttributeValue(attr.Name, newAttrValue);
                            mutated = true;
                        }
                    }
                }
            }

            return mutated;
        }
    }
}
