/*
 * Rewrites saved system XML so that FieldDAQ devices stored as plain devices, with their banks as
 * separate instances, become a device whose banks are addressed through slot paths. MutateForward
 * runs two passes in a fixed order. The first pass deletes bank-model instances that sit directly
 * under each MappingManager, together with the Superimpose entries whose Source names their Ids.
 * The second pass gives every matching device Instance one new Symbols child per bank listed in
 * the static table. Both passes parse the Source attribute the same way and share the static
 * namespace and element definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{

    /// <summary>
    /// Mutation to convert FieldDAQ devices currently saved as devices into chassis with modules. 
    /// </summary>
    internal class DaqSystemDesignerConvertFieldDAQFromDeviceToChassisMutation : ForwardMutation
    {

        #region Constructor
        
        //---------------------------------------------------------------------
        public DaqSystemDesignerConvertFieldDAQFromDeviceToChassisMutation(string version, DateTime dateAdded)
        //---------------------------------------------------------------------
            : base(version, dateAdded)
        {
        }
        
        #endregion Constructor
        
        #region Public Members

        //---------------------------------------------------------------------
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string,Version> addedNamespaces)
        //---------------------------------------------------------------------
        {
            // The two passes are combined with |= rather than ||, so the second pass still runs
            // when the first has already changed the tree.
            bool mutated = false;
            // This mutation only edits elements and attributes, so it never reports any added
            // namespace.
            addedNamespaces = null;

            mutated |= RemoveFieldDAQBankInstanceNodesFromMappingManagerNode(rootElement);
            mutated |= AddFieldDAQBankSlotSymbolNodesToParentInstanceNode(rootElement);
            
            return mutated;
        }
        
        #endregion Public Members
        
        #region Private Members

        //---------------------------------------------------------------------
        private bool RemoveFieldDAQBankInstanceNodesFromMappingManagerNode(XElement rootElement)
        //---------------------------------------------------------------------
        {
            bool removedNode = false;
            
            // The static template element is used only for its Name, so every MappingManager is
            // handled, at any depth below the root.
            foreach (XElement mappingManager in rootElement.Descendants(MappingManagerElement.Name))
            {
                // get the list of field daq bank instances to delete
                var fieldDaqBankInstances = mappingManager.Elements().Where((element) => IsInstanceNodeWeWantToRemove(element));
                
                // store the list of Id's to remove from superimposition in an array
                var listOfIdsToDeleteFromSuperimposition = fieldDaqBankInstances.Select((x) => x.Attribute("Id").Value).ToArray();
                
                // for each superimposition
                foreach (XElement superimposition in mappingManager.Descendants(SuperimpositionElement.Name))
                {
                    // for each superimposeByPath list
                    foreach (XElement superimposeByPath in superimposition.Descendants(SuperimposeElement.Name))
                    {
                        // remove those superimpositions whose Source attribute matches our stored list of id's
                        superimposeByPath.Elements().Where((superimposeChild) => IsSuperimposeNodeWeWantToRemove(superimposeChild, listOfIdsToDeleteFromSuperimposition)).Remove();
                    }
                }

                // The Where query is lazy and reads the current children each time it is
                // enumerated, so Any must run before Remove; afterwards the query would yield
                // nothing and the pass would report no change.
                removedNode |= fieldDaqBankInstances.Any();
                // The instances are removed only after the Superimpose entries that point at their
                // Ids have been cleared. Their Ids were copied into an array earlier, so that list
                // does not depend on this query any more.
                fieldDaqBankInstances.Remove();
            }

            // The result is true when at least one bank instance was removed under any
            // MappingManager.
            return removedNode;
        }
        
        //---------------------------------------------------------------------
        private bool AddFieldDAQBankSlotSymbolNodesToParentInstanceNode(XElement rootElement)
        //---------------------------------------------------------------------
        {
            bool mutationWasPerformed = false;

            // Every Instance element at any depth is checked. Whether it qualifies is decided by
            // its Source attribute, not by where it sits.
            foreach (XElement instanceNode in rootElement.Descendants(InstanceElement.Name))
            {
                // The call sits on the right of |=, so it runs for every instance even after an
                // earlier one has returned true.
                mutationWasPerformed |= InstanceNodeMutationAddSlotSymbolsIfRequired(instanceNode);
            }

            return mutationWasPerformed;
        }
        
        //---------------------------------------------------------------------
        private bool ParseInstanceSourceAttribute(XElement instanceNode, out string sourceNamespace, out string sourceModel, out string sourceModelName)
        //---------------------------------------------------------------------
        {
            // All three outputs start empty, so callers read defined values even when parsing
            // fails and false is returned.
            sourceNamespace = string.Empty;
            sourceModel     = string.Empty;
            sourceModelName = string.Empty;
            
            XAttribute attribute = instanceNode.Attribute("Source");
            if (attribute == null)
            {
                // An instance without a Source attribute is never treated as a FieldDAQ device or
                // bank.
                return false;
            }

            // Splitting on both brace characters turns "{ns}X_1" into "", "ns" and "X_1": exactly
            // three sections, with the namespace in the middle.
            string[] sections = attribute.Value.Split('{', '}');
            // A Source with no braces gives one section, and a Source with extra braces gives more
            // than three. Both are rejected, and the outputs stay empty.
            if (sections.Length != 3)
            {
                return false;
            }

            sourceNamespace = sections[1]; // {namespace url}
            sourceModel     = sections[2]; // {moduleName_version}
            
            // parse the model name from the model version
            string[] modelNameParseArray = sourceModel.Split('_');
            // Only the text before the first underscore is kept, so "X_1" gives "X". A model with
            // no underscore is returned whole.
            sourceModelName = modelNameParseArray[0];
            
            return true;
        }
        
        //---------------------------------------------------------------------
        private bool IsInstanceNodeFieldDaqDeviceItem(XElement instanceNode)
        //---------------------------------------------------------------------
        {
            string sNamespace;
            string sModel;
            string sModelName;

            // The full model string, including its suffix after the underscore, must be a key of
            // the FieldDAQ table. The namespace must equal the plugin's system model namespace
            // exactly.
            return ParseInstanceSourceAttribute(instanceNode, out sNamespace, out sModel, out sModelName)
                && sNamespace.Equals(DaqSystemDesignerNs.NamespaceName)
                && FieldDaqDictionary.ContainsKey(sModel);
        }
        
        //---------------------------------------------------------------------
        private string CreateSlotPath(string sourceModel, string bankModel, int slotNumber)
        //---------------------------------------------------------------------
        {
            // For source model "A", bank model "B" and slot 1, this builds
            // "[{ns}A]A/Slot1/[{ns}B]B", where ns is the plugin system model namespace.
            return  $"[{{{DaqSystemDesignerNs.NamespaceName}}}{sourceModel}]" +
                    sourceModel +
                    $"/Slot{slotNumber}/" +
                    $"[{{{DaqSystemDesignerNs.NamespaceName}}}{bankModel}]" +
                    bankModel;
        }
        
        //---------------------------------------------------------------------
        private string CreateBankHardwareAlias(string deviceHardwareAlias, int slotNumber)
        //---------------------------------------------------------------------
        {
            // Alias "Dev1" and slot 2 give "Dev1-Bank2". When no alias was found, the result is
            // just "-Bank2".
            return $"{deviceHardwareAlias}-Bank{slotNumber}";
        }
        
        //---------------------------------------------------------------------
        private bool InstanceNodeMutationAddSlotSymbolsIfRequired(XElement instanceNode)
        //---------------------------------------------------------------------
        {
            string sNamespace;
            string sModel;
            string sModelName;

            // Source is parsed twice. The first parse only decides whether the instance qualifies;
            // the second supplies sModel, which is used to look up the bank list.
            if (IsInstanceNodeFieldDaqDeviceItem(instanceNode) && ParseInstanceSourceAttribute(instanceNode, out sNamespace, out sModel, out sModelName))
            {
                // A device that already carries a slot path is left alone. This keeps the pass
                // from adding a second set of bank symbols when it runs again, because the symbols
                // it adds always contain "/Slot".
                var mutationRequired = true;
                
                // loop through the existing symbols nodes, if we find a path that contains "Slot" then the mutation is not required
                foreach (XElement symbolNode in instanceNode.Descendants(SymbolsElement.Name))
                {
                    XAttribute pathSymbolAttribute = symbolNode.Attribute(PathAttr.Name);
                    
                    if (pathSymbolAttribute != null && pathSymbolAttribute.Value.Contains("Slot"))
                    {
                        mutationRequired = false;
                    }
                }
                
                // The alias stays empty if no Symbols element carries a HardwareAlias attribute.
                string hardwareAlias = string.Empty;

                if (mutationRequired)
                {
                    // loop through the existing symbols nodes, store off the hardwareAlias value
                    foreach (XElement symbolNode in instanceNode.Descendants(SymbolsElement.Name))
                    {
                        // get the HardwareAlias symbol
                        XAttribute hardwareAliasSymbolAttribute = symbolNode.Attribute(HardwareAliasAttr.Name);
                        
                        if (hardwareAliasSymbolAttribute != null)
                        {
                            // When several Symbols elements carry an alias, the last one in
                            // document order wins.
                            hardwareAlias = hardwareAliasSymbolAttribute.Value;
                        }
                    }
                }

                if (mutationRequired)
                {
                    // set the slot information as a path
                    var fieldDaqBanks = FieldDaqDictionary[sModel];
                    // Slots are numbered from 1 in the order the table lists the banks. A device
                    // whose entry lists the same bank model twice gets Slot1 and Slot2 for it.
                    int slotNumber = 1;

                    // for each field daq bank, create a path and hardware alias
                    foreach (var bankModel in fieldDaqBanks)
                    {
                        // Each bank gets its own path and an alias derived from the device alias.
                        // For a two-bank device with alias "Dev1", the aliases are "Dev1-Bank1"
                        // and "Dev1-Bank2".
                        string symbolPath = CreateSlotPath(sModel, bankModel, slotNumber);
                        string bankHardwareAlias = CreateBankHardwareAlias(hardwareAlias, slotNumber);

                        // create an xml element and add the path and hardware alias
                        XElement slotSymbols = new XElement(SystemModelCoreNs + "Symbols");
                        slotSymbols.SetAttributeValue(CoreProxyNs + "Path", symbolPath);
                        slotSymbols.SetAttributeValue(DiscoveryNs + "Process.HardwareAlias", bankHardwareAlias);

                        // add the symbol to the instance node
                        instanceNode.Add(slotSymbols);
                        
                        // increment the slot number
                        ++slotNumber;
                    }
                    // True is returned once one Symbols element per listed bank has been appended
                    // to the instance.
                    return true;
                }
            }
            // False is returned for instances that are not table devices and for devices that
            // already have slot symbols.
            return false;
        }
        
        //---------------------------------------------------------------------
        private bool IsInstanceNodeWeWantToRemove(XElement node)
        //---------------------------------------------------------------------
        {
            string deviceNamespace;
            string deviceModel;
            string deviceModelName;
            
            // Only Instance elements in the plugin system model namespace are considered, so other
            // direct children of MappingManager are never removed.
            if  (node.Name.Equals(InstanceElement.Name)
                && ParseInstanceSourceAttribute(node, out deviceNamespace, out deviceModel, out deviceModelName) 
                && deviceNamespace.Equals(DaqSystemDesignerNs.NamespaceName)) 
            {
                string[] deviceBankModelStrings;
                // Every bank list in the table is scanned. The instance's model must equal a bank
                // model exactly, including its suffix; matching a device key alone is not enough.
                foreach (var fieldDaqDictionaryEntry in FieldDaqDictionary.Values)
                {
                    deviceBankModelStrings = fieldDaqDictionaryEntry;
                    
                    if (Array.IndexOf(deviceBankModelStrings, deviceModel) > -1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        //---------------------------------------------------------------------
        private bool IsSuperimposeNodeWeWantToRemove(XElement node, string[] listOfIds)
        //---------------------------------------------------------------------
        {
            // The name check comes first, so children that are not Superimpose elements never have
            // their Source read. Matching is exact against the collected Ids.
            if (node.Name.Equals(SuperimposeElement.Name) && Array.IndexOf(listOfIds, node.Attribute("Source").Value) > -1)
            {
                return true;
            }
            return false;
        }
        
        #endregion Private Members
        
        #region Private Namespace and Symbol Definitions
        
        // SystemModelCore namespace elements used in the mutation
        private static readonly XNamespace SystemModelCoreNs    = "http://www.ni.com/SystemDesigner/SystemModelCore";
        /// <summary>
        /// These template elements exist only to supply qualified names for Descendants and name
        /// comparisons; their content is never used.
        /// </summary>
        private static readonly XElement        MappingManagerElement   = new XElement(XName.Get("MappingManager", SystemModelCoreNs.NamespaceName));
        private static readonly XElement        SuperimpositionElement  = new XElement(XName.Get("Superimposition", SystemModelCoreNs.NamespaceName));
        private static readonly XElement        SuperimposeElement      = new XElement(XName.Get("Superimpose", SystemModelCoreNs.NamespaceName));
        private static readonly XElement        InstanceElement         = new XElement(XName.Get("Instance", SystemModelCoreNs.NamespaceName));
        /// <summary>
        /// Combining the namespace with + produces the same qualified name as the XName.Get form
        /// used on the lines above.
        /// </summary>
        private static readonly XElement        SymbolsElement          = new XElement(SystemModelCoreNs + "Symbols");

        // Discovery namespace and elements used in the mutation
        private static readonly XNamespace DiscoveryNs           = "http://www.ni.com/SystemDesigner/Discovery";
        /// <summary>
        /// Only the Name of this template attribute is used, to look up an existing alias. New
        /// aliases are written with the same qualified name.
        /// </summary>
        private static readonly XAttribute HardwareAliasAttr     = new XAttribute (DiscoveryNs + "Process.HardwareAlias", string.Empty);

        // CoreProxy namespace and elements used in the mutation
        private static readonly XNamespace CoreProxyNs           = "http://www.ni.com/Core/Proxy";
        /// <summary>
        /// Only the Name is used, to read existing slot paths. New Symbols elements get their path
        /// under the same qualified name.
        /// </summary>
        private static readonly XAttribute PathAttr              = new XAttribute (CoreProxyNs + "Path", string.Empty);

        // SystemDesiger namespace and elements used in the mutation
        private static readonly XNamespace DaqSystemDesignerNs   = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";

        // Static structure used to update FieldDAQ devices as chassis with module(s)
        private static readonly Dictionary<string, string[]> FieldDaqDictionary = new Dictionary<string, string[]>()
        {
            { "NIFD11601_7A07",  new string[] { "NIFD11601_7A06", "NIFD11601_7A06" } },
            { "NIFD11603_7945",  new string[] { "NIFD11603_7944", "NIFD11603_7944" } },
            { "NIFD11613_7941",  new string[] { "NIFD11613_7940" } },
            { "NIFD11614_79FF",  new string[] { "NIFD11614_79FE", "NIFD11614_7A09" } },
            { "NIFD11634_7A1C",  new string[] { "NIFD11634_7A1B", "NIFD11634_7A1B" } },
            { "NIFD11637_7943",  new string[] { "NIFD11637_7942", "NIFD11637_7942" } }
        };
        #endregion Private Namespace and Symbol Definitions
    }
}
