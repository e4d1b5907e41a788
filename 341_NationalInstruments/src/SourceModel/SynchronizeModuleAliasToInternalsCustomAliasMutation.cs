/*
 * Copies a custom alias from one symbol of each matching module instance onto a second symbol of
 * that same instance, in project files only. For each configured tuple, it finds every Instance
 * whose Source attribute names the tuple's XName. It reads Process.AliasName from the Symbols
 * element whose Path is that name in brackets followed by the tuple's second string. It then
 * writes the value onto the Symbols element whose Path ends in the third string, creating that
 * element first if needed. Only forward conversion is supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Copies the custom alias stored on a module instance's alias symbol onto the matching internals symbol,
    /// creating that Symbols element when it does not exist yet.
    /// </summary>
    public sealed class SynchronizeModuleAliasToInternalsCustomAliasMutation : IXmlMutation
    {
        private readonly Version _version;
        private readonly DateTime _dateAdded;
        /// <summary>
        /// Each tuple holds the Instance Source name to match, the path suffix of the symbol the
        /// alias is read from, and the path suffix of the symbol it is written to.
        /// </summary>
        private readonly IEnumerable<Tuple<XName, /*process name*/string, /*localized property path*/string>> _catalogItemInternalsProcessFormFactorProcess;

        private static readonly XName _symbolsXName = XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private static readonly XName _symbolPathName = XName.Get("Path", "http://www.ni.com/Core/Proxy");
        private static readonly XName _aliasAttributeName = XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel");

        /// <summary>
        /// Create a new instance of <see cref="SynchronizeModuleAliasToInternalsCustomAliasMutation"/>
        /// </summary>
        public SynchronizeModuleAliasToInternalsCustomAliasMutation(Version version, DateTime dateAdded, IEnumerable<Tuple<XName, /*process name*/string, /*localized property path*/string>> catalogItemInternalsProcessFormFactorProcess)
        {
            _version = version;
            _dateAdded = dateAdded;
            _catalogItemInternalsProcessFormFactorProcess = catalogItemInternalsProcessFormFactorProcess;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes => MutationAttributes.CompactOnConversion;

        /// <inheritdoc />
        public Version Version => _version;

        /// <inheritdoc />
        public DateTime DateAdded => _dateAdded;

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;

            // Files that are not project files are left untouched, with false returned and no
            // namespaces reported.
            if (!MutationHelpers.IsProjectFile(rootElement))
            {
                return false;
            }

            var changed = false;
            foreach (var catalogItemInternalProcessFormFactorProcess in _catalogItemInternalsProcessFormFactorProcess)
            {
                // The cast parses the Source text, including any "{namespace}local" form, so the
                // match compares both namespace and local name with the tuple's XName.
                foreach (var element in rootElement.Descendants(XName.Get("Instance", "http://www.ni.com/SystemDesigner/SystemModelCore"))
                    .Where(i => (XName)i.Attribute(XName.Get("Source")).Value == catalogItemInternalProcessFormFactorProcess.Item1))
                {
                    // The search covers all descendants of the instance, not only direct children,
                    // and the first Symbols element with this Path wins. For example, with a
                    // second string of "A", the Path sought is "[" + the XName text + "]A".
                    var symbolElement = element.Descendants(_symbolsXName).FirstOrDefault(s =>
                        s.Attribute(_symbolPathName).Value == $"[{catalogItemInternalProcessFormFactorProcess.Item1}]{catalogItemInternalProcessFormFactorProcess.Item2}");
                    if (symbolElement == null)
                    {
                        // No custom alias on the alias symbol.
                        continue;
                    }

                    var aliasAttribute = symbolElement.Attribute(_aliasAttributeName);
                    // A source symbol that carries no alias attribute has nothing to copy, so the
                    // instance is skipped.
                    if (aliasAttribute == null)
                    {
                        continue;
                    }

                    // Take the attribute and create our Symbols element.
                    var newSymbolElement = element.Descendants(_symbolsXName).FirstOrDefault(s =>
                        s.Attribute(_symbolPathName).Value == $"[{catalogItemInternalProcessFormFactorProcess.Item1}]{catalogItemInternalProcessFormFactorProcess.Item3}");
                    if (newSymbolElement == null)
                    {
                        // The new element is appended as the last child of the instance and given
                        // the target Path, so a later run finds and reuses it instead of adding a
                        // duplicate.
                        newSymbolElement = new XElement(_symbolsXName);
                        element.Add(newSymbolElement);
                        newSymbolElement.SetAttributeValue(_symbolPathName, $"[{catalogItemInternalProcessFormFactorProcess.Item1}]{catalogItemInternalProcessFormFactorProcess.Item3}");
                    }

                    // Any alias already on the target is overwritten. The source symbol keeps its
                    // own attribute.
                    newSymbolElement.SetAttributeValue(_aliasAttributeName, aliasAttribute.Value);
                    changed = true;
                }
            }

            // Returns true as soon as at least one alias was written, even if the written value
            // equals the one already present.
            return changed;
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Backward conversion is unsupported, so this mutation can only move documents
            // forward.
            throw new NotSupportedException();
        }
    }
}
