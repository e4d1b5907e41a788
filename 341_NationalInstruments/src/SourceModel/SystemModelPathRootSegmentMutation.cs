/*
 * Rewrites a serialized system model XML tree in place so that path strings starting with "{" +
 * superimposition id + "/" start with the root superimposition path-segment prefix instead.
 * MutateForward looks for the envoy facade manager, then its mapping manager, then the
 * superimposition, and returns false as soon as one of them is missing. It stores the prefix to
 * match and its length in fields. It then walks superimposition descendants, instance facade
 * symbols, system diagram items and content references, handing candidate attributes to
 * MutateAttribute or MutateEndpoints, which read that prefix and set the shared _mutated flag. The
 * helpers depend on MutateForward having set _startsWith first, and the return value reports
 * whether any attribute changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    internal sealed class SystemModelPathRootSegmentMutation : ForwardMutation
    {
        #region Fields

        /// <summary>
        /// The prefix that marks a path to rewrite, for example "{abc/" for superimposition id
        /// "abc"; MutateForward sets it before any helper runs.
        /// </summary>
        private string _startsWith;
        /// <summary>
        /// Length of _startsWith, used to cut the matched prefix off the front of a value.
        /// </summary>
        private int _startsWithStringLength;
        /// <summary>
        /// Set by every step that changes a value, reset at the start of each MutateForward call,
        /// and returned at its end.
        /// </summary>
        private bool _mutated;

        #endregion

        #region Constructors
        public SystemModelPathRootSegmentMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Overrides base impl.
        /// </summary>
        /// <remarks>
        /// Iterate over all Superimpositions
        /// 1. Update all Endpoints to use superimposed-path prefix
        /// 2. Update all parents that are under the Superimposed system model content (with a parent) to use the prefix
        /// Iterate over all instances
        /// 3. Update the FamiliesAndClips.Timing to use the prefix (free running clip)
        /// 4. Update the ClipFiles to use the prefix (when Clips are used)
        /// 5. Update the ClipVhdlMappingsAttribute to use the prefix (what clip vi references are in the clip)
        /// Iterate over all diagram items
        /// 6. Update the Diagram Items that reference Model Items
        /// Iterate over all content references
        /// 7. Update the content names to use the prefix
        /// </remarks>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Resetting here keeps an earlier call's result from leaking into this one.
            _mutated = false;

            var envoyFacadeManager = rootElement.Descendants(EnvoyNamespaces.EnvoyManagement + FacadeSymbols.EnvoyFacadeManagerXmlName)
                .FirstOrDefault();
            if (envoyFacadeManager == null)
            {
                // Without a facade manager there is nothing to rewrite, so the document is
                // reported unchanged; the next two checks follow the same rule.
                return false;
            }

            var mappingManager = envoyFacadeManager.Element(SystemModelCorePersistence.Namespace + SystemModelCorePersistence.MappingManagerName);
            if (mappingManager == null)
            {
                return false;
            }

            var superimposition = mappingManager.Element(SystemModelCorePersistence.Namespace + SystemModelCorePersistence.SuperimpositionName);
            if (superimposition == null)
            {
                return false;
            }

            var superimposedId = superimposition.Attribute(SerializationConstants.ModelObjectIdName).Value;
            // Example: id "abc" gives "{abc/", and a value "{abc/Chassis" later becomes the root
            // segment prefix followed by "Chassis".
            _startsWith = '{' + superimposedId + '/';
            _startsWithStringLength = _startsWith.Length;

            // Descendants yields every nested element, not only direct children, and each one gets
            // both its parent attribute and its endpoints checked.
            foreach (var superimpose in superimposition.Descendants())
            {
                MutateAttribute(superimpose, SystemModelCorePersistence.SuperimpositionParentAttributeName);
                MutateEndpoints(superimpose);
            }

            foreach (var instance in mappingManager.Elements(
                SystemModelCorePersistence.Namespace + SystemModelCorePersistence.InstanceName))
            {
                // Every child element of an instance is treated as a facade symbol, and its timing
                // and socket clip reference attributes each go through the same prefix test.
                foreach (var facadeSymbol in instance.Elements())
                {
                    MutateAttribute(facadeSymbol, FacadeSerializationConstants.FamiliesAndClipsTiming);
                    MutateAttribute(facadeSymbol, FacadeSerializationConstants.SocketClipReference);

                    var vhdlAttribute = facadeSymbol.Attribute(FacadeSerializationConstants.ClipVhdlMappings);

                    if (vhdlAttribute != null)
                    {
                        // The value is a comma-separated list of "name:path" pairs. The splitter
                        // is an iterator, so an InvalidDataException for a malformed pair only
                        // surfaces when the pairs are enumerated at the string.Join below.
                        var split = SplitStringIntoListOfPairs(vhdlAttribute.Value.Trim());
                        bool update = false;
                        // Select is lazy, so the lambda runs and sets update only during the
                        // string.Join below; update must not be read before that line.
                        var vhdlMappings = split.Select(stringPair =>
                        {
                            var referenceName = stringPair.Key;
                            var referenceValue = stringPair.Value;
                            // Only the path after the colon is tested and rewritten, and the name
                            // before it is kept as is.
                            if (referenceValue.StartsWith(_startsWith, StringComparison.Ordinal))
                            {
                                referenceValue = string.Concat(SystemModelContentPath.RootSuperimpositionSystemModelPathSegmentPrefix,
                                    referenceValue.GetSubstringOrSpan(_startsWithStringLength).ToString());
                                update = true;
                            }
                            return new KeyValuePair<string, string>(referenceName, referenceValue);
                        });

                        // Re-serializes with ", " between pairs, for example "a:{abc/X,b:Y"
                        // becomes "a:" + prefix + "X, b:Y".
                        var serializedDictionary = string.Join(", ", vhdlMappings.Select(item => item.Key + ":" + item.Value));
                        // The attribute is written back only when at least one pair changed, so
                        // mappings with no match keep their original text and spacing.
                        if (update)
                        {
                            vhdlAttribute.SetValue(serializedDictionary);
                            _mutated = true;
                        }
                    }
                }
            }

            var systemDiagramRootDiagram = rootElement.Descendants(
                DiagramProductSerializationConstants.Namespace + DiagramProductSerializationConstants.SystemDiagramRootDiagram).
                FirstOrDefault();
            // A document without a system diagram root skips this step.
            if (systemDiagramRootDiagram != null)
            {
                foreach (var diagramItem in systemDiagramRootDiagram.Descendants())
                {
                    // If not already updated
                    if (!MutateAttribute(diagramItem, "SystemModelContent"))
                    {
                        // BackingPort is checked only when SystemModelContent was absent or did
                        // not match, so at most one of the two is rewritten per diagram item.
                        MutateAttribute(diagramItem, DiagramItemSerializationConstants.BackingPortAttributeName);
                    }
                }
            }

            foreach (var element in rootElement.Descendants())
            {
                // Scans the whole document, and only elements with one of these two
                // content-reference names have their ContentName checked.
                if (element.Name == MutationHelper.ContentReferenceXName || element.Name == XName.Get("NameScopingContentReference", MutationHelper.PlatformFrameworkNamespaceName))
                {
                    MutateAttribute(element, "ContentName");
                }
            }

            return _mutated;
        }

        /// <summary>
        /// Replaces the matched prefix with the root superimposition segment prefix and returns
        /// true. A missing attribute or a value that does not start with _startsWith (ordinal,
        /// case-sensitive) returns false and changes nothing.
        /// </summary>
        bool MutateAttribute(XElement element, XName attributeName)
        {
            var attribute = element.Attribute(attributeName);
            if (attribute != null)
            {
                string endPoints = attribute.Value;
                if (endPoints.StartsWith(_startsWith, StringComparison.Ordinal))
                {
                    string newValue = string.Concat(SystemModelContentPath.RootSuperimpositionSystemModelPathSegmentPrefix,
                        endPoints.GetSubstringOrSpan(_startsWithStringLength).ToString());
                    element.SetAttributeValue(attributeName, newValue);
                    _mutated = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Divides/splits given Serialized Dictionary into list of key value pair with removed spaces
        /// </summary>
        /// <returns>List of key value pair of References</returns>
        static IEnumerable<KeyValuePair<string, string>> SplitStringIntoListOfPairs(string serializedDictionary)
        {
            // RemoveEmptyEntries drops the gaps left by doubled or trailing commas, and each
            // remaining entry is trimmed.
            var references = serializedDictionary.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim());

            foreach (var referencePair in references)
            {
                // Despite the variable name, this finds the first colon, so everything after it,
                // including further colons, belongs to the path.
                int indexOfSpace = referencePair.IndexOf(':');
                // A missing colon (-1) or a colon at position 0 (no name) falls through to the
                // throw below.
                if ((indexOfSpace > 0) && (indexOfSpace < referencePair.Length))
                {
                    string componentPath = referencePair.Substring(0, indexOfSpace).Trim();
                    string referenceName = referencePair.Substring(indexOfSpace + 1, referencePair.Length - indexOfSpace - 1).Trim();

                    // A pair that is blank on either side after trimming, such as "a: ", is
                    // rejected.
                    if (!string.IsNullOrEmpty(componentPath) && !string.IsNullOrEmpty(referenceName))
                    {
                        yield return new KeyValuePair<string, string>(componentPath, referenceName);
                    }
                    else
                    {
                        throw new System.IO.InvalidDataException();
                    }
                }
                else
                {
                    throw new System.IO.InvalidDataException();
                }
            }
        }

        /// <summary>
        /// Applies the prefix rewrite to each entry of the endpoints attribute and writes the
        /// attribute back only if at least one entry changed.
        /// </summary>
        void MutateEndpoints(XElement superimpose)
        {
            var endpointsAttribute = superimpose.Attribute(SystemModelCorePersistence.SuperimpositionEndpointsName);
            if (endpointsAttribute != null)
            {
                var split = endpointsAttribute.Value.Split(SerializationConstants.MapEndpointsSplitChar);
                // An endpoints value with fewer than two entries throws InvalidOperationException
                // instead of being skipped.
                if (split.Length < 2)
                {
                    throw new InvalidOperationException("Invalid Endpoints");
                }
                var parentData = new List<string>();
                
                bool mutate = false;

                foreach (string fullPath in split)
                {
                    string endPoints = fullPath;
                    if (endPoints.StartsWith(_startsWith, StringComparison.Ordinal))
                    {
                        endPoints = string.Concat(SystemModelContentPath.RootSuperimpositionSystemModelPathSegmentPrefix,
                            endPoints.GetSubstringOrSpan(_startsWithStringLength).ToString());
                        mutate = true;
                    }
                    // Entries that did not match are kept unchanged, so the order and count of
                    // entries stay the same.
                    parentData.Add(endPoints);
                }

                if (mutate)
                {
                    _mutated = true;
                    var serializedParentData =
                        string.Join(
                            ",",
                            parentData);
                    superimpose.SetAttributeValue(endpointsAttribute.Name, serializedParentData);
                }
            }
        }
        #endregion
    }
}
