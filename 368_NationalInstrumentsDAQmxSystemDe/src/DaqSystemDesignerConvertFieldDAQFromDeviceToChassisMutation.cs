using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Upgrades field DAQ devices saved as plain devices into chassis: their old bank instances are
    /// dropped from the mapping manager and the device instance gains one slot symbol per bank
    /// listed in the dictionary.
    /// </summary>
    internal class DaqSystemDesignerConvertFieldDAQFromDeviceToChassisMutation : ForwardMutation
    {
        #region Constants

        private static readonly XNamespace _systemModelCoreNamespace = "http://www.ni.com/SystemDesigner/SystemModelCore";
        /// <summary>
        /// These elements serve only as name holders; the code reads their Name and never adds them
        /// to a document.
        /// </summary>
        private static readonly XElement _mappingManagerElement = new XElement(XName.Get("MappingManager", _systemModelCoreNamespace.NamespaceName));
        private static readonly XElement _superimpositionElement = new XElement(XName.Get("Superimposition", _systemModelCoreNamespace.NamespaceName));
        private static readonly XElement _superimposeElement = new XElement(XName.Get("Superimpose", _systemModelCoreNamespace.NamespaceName));
        private static readonly XElement _instanceElement = new XElement(XName.Get("Instance", _systemModelCoreNamespace.NamespaceName));
        private static readonly XElement _symbolsElement = new XElement(_systemModelCoreNamespace + "Symbols");

        private static readonly XNamespace _discoveryNamespace = "http://www.ni.com/SystemDesigner/Discovery";
        private static readonly XAttribute _hardwareAliasAttribute = new XAttribute(_discoveryNamespace + "Process.HardwareAlias", "");
        private static readonly XNamespace _coreProxyNamespace = "http://www.ni.com/Core/Proxy";
        private static readonly XNamespace _daqSystemDesignerNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
        private static readonly XAttribute _pathAttribute = new XAttribute(_coreProxyNamespace + "Path", "");

        /// <summary>
        /// Keys are device source models and values list the bank models for Slot1, Slot2 and so
        /// on. A repeated entry means two slots share one bank model, and a one-element array
        /// yields a single slot.
        /// </summary>
        private static readonly Dictionary<string, string[]> _fieldDaqDictionary = new Dictionary<string, string[]>
        {
            { "NIFD11601_7A07", new[] { "NIFD11601_7A06", "NIFD11601_7A06" } },
            { "NIFD11603_7945", new[] { "NIFD11603_7944", "NIFD11603_7944" } },
            { "NIFD11613_7941", new[] { "NIFD11613_7940" } },
            { "NIFD11614_79FF", new[] { "NIFD11614_79FE", "NIFD11614_7A09" } },
            { "NIFD11634_7A1C", new[] { "NIFD11634_7A1B", "NIFD11634_7A1B" } },
            { "NIFD11637_7943", new[] { "NIFD11637_7942", "NIFD11637_7942" } }
        };

        #endregion
        public DaqSystemDesignerConvertFieldDAQFromDeviceToChassisMutation(string version, DateTime dateAdded) : base(version,
            dateAdded)
        { }

        /// <summary>
        /// The removal step runs first, but it does not depend on the second step, because it only
        /// deletes bank instances and the second step only adds symbols to device instances.
        /// </summary>
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            // remove the old FieldDAQBank instance node from the mapping manager
            mutated |= RemoveFieldDAQBankInstanceNodesFromMappingManagerNode(rootElement);

            // add new Symbols with the updated field DAQ hardware alias it's parent FieldDAQDevice symbol, and the slot path in [Module]Bank/Slot1 format
            mutated |= AddFieldDAQBankSlotSymbolNodesToParentInstanceNode(rootElement);

            return mutated;
        }

        #region Mutation Steps

        private bool RemoveFieldDAQBankInstanceNodesFromMappingManagerNode(XElement rootElement)
        {
            bool mutated = false;
            foreach (var mappingManagerNode in rootElement.Descendants(_mappingManagerElement.Name))
            {
                // get the instance node of the fieldDAQBank that we are trying to delete, and build a list of ID's that have to be deleted
                var instanceNodesToDelete = mappingManagerNode.Elements().Where(element => IsInstanceNodeWeWantToRemove(element));
                // Any instance node that matches but lacks an Id attribute throws here.
                var listOfIdsToDeleteFromSuperimposition = instanceNodesToDelete.Select(x => x.Attribute("Id").Value).ToArray();

                // remove the superimpose child of the Device instance node from the mutation node
                foreach (var superimpositionNode in mappingManagerNode.Descendants(_superimpositionElement.Name))
                {
                    foreach (var superimposeNode in superimpositionNode.Descendants(_superimposeElement.Name))
                    {
                        // Superimpose children are removed while the Id array is in use, so the
                        // array is materialized with ToArray first. Otherwise the lazy query would
                        // be re-run against nodes that are about to be removed.
                        superimposeNode.Elements().Where(superimposeChild => IsSuperimposeNodeWeWantToRemove(superimposeChild, listOfIdsToDeleteFromSuperimposition))
                            .Select(superimposeChild => superimposeChild).Remove();
                    }
                }

                // remove the instance node for the FieldDAQBank that was just converted to a slot
                mutated |= instanceNodesToDelete.Any();
                // The query is lazy, so Any and Remove each re-evaluate it against the
                // still-unchanged mapping manager children.
                instanceNodesToDelete.Remove();
            }
            return mutated;
        }

        private bool AddFieldDAQBankSlotSymbolNodesToParentInstanceNode(XElement rootElement)
        {
            bool mutated = false;
            foreach (XElement instanceNode in rootElement.Descendants(_instanceElement.Name))
            {
                mutated |= InstanceNodeMutationAddSlotSymbolsIfRequired(instanceNode);
            }
            return mutated;
        }

        #endregion

        private bool ParseInstanceSourceAttribute(XElement instanceNode, out string sourceNamespace, out string sourceModel,
            out string sourceModelName)
        {
            sourceNamespace = string.Empty;
            sourceModel = string.Empty;
            sourceModelName = string.Empty;

            // parse the sourceModel attribute
            var sourceModelAttribute = instanceNode.Attribute("Source");
            if (sourceModelAttribute == null) return false;

            // For a Source such as "{ns}Model_Rev", the split gives "", "ns" and "Model_Rev",
            // which is three parts. Without braces, or with extra braces, the length differs and
            // the node is skipped.
            var sourceArray = sourceModelAttribute.Value.Split(new[] { '{', '}' });

            // ignore instance nodes with non-NI namespace sources
            if (sourceArray.Length != 3) return false;

            sourceNamespace = sourceArray[1];
            sourceModel = sourceArray[2];
            // If the model has no underscore, the whole model becomes the name.
            sourceModelName = sourceModel.Split('_')[0];

            return true;
        }

        private bool IsInstanceNodeFieldDaqDeviceItem(XElement instanceNode)
        {
            string sourceNamespace;
            string sourceModel;
            string sourceModelName;
            // filter out any source references that aren't in the _daqSystemDesignerNamespace
            // after this, filter for any sources in the field device dictionary
            // if both are true then we need to do further processing for this instance.
            if (ParseInstanceSourceAttribute(instanceNode, out sourceNamespace, out sourceModel, out sourceModelName)
                && sourceNamespace.Equals(_daqSystemDesignerNamespace.NamespaceName)
                && _fieldDaqDictionary.ContainsKey(sourceModel))
            {
                return true;
            }
            // in all other cases we ignore the instance node
            return false;
        }

        private string CreateSlotPath(string sourceModel, string bankModel, int slotNumber)
        {
            // For device "M" and bank "B" in slot 1, this gives "[{ns}M]M/Slot1/[{ns}B]B", where
            // ns is the DAQ plug-in namespace.
            return $"[{{{_daqSystemDesignerNamespace.NamespaceName}}}{sourceModel}]{sourceModel}/Slot{slotNumber}/[{{{_daqSystemDesignerNamespace.NamespaceName}}}{bankModel}]{bankModel}";
        }

        private string CreateBankHardwareAlias(string deviceHardwareAlias, int slotNumber)
        {
            // For the alias "Dev1" and slot 2, this gives "Dev1-Bank2".
            return $"{deviceHardwareAlias}-Bank{slotNumber}";
        }

        /// <summary>
        /// Returns true only when slot symbols were added. Running it again on a device that
        /// already has a Slot path makes no change, which keeps the mutation idempotent.
        /// </summary>
        private bool InstanceNodeMutationAddSlotSymbolsIfRequired(XElement instanceNode)
        {
            string sourceNamespace;
            string sourceModel;
            string sourceModelName;
            // filter out any source references that aren't in the _daqSystemDesignerNamespace
            // after this, filter for any sources in the field device dictionary
            // if both are true then we need to do further processing for this instance.
            if (IsInstanceNodeFieldDaqDeviceItem(instanceNode)
                && ParseInstanceSourceAttribute(instanceNode, out sourceNamespace, out sourceModel, out sourceModelName))
            {
                // we are only interested in the instances that do not have slot references currently
                // if this has been mutated already then just exit
                bool haveToCreateSlotSymbol = true;
                foreach (var symbolNode in instanceNode.Descendants(_symbolsElement.Name))
                {
                    var pathAttribute = symbolNode.Attribute(_pathAttribute.Name);
                    if (pathAttribute == null) continue;
                    // Any path containing "Slot", including one added by an earlier run, counts as
                    // already converted.
                    if (pathAttribute.Value.Contains("Slot"))
                    {
                        haveToCreateSlotSymbol = false;
                    }
                }
                
                // for the instances that are missing the slot symbols we need to update them to include the slot symbol paths
                var hardwareAlias = string.Empty;
                if (haveToCreateSlotSymbol)
                {
                    foreach (var symbolsNode in instanceNode.Descendants(_symbolsElement.Name))
                    {
                        var hardwareAliasAttribute = symbolsNode.Attribute(_hardwareAliasAttribute.Name);
                        // When several Symbols carry an alias, the last one wins. If none carries
                        // one, the alias stays empty and the bank aliases become "-Bank1" and so
                        // on.
                        if (hardwareAliasAttribute != null)
                            hardwareAlias = hardwareAliasAttribute.Value;
                    }
                }

                // create new symbols and add them to the proxy root
                if (haveToCreateSlotSymbol)
                {
                    var bankSourceModelsToCreate = _fieldDaqDictionary[sourceModel];
                    var slotNumber = 1;
                    foreach (var bankModel in bankSourceModelsToCreate)
                    {
                        var path = CreateSlotPath(sourceModel, bankModel, slotNumber);
                        var newHardwareAlias = CreateBankHardwareAlias(hardwareAlias, slotNumber);

                        var symbolsElement = new XElement(_systemModelCoreNamespace + "Symbols");
                        symbolsElement.SetAttributeValue(_coreProxyNamespace + "Path", path);
                        symbolsElement.SetAttributeValue(_discoveryNamespace + "Process.HardwareAlias", newHardwareAlias);
                        instanceNode.Add(symbolsElement);
                        slotNumber += 1;
                    }
                    return true;
                }
            }
            return false;
        }

        private bool IsInstanceNodeWeWantToRemove(XElement node)
        {
            string sourceNamespace;
            string sourceModel;
            string sourceModelName;
            // ignore anything that's not an instance node
            if (node.Name.Equals(_instanceElement.Name)
                // ignore anything whose source is not a DAQmx.SystemDesigner instance
                // note: we can also filter out nodes with source model that are not items we want removed
                // (we only want to remove the old fielddaqbank items that we are converting to new slot symbols)
                // so filter those items here, before entering the check to see if they are a fielddac bank
                && ParseInstanceSourceAttribute(node, out sourceNamespace, out sourceModel, out sourceModelName)
                && sourceNamespace.Equals(_daqSystemDesignerNamespace.NamespaceName))
            {
                // iterate the fieldfac dictionary looking for a fdbank that corresponds to the 
                // sourcemodel that we parsed from the instance node
                // if there is an entry then this is an instance node that we need to remove (a fdbank that has been converted)
                // while converting any FDBank that matches the dictionary is nice, we only convert a few FDBanks today.
                // any other FDBank instance nodes can be ignored / fallback to legacy DAQmx behavior
                foreach (var daqBanks in _fieldDaqDictionary.Values)
                {
                    // A bank model is removed if it appears in any device's bank list, no matter
                    // which device owns it.
                    if (Array.IndexOf(daqBanks, sourceModel) > -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool IsSuperimposeNodeWeWantToRemove(XElement node, string[] listOfIds)
        {
            if (node.Name.Equals(_superimposeElement.Name)
                && Array.IndexOf(listOfIds, node.Attribute("Source").Value) > -1)
                return true;
            return false;
        }
    }
}
