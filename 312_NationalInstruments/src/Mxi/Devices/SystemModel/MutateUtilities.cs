using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Mxi.Devices.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.Mxi.Devices.SystemModel
{
    /// <summary>
    /// Edits saved diagram XML in place so references survive item renames and content removal.
    /// </summary>
    internal static class MutateUtilities
    {
        #region Private Static Readonly XNames
        /// <summary>
        /// Element and attribute names are namespace-qualified; a wrong namespace makes Descendants
        /// find nothing and the rename silently does nothing.
        /// </summary>
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsPathAttributeXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        private static readonly XName _symbolsAssociatedIdentifierAttributeXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");
        private static readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");
        private static readonly XName _contentReferenceXName = XName.Get("ContentReference", "http://www.ni.com/PlatformFramework");
        #endregion

        /// <summary>
        /// Renames path absolute paths within <paramref name="rootElement"/>
        /// This operates on the parsed <seealso cref="XElement"/> XML structure and 
        /// updates all absolute paths from old to new based on the vector pair list.
        /// </summary>
        /// <param name="rootElement">The XML root to rename path within</param>
        /// <param name="renameAbsolutePaths">List of old/new absolute paths that need renaming</param>
        /// <returns>If rootElement was mutated</returns>
        public static bool MutateProcessName(XElement rootElement, List<Tuple<string, string>> renameAbsolutePaths)
        {
            // The recursive call comes first in the OR so that short-circuiting never skips a
            // rename; every pair is applied in list order. An empty list returns false.
            return renameAbsolutePaths.Aggregate(false, (mutated, tuple)
                => MutateProcessName(rootElement, tuple.Item1, tuple.Item2) || mutated);
        }

        /// <summary>
        /// Renames all occurances of <paramref name="oldAbsolutePath"/> with <paramref name="newAbsolutePath"/>
        /// within the XML structure rooted at <paramref name="rootElement"/>.
        /// </summary>
        /// <param name="rootElement">XML root to rename paths in</param>
        /// <param name="oldAbsolutePath">Old absolute path to rename from</param>
        /// <param name="newAbsolutePath">New absolute path to rename to</param>
        /// <returns>If rootElement was mutated</returns>
        private static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath)
        {
            // Every reference site is rewritten with |= rather than ||, so all of them run even
            // after an earlier one has changed something.
            var mutated = MutateAttribute(rootElement, _symbolsXName, _symbolsPathAttributeXName, oldAbsolutePath, newAbsolutePath);
            // Replace is a plain substring match, so a path that is a prefix of another also
            // rewrites that longer path. For example "/A/B" to "/A/C" turns "/A/Bx" into "/A/Cx".
            mutated |= MutateAttribute(rootElement, _instanceXName, "Source", oldAbsolutePath, newAbsolutePath);
            mutated |= MutateAttribute(rootElement, _superimposeXName, "Endpoints", oldAbsolutePath, newAbsolutePath);
            mutated |= MutateAttribute(rootElement, _superimposeXName, "Parent", oldAbsolutePath, newAbsolutePath);
            mutated |= MutateDocumentModel(rootElement, oldAbsolutePath, newAbsolutePath);
            mutated |= MutateAttribute(rootElement, _contentReferenceXName, "Bindings", oldAbsolutePath, newAbsolutePath);
            mutated |= MutateAttribute(rootElement, _contentReferenceXName, "ContentName", oldAbsolutePath, newAbsolutePath);
            return mutated;
        }

        /// <summary>
        /// Detaches Symbols whose Path equals searchString exactly, then removes ContentReference
        /// elements whose ContentName merely contains it. Returns true if either step changed
        /// anything.
        /// </summary>
        public static bool DeleteContentReferences(XElement rootElement, string searchString)
        {
            bool mutated = false;
            foreach (XElement element in GetMatchedElements(rootElement, _symbolsXName, _symbolsPathAttributeXName))
            {
                XAttribute attribute = element.Attribute(_symbolsPathAttributeXName);
                if (attribute != null && attribute.Value.Equals(searchString))
                {
                    // Remove the association of the symbol.
                    XAttribute identifierAttribute = element.Attribute(_symbolsAssociatedIdentifierAttributeXName);
                    if (identifierAttribute != null)
                    {
                        identifierAttribute.Remove();
                    }

                    // Set even when no identifier attribute was present, so an exact path match
                    // alone counts as a change.
                    mutated = true;
                }
            }

            mutated |= DeleteElementByAttributeValue(rootElement, _contentReferenceXName, "ContentName", searchString);
            return mutated;
        }

        /// <summary>
        /// Returns all elements with name <paramref name="elementName"/>
        /// that contain an attribute name <paramref name="attributeName"/>.
        /// If <paramref name="attributeName"/> is not provided, all elements
        /// named <paramref name="elementName"/> are returned.
        /// </summary>
        private static IEnumerable<XElement> GetMatchedElements(XElement root, XName elementName, XName attributeName = null)
        {
            // The matches are copied with ToList before yielding, so callers can remove elements
            // while they iterate without breaking the enumeration.
            foreach (var element in root.Descendants(elementName).ToList())
            {
                // If they don't specify an attribute name, just return
                // all the elements with name 'elementName'.
                if (attributeName == null)
                {
                    yield return element;
                }
                // If they provide an attribute, make sure that the
                // element defines it before returning it.
                else if (element.Attribute(attributeName) != null)
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// Finds all XML elements named <paramref name="elementName"/> that contains 
        /// an attribute named <paramref name="attributeName"/>.
        /// It then replaces all instances of <paramref name="oldString"/> in that
        /// element's attribute value with <paramref name="newString"/>
        /// </summary>
        private static bool MutateAttribute(XElement root, XName elementName, XName attributeName, string oldString, string newString)
        {
            bool mutated = false;

            foreach (var element in GetMatchedElements(root, elementName, attributeName))
            {
                XAttribute attribute = element.Attribute(attributeName);
                string originalValue = attribute.Value;
                // An empty oldString makes Replace throw ArgumentException.
                string replacementValue = originalValue.Replace(oldString, newString);
                // Writes only on a real change, so the return value is true only when some value
                // differs.
                if (originalValue != replacementValue)
                {
                    attribute.SetValue(replacementValue);
                    mutated = true;
                }
            }

            return mutated;
        }

        /// <summary>
        /// Finds all XML elements named <paramref name="elementName"/> that contains 
        /// an attribute named <paramref name="attributeName"/>.
        /// If the attribute mentions something that needs to be deleted, that entire element will be removed.
        /// </summary>
        private static bool DeleteElementByAttributeValue(XElement root, XName elementName, XName attributeName, string searchString)
        {
            bool mutated = false;

            foreach (var element in GetMatchedElements(root, elementName, attributeName))
            {
                XAttribute attribute = element.Attribute(attributeName);
                // A substring match means a ContentName that only contains searchString is removed
                // as well.
                if (attribute != null && attribute.Value.Contains(searchString))
                {
                    // We want to remove the complete related content reference.
                    element.Remove();
                    mutated = true;
                }
            }

            return mutated;
        }

        /// <summary>
        /// Finds all XML elements within a document that have a Key of SystemModelContent
        /// or BackingPort and renames the old path to the new path.
        /// </summary>
        private static bool MutateDocumentModel(XElement rootElement, string oldPath, string newPath)
        {
            bool mutated = false;
            // Only the first SystemDiagramRootDiagram is searched; any later ones are left
            // unchanged.
            var systemDiagramRootDiagramElement = rootElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault();
            if (systemDiagramRootDiagramElement != null)
            {
                // Copied with ToList because SetAttributeValue changes the tree while the loop is
                // running.
                foreach (var element in systemDiagramRootDiagramElement.Descendants().ToList())
                {
                    XAttribute modelElement = element.Attribute("SystemModelContent");
                    if (modelElement == null)
                    {
                        // BackingPort is read only when SystemModelContent is absent, so an
                        // element with both has only SystemModelContent renamed.
                        modelElement = element.Attribute("BackingPort");    
                    }
                    
                    if (modelElement != null)
                    {
                        var originalValue = modelElement.Value;
                        var replacementValue = originalValue.Replace(oldPath, newPath);
                        if (originalValue != replacementValue)
                        {
                            element.SetAttributeValue(modelElement.Name, replacementValue);
                            mutated = true;
                        }
                    }
                }
            }

            return mutated;
        }
    }
}
