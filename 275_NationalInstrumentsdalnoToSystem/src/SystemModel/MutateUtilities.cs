using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
    /// <summary>
    /// Shared XML rewrites for project mutations. Every method edits rootElement in place and
    /// returns whether anything changed.
    /// </summary>
    internal static class MutateUtilities
    {
        /// <summary>
        /// Renames ProcessNames in the project file based on given list of paths to be replaced.
        /// </summary>
        /// <returns>True if any paths were actually replaced.</returns>
        public static bool MutateProcessName(XElement rootElement, List<Tuple<string, string>> renameAbsolutePaths)
        {
            // The call comes before || so it still runs after an earlier pair has already changed
            // something. Pairs run in list order, each on the output of the previous one; results
            // false, true, false give true.
            return renameAbsolutePaths.Aggregate(false,
                (mutated, tuple) => MutateProcessName(rootElement, tuple.Item1, tuple.Item2) || mutated);
        }

        /// <summary>
        /// Renames ProcessName in the project file using the old and new name specified.
        /// </summary>
        /// <returns>True if any paths were actually replaced.</returns>
        public static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath)
        {
            // Three places hold the path: the unqualified Source attribute of Instance, the Path
            // attribute of Symbols, and SystemModelContent in the system diagram. Each call stays
            // left of || so none is skipped.
            var mutated = MutateAttribute(rootElement, _instanceXName, "Source", oldAbsolutePath, newAbsolutePath);
            mutated = MutateAttribute(rootElement, _symbolsXName, _symbolsPathAttributeXName, oldAbsolutePath, newAbsolutePath) || mutated;
            mutated = MutateDocumentModel(rootElement, oldAbsolutePath, newAbsolutePath) || mutated;
            return mutated;
        }

        /// <summary>
        ///  Deletes ContentReference for a process that is based on its absolute path.
        /// </summary>
        /// <returns>True if any paths were actually deleted.</returns>
        public static bool DeleteContentReferences(XElement rootElement, string searchString)
        {
            var mutated = false;

            // Symbols must match Path exactly. Only their associated identifier is dropped and the
            // element stays. A match counts as a change even when that attribute is already
            // absent.
            foreach (var symbolElement in GetMatchedElements(rootElement, _symbolsXName, _symbolsPathAttributeXName))
            {
                var pathAttribute = symbolElement.Attribute(_symbolsPathAttributeXName);
                    if (pathAttribute != null && pathAttribute.Value.Equals(searchString))
                    {
                        var assocIdentifierAttribute = symbolElement.Attribute(_symbolsAssocIdentifierAttributeXName);
                        if (assocIdentifierAttribute != null)
                        {
                            assocIdentifierAttribute.Remove();
                        }
                        mutated = true;
                    }
            }

            // ContentReference elements are removed when ContentName merely contains searchString,
            // which is looser than the exact Path match above. An empty searchString removes every
            // ContentReference that has a ContentName.
            mutated = DeleteElementByAttributeValue(rootElement, _contentReferenceXName, "ContentName", searchString) || mutated;
            return mutated;
        }

        /// <summary>
        /// Yield return all elements of the given name which have a specified attribute.
        /// If attribute name is not specified, all specified elements are returned.
        /// </summary>
        private static IEnumerable<XElement> GetMatchedElements(XElement root, XName elementName, XName attributeName = null)
        {
            // The descendants are copied to a list before yielding, so callers may remove yielded
            // elements without breaking the walk. The copy is taken on the first MoveNext, not
            // when the method is called.
            foreach (var element in root.Descendants(elementName).ToList())
            {
                if (attributeName == null)
                {
                    yield return element;
                    continue;
                }

                if (element.Attribute(attributeName) != null)
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Mutates attribute value for given attribute and parent.
        /// </summary>
        /// <returns>True if mutation was applied, else false.</returns>
        private static bool MutateAttribute(XElement root, XName elementName, XName attributeName, string oldString, string newString)
        {
            var mutated = false;
            foreach (var element in GetMatchedElements(root, elementName, attributeName))
            {
                var attribute = element.Attribute(attributeName);
                var currentAttributeValue = attribute.Value;
                // Replaces every occurrence inside the value, not only a whole-value match. An
                // empty oldString makes string.Replace throw.
                var newAttributeValue = currentAttributeValue.Replace(oldString, newString);
                // Writing only on a real change keeps the result false when nothing matched.
                if (currentAttributeValue != newAttributeValue)
                {
                    attribute.SetValue(newAttributeValue);
                    mutated = true;
                }
            }

            return mutated;
        }

        /// <summary>
        /// Deletes element with a specific attribute value set.
        /// </summary>
        /// <returns>True if any elements were deleted.</returns>
        private static bool DeleteElementByAttributeValue(XElement root, XName elementName, XName attributeName, string searchString)
        {
            var deleted = false;

            foreach (var element in GetMatchedElements(root, elementName, attributeName))
            {
                var attribute = element.Attribute(attributeName);
                if (attribute != null && attribute.Value.Contains(searchString))
                {
                    element.Remove();
                    deleted = true;
                }
            }

            return deleted;
        }

        /// <summary>
        /// Changes file paths (including absolute path and knit path) in instances.
        /// </summary>
        private static bool MutateDocumentModel(XElement rootElement, string oldPath, string newPath)
        {
            var mutated = false;
            // Only the first SystemDiagramRootDiagram is searched, and Descendants excludes that
            // element itself, so its own attributes are never rewritten.
            var appDiagram = rootElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault();

            if (appDiagram != null)
            {
                foreach (var element in appDiagram.Descendants().ToList())
                {
                    // SystemModelContent is looked up without a namespace, on any element type
                    // under the diagram.
                    var attribute = element.Attribute("SystemModelContent");
                    if (attribute != null)
                    {
                        var currentAttributeValue = attribute.Value;
                        var newAttributeValue = currentAttributeValue.Replace(oldPath, newPath);
                        if (currentAttributeValue != newAttributeValue)
                        {
                            element.SetAttributeValue(attribute.Name, newAttributeValue);
                            mutated = true;
                        }
                    }
                }
            }

            return mutated;
        }

        #region Constants

        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        /// <summary>
        /// Path lives in the Proxy namespace, not in that of Symbols. These names must match the
        /// file's qualified names exactly, or nothing is found.
        /// </summary>
        private static readonly XName _symbolsPathAttributeXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");

        private static readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");

        /// <summary>
        /// This is the SystemModel namespace, distinct from SystemModelCore above.
        /// </summary>
        private static readonly XName _symbolsAssocIdentifierAttributeXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");

        private static readonly XName _contentReferenceXName = XName.Get("ContentReference", "http://www.ni.com/PlatformFramework");
        #endregion
    }
}
