/*
 * Upgrades saved project XML by renaming one connector path to its "(Downstream)" form, and also
 * provides shared helpers that rename or delete paths. MutateForward accepts only project files
 * and then runs four independent passes over the tree. Two passes rewrite Symbols Path and
 * Superimpose Parent values that match exactly, one does a substring replace of the external-port
 * form in Superimpose Endpoints, and one does suffix matching inside the first system diagram
 * root. MutateUtilities does the same kind of work for any list of old and new path pairs. It
 * takes an optional whitelist of substrings that exempt an attribute, and it has helpers that
 * remove Symbols and ContentReference elements or a single identifier. All edits are made in place
 * on the given XElement, and each method returns whether anything changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using static NationalInstruments.Pxi.Platform.SystemModel.MutateUtilities;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Mutates NXG project file definitions with a name that lacked the (Downstream) suffix after Port 2.
    /// </summary>
    internal class MxiPortNamingStandardizationMutation : SourceModel.Mutation.ForwardMutation
    {
        /// <summary>
        /// Element names are namespace-qualified, so an element with the same local name in another
        /// namespace is never matched.
        /// </summary>
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        /// <summary>
        /// The Symbols path attribute is in a different namespace from the Symbols element itself,
        /// so the lookup must use this qualified name rather than a plain "Path".
        /// </summary>
        private static readonly XName _symbolAttributeName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        private static readonly XName _systemDiagramRootDiagram = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");

        private const string Pxie8389ConnectorBase = "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8389]Pxie8389/[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X16Def]";

        /// <summary>
        /// NewName begins with OldName, so a plain substring replace of OldName would add the
        /// suffix again on every run. The passes below use exact, suffix or external-port matches
        /// instead, and these leave already renamed values untouched on a second run.
        /// </summary>
        private const string OldName = Pxie8389ConnectorBase + "Port 2";
        private const string NewName = Pxie8389ConnectorBase + "Port 2 (Downstream)";

        public MxiPortNamingStandardizationMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// rootElement is passed by ref but is never reassigned; all changes happen inside the
        /// existing tree.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // This rename introduces no namespaces, so the out value stays null on every path.
            addedNamespaces = null;

            if (!SourceModel.Mutation.MutationHelpers.IsProjectFile(rootElement))
            {
                // only projects (*.nxproj) and subconnection types (*.nipxiconn) will have nested
                // house definitions.  the *.nipxiconnbase is never passed externally.
                return false;
            }

            return MutateProcessName(rootElement);
        }

        private bool MutateProcessName(XElement rootElement)
        {
            // Each pass result is stored before the results are combined, so all four passes run.
            // Folding them into one || expression would skip the later passes once an earlier one
            // reported a change.
            bool mutatedSymbols = MutateSymbols(rootElement);
            bool mutatedEndpoints = MutateEndpoints(rootElement);
            bool mutatedSuperimposition = MutateSuperimposition(rootElement);
            bool mutatedDocumentModel = MutateDocumentModel(rootElement);

            return (mutatedSymbols || mutatedEndpoints || mutatedSuperimposition || mutatedDocumentModel);
        }

        /// <summary>
        /// Finds the Symbols fragment associated with a certain process and sees if the path
        /// to that process matches our old base path.  If it does, then we inject the new
        /// partial path which has the additional subconnector.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <returns></returns>
        private static bool MutateSymbols(XElement rootElement)
        {
            // Only attributes that equal OldName in full are rewritten; a longer path that merely
            // contains it is left to the other passes.
            return ReplaceExactStringInAttributeValue(rootElement, _symbolsXName, _symbolAttributeName, OldName, NewName);
        }

        /// <summary>
        /// If we have a PXI land clock connection to our older name whose external port we renamed,
        /// we will need to repeal the process on the endpoints to get consistent definitions.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <returns></returns>
        private static bool MutateEndpoints(XElement rootElement)
        {
            // An Endpoints value containing OldName followed by "/ExternalPort_CopperG1X16Def" has
            // that part replaced by NewName with the same suffix. Surrounding text is kept, and
            // every occurrence in the value is replaced.
            return MutateUtilities.MutateAttribute(rootElement, _superimposeXName, "Endpoints", GetExternalPortName(OldName), GetExternalPortName(NewName));
        }

        private static bool MutateSuperimposition(XElement rootElement)
        {
            // "Parent" is looked up without a namespace, unlike the qualified Symbols path
            // attribute.
            return ReplaceExactStringInAttributeValue(rootElement, _superimposeXName, XName.Get("Parent"), OldName, NewName);
        }

        /// <summary>
        /// Anyone looking for a connector from a document model for symbol or system model will look for a
        /// backing port in document model and eventually hit this case, we need the relaxed matching since
        /// we have only one backing port but two system model contents.
        /// </summary>
        /// <param name="rootElement"></param>
        /// <returns></returns>
        private static bool MutateDocumentModel(XElement rootElement)
        {
            bool substitutionPerformed = false;

            // Only the first system diagram root in document order is searched; any later ones are
            // left as they are.
            var diagramRoot = rootElement.Descendants(_systemDiagramRootDiagram).FirstOrDefault();

            if (diagramRoot != null)
            {
                foreach (var childNode in diagramRoot.Descendants())
                {
                    XAttribute contentAttribute;

                    // SystemModelContent is tried first, and the short-circuit means an element
                    // whose content matches has only that attribute rewritten here. When the first
                    // test fails, the BackingPort lookup overwrites the out value.
                    if (TryGetAttribute(childNode, "SystemModelContent", OldName, out contentAttribute)
                        || TryGetAttribute(childNode, "BackingPort", GetExternalPortName(OldName), out contentAttribute))
                    {
                        // For a BackingPort ending in OldName plus the external-port suffix, this
                        // puts " (Downstream)" after "Port 2" and before the suffix. The result
                        // has the same form that MutateEndpoints produces.
                        var updatedContent = contentAttribute.Value.Replace(OldName, NewName);

                        // The comparison keeps the result false when the replace yields identical
                        // text.
                        if (updatedContent != contentAttribute.Value)
                        {
                            childNode.SetAttributeValue(contentAttribute.Name, updatedContent);
                            substitutionPerformed = true;
                        }
                    }
                }
            }

            return substitutionPerformed;
        }

        /// <summary>
        /// The values are compared with ordinal string equality, so case and whitespace must match
        /// exactly.
        /// </summary>
        private static bool ReplaceExactStringInAttributeValue(XElement root, XName elementName, XName attributeName, string oldValue, string newValue)
        {
            // The query is lazy and runs as the foreach below walks it. Elements that lack the
            // attribute produce null, and the where clause filters those out.
            IEnumerable<XAttribute> matchedAttributes =
                // select all descendent elements from the root element
                from element in root.Descendants(elementName)
                    // then select the foo attrubtes in those elements
                    select element.Attribute(attributeName)
                        // but only those attributes with the correct value
                        into attribute
                        where attribute != null && attribute.Value == oldValue
                        select attribute;

            // The flag becomes true on the first match and stays true; when nothing matches, the
            // method returns false.
            bool mutationMade = false;

            foreach (XAttribute attribute in matchedAttributes)
            {
                attribute.SetValue(newValue);
                mutationMade = true;
            }

            return mutationMade;
        }

        /// <summary>
        /// For example, "A" becomes "A/ExternalPort_CopperG1X16Def".
        /// </summary>
        private static string GetExternalPortName(string name)
        {
            return $"{name}/ExternalPort_CopperG1X16Def";
        }

        /// <summary>
        /// The out value receives the attribute whenever it exists, even when the method returns
        /// false, and is null when the element has no such attribute. The name is matched without a
        /// namespace, and the test is a suffix match, so "x/Port 2" matches the pattern "Port 2".
        /// </summary>
        internal static bool TryGetAttribute(XElement element, string attributeName, string matchPattern, out XAttribute attribute)
        {
            attribute = element.Attribute(attributeName);
            return attribute != null && attribute.Value.EndsWith(matchPattern);
        }
    }

    /// <summary>
    /// Holds helpers for other mutations: rename passes that replace substrings across several
    /// element and attribute kinds, and delete passes that remove whole elements or a single
    /// identifier attribute.
    /// </summary>
    internal static class MutateUtilities
    {
        /// <summary>
        /// Pairs are applied in list order to the live tree, so a later pair sees earlier results:
        /// renaming A to B and then B to C leaves C. The call comes before "|| mutated", so every
        /// pair runs even after one has reported a change, and an empty list returns false.
        /// </summary>
        public static bool MutateProcessName(XElement rootElement, List<Tuple<string, string>> renameAbsolutePaths, List<string> whitelist = null)
            => renameAbsolutePaths.Aggregate(false, (mutated, tuple) => MutateProcessName(rootElement, tuple.Item1, tuple.Item2, whitelist) || mutated);

        private static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath, List<string> whitelist = null)
        {
            // Each pass is combined with |=, which does not short-circuit, so all nine passes run.
            // The string attribute names below convert to XNames without a namespace.
            bool mutation = MutateAttribute(rootElement, _symbolsXName, _symbolsPathAttributeXName, oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _instanceXName, "Source", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _superimposeXName, "Endpoints", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _superimposeXName, "Parent", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateDocumentModel(rootElement, oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _contentReferenceXName, "Bindings", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _contentReferenceXName, "ContentName", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _nameScopingXName, "Bindings", oldAbsolutePath, newAbsolutePath, whitelist);
            mutation |= MutateAttribute(rootElement, _embeddedDefinitionXName, "Bindings", oldAbsolutePath, newAbsolutePath, whitelist);
            return mutation;
        }

        /// <summary>
        /// With exactMatch false, any element whose attribute contains searchString is removed, so
        /// a short string can delete many entries. With exactMatch true, only values equal to it
        /// are removed.
        /// </summary>
        public static bool DeleteSymbolsAndContentReferences(XElement rootElement, string searchString, bool exactMatch = false)
        {
            bool mutation = DeleteElementByAttributeValue(rootElement, _symbolsXName, _symbolsPathAttributeXName, searchString, exactMatch);
            mutation |= DeleteElementByAttributeValue(rootElement, _contentReferenceXName, "ContentName", searchString, exactMatch);
            return mutation;
        }

        /// <summary>
        /// For some reason, just deleting the content reference was not removing those files from the symbols.
        /// Directly remove the associated identifier from the matching symbols to make it work correctly.
        /// </summary>
        public static bool DeleteContentReferences(XElement rootElement, string searchString)
        {
            var mutation = false;
            var matchedElements = GetMatchedElements(rootElement, _symbolsXName, _symbolsPathAttributeXName);
            foreach (var element in matchedElements)
            {
                var attribute = element.Attribute(_symbolsPathAttributeXName);
                // Symbols are matched on the exact Path only, while the ContentReference pass
                // below uses substring matching.
                if (attribute != null && attribute.Value.Equals(searchString))
                {
                    // The flag is set for every Path match, whether or not an identifier attribute
                    // was present to remove.
                    element.Attribute(_symbolsAssociatedIdentifierAttributeXName)?.Remove();
                    mutation = true;
                }
            }

            // The delete call comes before "|| mutation", so it runs regardless of the Symbols
            // result.
            mutation = DeleteElementByAttributeValue(rootElement, _contentReferenceXName, "ContentName", searchString, false) || mutation;
            return mutation;
        }

        private static IEnumerable<XElement> GetMatchedElements(XElement root, XName elementName, XName attributeName = null)
        {
            // The descendants are copied to a list before any are yielded, so callers can remove
            // yielded elements while the loop continues over the rest.
            var elements = root.Descendants(elementName).ToList();
            foreach (var element in elements)
            {
                // A null attributeName yields every element with the given name. Otherwise only
                // elements carrying that attribute are returned, so callers can read the attribute
                // without a null check.
                if (attributeName == null)
                {
                    yield return element;
                }
                else if (element.Attribute(attributeName) != null)
                {
                    yield return element;
                }
            }
        }

        public static bool MutateAttribute(XElement root, XName elementName, XName attributeName, string oldString, string newString, List<string> whitelist = null)
        {
            bool mutationMade = false;
            var matchedElements = GetMatchedElements(root, elementName, attributeName);
            foreach (XElement element in matchedElements)
            {
                XAttribute attribute = element.Attribute(attributeName);
                // Whitelist entries are substrings, and a value containing any entry is skipped
                // entirely. A null or empty whitelist skips nothing.
                if (whitelist != null && whitelist.Any(attribute.Value.Contains))
                {
                    continue;
                }

                // Every occurrence is replaced; for example, "X/Old/Y/Old" becomes "X/New/Y/New".
                // String.Replace throws on a null or empty oldString.
                string updatedValue = attribute.Value.Replace(oldString, newString);
                if (updatedValue != attribute.Value)
                {
                    attribute.SetValue(updatedValue);
                    mutationMade = true;
                }
            }

            return mutationMade;
        }

        /// <summary>
        /// Removes each element named elementName whose attribute equals searchString (when
        /// exactMatch is true) or contains it (when exactMatch is false).
        /// </summary>
        private static bool DeleteElementByAttributeValue(XElement root, XName elementName, XName attributeName,
            string searchString, bool exactMatch)
        {
            bool mutationMade = false;

            var matchedElements = GetMatchedElements(root, elementName, attributeName);
            foreach (XElement element in matchedElements)
            {
                XAttribute attribute = element.Attribute(attributeName);
                if (attribute == null)
                {
                    continue;
                }

                if (exactMatch && !attribute.Value.Equals(searchString))
                {
                    continue;
                }

                if (!exactMatch && !attribute.Value.Contains(searchString))
                {
                    continue;
                }

                // Removal applies to elements taken from the list snapshot in GetMatchedElements,
                // so later elements are still visited.
                element.Remove();
                mutationMade = true;
            }

            return mutationMade;
        }

        /// <summary>
        /// Rewrites diagram paths for any old and new pair with plain substring replacement, unlike
        /// the rename-specific version, which requires a suffix match.
        /// </summary>
        public static bool MutateDocumentModel(XElement rootElement, string oldPath, string newPath, List<string> whitelist = null)
        {
            bool substitutionPerformed = false;

            // As in the rename pass, only the first diagram root is searched.
            var diagramRoot = rootElement.Descendants(_systemDiagramRootDiagramXName).FirstOrDefault();

            if (diagramRoot != null)
            {
                // The snapshot is taken before any SetAttributeValue call changes the elements
                // being walked.
                var childNodes = diagramRoot.Descendants().ToList();
                foreach (var childNode in childNodes)
                {
                    // When an element carries both attributes, only SystemModelContent is
                    // considered and BackingPort is left unchanged.
                    var backingAttribute = childNode.Attribute("SystemModelContent") ??
                                           childNode.Attribute("BackingPort");

                    if (backingAttribute != null)
                    {
                        var currentPathInDocument = backingAttribute.Value;

                        // The same whitelist rule as in MutateAttribute applies: a value
                        // containing any entry is exempt.
                        if (whitelist != null && whitelist.Any(currentPathInDocument.Contains))
                        {
                            continue;
                        }

                        var updatedPortPath = currentPathInDocument.Replace(oldPath, newPath);

                        if (updatedPortPath != currentPathInDocument)
                        {
                            childNode.SetAttributeValue(backingAttribute.Name, updatedPortPath);
                            substitutionPerformed = true;
                        }
                    }
                }
            }

            return substitutionPerformed;
        }

        /// <summary>
        /// These are the same qualified names as in the mutation class, plus extra ones for
        /// instances, content references, name-scoping envoys and embedded definition references.
        /// </summary>
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _instanceXName = XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolsPathAttributeXName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        /// <summary>
        /// The associated identifier attribute is in a different namespace from both the Symbols
        /// element and its Path attribute.
        /// </summary>
        private static readonly XName _symbolsAssociatedIdentifierAttributeXName = XName.Get("Process.AssociatedIdentifier", "http://www.ni.com/SystemDesigner/SystemModel");
        private static readonly XName _systemDiagramRootDiagramXName = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");
        private static readonly XName _contentReferenceXName = XName.Get("ContentReference", "http://www.ni.com/PlatformFramework");
        private static readonly XName _nameScopingXName = XName.Get("NameScopingEnvoy", "http://www.ni.com/PlatformFramework");
        private static readonly XName _embeddedDefinitionXName = XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework");
    }
}
