/*
 * Scans an XML document for Instance elements whose Source attribute names a type in the DAQmx
 * system-model namespace, and gives each one a new Symbols child carrying a hardware alias, unless
 * one of its Symbols descendants already has an alias or an associated identifier. Each alias is
 * the symbol name's text before its first underscore plus a counter shared by the whole document.
 * The return value tells whether anything was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Mutation;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// This mutation was added to fix NSD 18.0 files (project, model, and machine) that contained DAQmx modules that was missing its Hardware Alias.
    /// We found a handful of customers that had left over projects from an intermediary released build of 18.0 (Beta 1 or 2, or RC1) that would end up contain the difference.
    /// </summary>
    class DaqSystemDesignerAddMissingHardwareAliasMutation: ForwardMutation
    {
        public DaqSystemDesignerAddMissingHardwareAliasMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        { } 

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            // Set only when a Symbols element is added. The caller uses it to know whether the
            // document changed.
            var mutated = false;

            XNamespace sourceModelCoreNameSpace = SystemModelCoreNamespaceDeclaration.NamespaceName;
            var instanceElementName = sourceModelCoreNameSpace + "Instance";
            var symbolsElementName = sourceModelCoreNameSpace + "Symbols";
            XNamespace discoveryNamespace = "http://www.ni.com/SystemDesigner/Discovery";
            // These attributes are never attached to anything; only their Name is used, in the
            // lookups below.
            var hardwareAliasAttribute = new XAttribute(discoveryNamespace + "Process.HardwareAlias", string.Empty);
            var associatedIdentifierAttribute = new XAttribute((XNamespace)SystemModelNamespaceDeclaration.NamespaceName + "Process.AssociatedIdentifier", string.Empty);
            XNamespace proxyNamespace = "http://www.ni.com/Core/Proxy";
            XNamespace daqSystemDesignerNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
            // One counter serves every prefix. For example, symbols "Mod_A" and "AI_B" get aliases
            // "Mod_1" and "AI_2".
            int nextIndex = 1;

            foreach (var element in rootElement.Descendants(instanceElementName))
            {
                var sourceAttribute = element.Attribute("Source");
                // A Source such as "{ns}Mod_A" splits into "", "ns" and "Mod_A". A Source without
                // braces gives fewer than three parts and is skipped.
                var parts = sourceAttribute.Value.Split('{', '}');
                if (parts.Length < 3 || parts[1] != daqSystemDesignerNamespace.NamespaceName)
                    continue;

                var shouldAdd = true;
                foreach (var symbolEntry in element.Descendants(symbolsElementName))
                {

                    var hardwareAlias = symbolEntry.Attribute(hardwareAliasAttribute.Name);
                    var associatedIdentifier = symbolEntry.Attribute(associatedIdentifierAttribute.Name);

                    // Either attribute counts as an existing identity for the instance, so the
                    // instance is left unchanged.
                    if (hardwareAlias != null || associatedIdentifier != null)
                    {
                        shouldAdd = false;
                        break;
                    }
                }
                if (shouldAdd)
                {
                    var symbol = parts[2];
                    var expectedAlias = symbol.Split('_')[0];
                    // The new element's Path is the bracketed Source followed by the symbol name,
                    // for example "[{ns}Mod_A]Mod_A".
                    var fullSource = "["+sourceAttribute.Value+"]" + symbol;
                    var alias = string.Format("{0}_{1}", expectedAlias, nextIndex);
                    nextIndex++;

                    XElement symbolsElement = new XElement(sourceModelCoreNameSpace+"Symbols");
                    symbolsElement.SetAttributeValue(proxyNamespace+"Path", fullSource);
                    symbolsElement.SetAttributeValue(discoveryNamespace+"Process.HardwareAlias", alias);

                    element.Add(symbolsElement);
                    mutated = true;
                }
            }
            return mutated;
        }
    }
}
