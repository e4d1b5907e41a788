using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Utilites for mutating the underlying fam xml of a given process with changes to the reference paths.
    /// ex.) A backing port path change, a symbol path change, or a change to the superimposed path.
    /// </summary>
    public static class MutateProcessNameChangeUtilities
    {
        /// <summary>
        /// Goes through a file element and replaces occurrences of the old path with the new path.
        /// And mutates superimposes
        /// </summary>
        /// <param name="rootElement">The root element</param>
        /// <param name="oldAbsolutePath">The old path</param>
        /// <param name="newAbsolutePath">The new path</param>
        /// <returns>Whether any changes were made</returns>
        public static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath)
        {
            // This overload leaves the document model paths untouched.
            return MutateProcessName(rootElement, oldAbsolutePath, newAbsolutePath, false);
        }

        /// <summary>
        /// Goes through a file element and replaces occurences of the old path with the new path.
        /// </summary>
        /// <param name="rootElement">The root element</param>
        /// <param name="oldAbsolutePath">The old path</param>
        /// <param name="newAbsolutePath">The new path</param>
        /// <param name="mutateDocumentModel">Whether to mutate the document model path</param>
        /// <returns>Whether any changes were made</returns>
        public static bool MutateProcessName(XElement rootElement, string oldAbsolutePath, string newAbsolutePath, bool mutateDocumentModel)
        {
            // Check for symbol path changes
            bool madeChanges = MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, _symbolsXName, _symbolAttributeName, oldAbsolutePath, newAbsolutePath);

            // Mutate superimpose path
            madeChanges = MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, _superimposeXName, "Endpoints", oldAbsolutePath, newAbsolutePath) || madeChanges;
            // Each call is placed before "|| madeChanges" so that it always runs. With the
            // operands swapped, short-circuiting would skip every later replacement once one
            // change was made.
            madeChanges = MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, _superimposeXName, "Parent", oldAbsolutePath, newAbsolutePath) || madeChanges;

            if (mutateDocumentModel)
            {
                // Document model paths are only rewritten when the caller asks for it.
                madeChanges = MutateDocumentModel(rootElement, oldAbsolutePath, newAbsolutePath) || madeChanges;
            }

            // Mutate name scoping references
            // We use the ContentReference and NameScopingContentReference structs because they contain all the data needed for mutations: absolute and relative paths.
            madeChanges = MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, XName.Get("ContentReference", "http://www.ni.com/PlatformFramework"), "ContentName", oldAbsolutePath, newAbsolutePath) || madeChanges;
            // Both reference kinds store the path in the same "ContentName" attribute.
            madeChanges = MutationHelpers.ReplaceOccurrencesInAttributeValue(rootElement, XName.Get("NameScopingContentReference", "http://www.ni.com/PlatformFramework"), "ContentName", oldAbsolutePath, newAbsolutePath) || madeChanges;

            // Mutate socketClip-based symbols (e.g. BasecampSocketClip.AdapterNumber --> Adapter1/BasecampSocketClip.AdapterNumber)
            madeChanges = MutateSymbolValues(rootElement, oldAbsolutePath, newAbsolutePath) || madeChanges;

            return madeChanges;
        }

        /// <summary>
        /// Goes through the document model and fixes any paths
        /// </summary>
        /// <param name="rootElement">fam element</param>
        /// <param name="oldPath">old path</param>
        /// <param name="newPath">new path</param>
        /// <returns>
        /// true if any changes were made
        /// </returns>
        private static bool MutateDocumentModel(XElement rootElement, string oldPath, string newPath)
        {
            var madeAChange = false;
            // Only the first root diagram is searched; matching elements outside it are not
            // changed.
            var rootDiagram = rootElement.Descendants(_systemDiagramRootDiagram).FirstOrDefault();
            if (rootDiagram != null)
            {
                foreach (var descendant in rootDiagram.Descendants())
                {
                    // If an element has both attributes, only SystemModelContent is rewritten.
                    var pathAttribute = descendant.Attribute("SystemModelContent") ?? descendant.Attribute("BackingPort");
                    if (pathAttribute != null)
                    {
                        string orig = pathAttribute.Value;
                        // This is a plain substring replace, so any occurrence changes. For
                        // example, with old "Proc1" and new "Proc2", "Proc10/Port" becomes
                        // "Proc20/Port".
                        string replacement = orig.Replace(oldPath, newPath);
                        if (replacement != orig)
                        {
                            descendant.SetAttributeValue(pathAttribute.Name, replacement);
                            madeAChange = true;
                        }
                    }
                }
            }
            return madeAChange;
        }

        /// <summary>
        /// Replaces Symbol backing ports that have a ClipVhdlMapping, FamTiming or SocketClipReference attribute
        /// </summary>
        /// <param name="rootFamElement">root fam element</param>
        /// <param name="oldPath">old path</param>
        /// <param name="newPath">new path</param>
        /// <returns>true if any symbol mappings have new paths</returns>
        private static bool MutateSymbolValues(XElement rootFamElement, string oldPath, string newPath)
        {
            var madeAChange = false;
            // Only Symbols elements are visited, and each of the three attributes is handled
            // independently.
            foreach (var descendant in rootFamElement.Descendants(_symbolsXName))
            {
                // Fixup entries for ClipVhdlMapping
                var vhdlMappingAttribute = descendant.Attribute(_clipVhdlMappingXName);
                if (vhdlMappingAttribute != null)
                {
                    bool madeAReplacement = false;
                    // This Select is lazy. madeAReplacement is only set while the Join below
                    // enumerates it, so the Join must run before the flag is read. A malformed
                    // mapping also only throws at that point.
                    var fixedVhdlData = SplitStringIntoListOfPairs(vhdlMappingAttribute.Value.Trim()).Select(stringPair =>
                    {
                        var key = stringPair.Key;
                        var val = stringPair.Value;
                        var newVal = val.Replace(oldPath, newPath);
                        if (val != newVal)
                        {
                            madeAReplacement = true;
                        }
                        return new KeyValuePair<string, string>(key, newVal);
                    });
                    // Pairs are sorted by key and rejoined with ", ". For example, "b:X/p, a:Y"
                    // with X renamed to Z becomes "a:Y, b:Z/p". The result is only written back
                    // when a value changed, so untouched mappings keep their stored order and
                    // spacing.
                    string orderedVhdlData = string.Join(", ", fixedVhdlData.OrderBy(d => d.Key).Select(item => item.Key + ":" + item.Value));
                    if (madeAReplacement)
                    {
                        descendant.SetAttributeValue(vhdlMappingAttribute.Name, orderedVhdlData);
                        madeAChange = true;
                    }
                }

                // Fixup entries for FAM.Timing
                var famTimingAttribute = descendant.Attribute(_famTimingXName);
                if (famTimingAttribute != null)
                {
                    string orig = famTimingAttribute.Value;
                    string replacement = orig.Replace(oldPath, newPath);
                    if (orig != replacement)
                    {
                        descendant.SetAttributeValue(famTimingAttribute.Name, replacement);
                        madeAChange = true;
                    }
                }

                // Fixup entries for Socket.ClipReference
                var socketClipReferenceAttribute = descendant.Attribute(_socketClipReferenceXName);
                if (socketClipReferenceAttribute != null)
                {
                    string orig = socketClipReferenceAttribute.Value;
                    string replacement = orig.Replace(oldPath, newPath);
                    if (orig != replacement)
                    {
                        descendant.SetAttributeValue(socketClipReferenceAttribute.Name, replacement);
                        madeAChange = true;
                    }
                }
            }
            return madeAChange;
        }

        /// <summary>
        /// Splits a comma-delineated list of colon separated pairs.
        /// Example: key1:value1, key2:value2, key3:value3
        /// </summary>
        /// <param name="serializedDictionary">Serialized list of pairs like A:B,C:D</param>
        /// <returns>The key and value pairs parsed out</returns>
        private static IEnumerable<KeyValuePair<string, string>> SplitStringIntoListOfPairs(string serializedDictionary)
        {
            // Empty entries are dropped, so stray or trailing commas are allowed; each entry is
            // trimmed.
            foreach (var item in serializedDictionary.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()))
            {
                // Splits at the first colon, so the value may itself contain colons. For example
                // "k:a:b" gives key "k" and value "a:b".
                var colonIndex = item.IndexOf(':');
                if (colonIndex > 0 && colonIndex < item.Length)
                {
                    var key = item.Substring(0, colonIndex).Trim();
                    var value = item.Substring(colonIndex + 1, item.Length - colonIndex - 1).Trim();
                    if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                    {
                        yield return new KeyValuePair<string, string>(key, value);
                        continue;
                    }
                }
                // An entry with no colon, an empty key, or an empty value throws. The exception
                // escapes MutateProcessName, and replacements already applied to the element stay
                // in place.
                throw new InvalidDataException();
            }
        }

        // Superimposed Process references
        private static readonly XName _superimposeXName = XName.Get("Superimpose", "http://www.ni.com/SystemDesigner/SystemModelCore");
        
        // Symbol BPs that have mappings (all of these currently share the same namespace)
        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolAttributeName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        /// <summary>
        /// The three mapping attributes share one namespace and are all read from Symbols elements.
        /// </summary>
        private static readonly XName _clipVhdlMappingXName = XName.Get("Clip.VhdlMappings", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel");
        private static readonly XName _famTimingXName = XName.Get("Fam.Timing", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel");
        private static readonly XName _socketClipReferenceXName = XName.Get("Socket.ClipReference", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel");

        // Document Model root diagram
        private static readonly XName _systemDiagramRootDiagram = XName.Get("SystemDiagramRootDiagram", "http://www.ni.com/SystemDesigner/SystemDiagram");
    }
}
