using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Upgrades saved design files by giving DAQmx instances that have no alias or associated
    /// identifier symbols a new Symbols element with a generated alias.
    /// </summary>
    internal class DaqSystemDesignerAddMissingHardwareAliasMutation : ForwardMutation
    {
        public DaqSystemDesignerAddMissingHardwareAliasMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // No namespaces are added by this mutation.
            addedNamespaces = null;
            bool didMutate = false;
            
            // Define what an instance looks like
            var modelCoreNs = (XNamespace)"http://www.ni.com/SystemDesigner/SystemModelCore";
            var instanceElementName = modelCoreNs + "Instance";
            var symbolElementName = modelCoreNs + "Symbols";
            var discoveryNs = (XNamespace)"http://www.ni.com/SystemDesigner/Discovery";
            // These attributes are used only for their qualified names when looking up existing
            // symbols.
            var hardwareAliasAttribute = new XAttribute(discoveryNs + "Process.HardwareAlias", string.Empty);
            var associatedAssetAttribute = new XAttribute((XNamespace)"http://www.ni.com/SystemDesigner/SystemModel" + "Process.AssociatedIdentifier", string.Empty);

            var ns = (XNamespace)"http://www.ni.com/Core/Proxy";
            
            var daqPluginNs = (XNamespace)"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";

            // The number is shared across all instances in the file, so generated aliases are
            // numbered by document order rather than per module.
            int count = 1;
            
            foreach (var instanceElement in rootElement.Descendants(instanceElementName))
            {

                var sourceAttributeElement = instanceElement.Attribute("Source");

                // make sure we're dealing with an instance that's in DAQmx
                var path = sourceAttributeElement.Value.Split('{', '}');
                if (path.Length < 3 || path[1] != daqPluginNs.NamespaceName)
                {
                    continue;
                }

                // Stays true unless some Symbols element already has an alias or an associated
                // identifier, including when the instance has no Symbols at all.
                bool hadDescendants = true;

                // loop through all of the Symbol Descendants that exist on the instance to see if any of them exist on the current instance
                foreach (var containerElement in instanceElement.Descendants(symbolElementName))
                {
                    // the hardware alias is what we want to update but potentially if this one already exists the other may also already exist
                    var aliasAttribute = containerElement.Attribute(hardwareAliasAttribute.Name);
                    var assetAttribute = containerElement.Attribute(associatedAssetAttribute.Name);
                    if (aliasAttribute != null || assetAttribute != null)
                    {
                        // if either of them are set set we can't assume that we need an update
                        hadDescendants = false;
                        break;
                    }
                }

                // if we didn't have any symbols attached then this is a new container, so mark it and add it in
                if (hadDescendants)
                {
                    string deviceName = path[2];
                    // The module name is the text before the first underscore, so "X_Y" with count
                    // 3 gives the alias "X_3".
                    string moduleName = deviceName.Split('_')[0];

                    // The identifier is the full Source in brackets followed by the device name,
                    // for example "[{ns}X_Y]X_Y".
                    string associatedIdentifier = "[" + sourceAttributeElement.Value + "]" + deviceName;

                    string hardwareAlias = moduleName + "_" + count;
                    
                    count++;

                    var newSymbol = new XElement(modelCoreNs + "Symbols");
                    newSymbol.SetAttributeValue(ns + "Path", associatedIdentifier);
                    newSymbol.SetAttributeValue(discoveryNs + "Process.HardwareAlias", hardwareAlias);

                    instanceElement.Add(newSymbol);

                    didMutate = true;
                }
            }

            return didMutate;
        }
    }
}
