/*
 * Supplies name-control choices and data types for plugins, all drawn from a
 * plugin-name-to-PluginInfo map given at construction. Offered resources are the map's keys,
 * optionally narrowed by a ParadigmFilter entry in the instance data. A chosen name's type comes
 * from its PluginInfo, turned into a configuration refnum by the provider's DataComms provider.
 * Constant types pass through unfiltered.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.SourceModel;



namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    internal class PluginNameControlBehavior : DataCommsNameControlBehaviorBase
    {
        private const string PluginConstantIconPath = "VI/Design/Resources/NameConstantGlyph_16x16.xml";
        private const string PluginControlIconPath = "VI/Design/Resources/NameControlGlyph_24x24.xml";
        private readonly IReadOnlyDictionary<string, PluginInfo> _pluginMap;

        public PluginNameControlBehavior(string className, IReadOnlyDictionary<string, PluginInfo> pluginMap, DataCommsNameControlProvider provider)
            :base(className, PluginConstantIconPath, PluginControlIconPath, provider)
        {
            _pluginMap = pluginMap; 
        }

        public override IEnumerable<IONameControlResource> GetResources(InstanceDataDictionary instanceData)
        {
            IEnumerable<string> list = _pluginMap.Keys;
            // Without a ParadigmFilter entry every plugin name is offered; with one, only names
            // whose PluginInfo.Paradigm equals the stored value are kept.
            if (instanceData.ContainsKey("ParadigmFilter"))
            {
                var paradigm = (PluginParadigm)instanceData["ParadigmFilter"];
                list = _pluginMap.Where(pair => pair.Value.Paradigm == paradigm)
                                 .Select(pair => pair.Key);
            }
            // Each resource takes the UDR class as its category and the plugin name as its text.
            return list.Select(name => new IONameControlResource(instanceData.UdrClass, true, null, name));
        }

        /// <summary>
        /// Plugin constants apply no filters, so the incoming type is returned unchanged rather
        /// than throwing as the message behavior does.
        /// </summary>
        public override ValriTor GetDataTypeWithIONameConstantFilters(ValriTor initialType, InstanceDataDictionary instanceData)
        {
            return initialType;
        }

        public override ValriTor GetResourceDataType(InstanceDataDictionary instanceData, string resourceName)
        {
            PluginInfo pluginInfo = null;
            // A null or empty name, a name absent from the map, or a missing DataComms provider
            // all fall through to Unset.
            if (!string.IsNullOrEmpty(resourceName) && _pluginMap.TryGetValue(resourceName, out pluginInfo))
            {
                var dataCommsProvider = Provider.DataCommsProvider;
                if (dataCommsProvider != null)
                {
                    return dataCommsProvider.GetPluginConfigurationRefnum(pluginInfo);
                }
            }
            return ValriTor.Unset;
        }

    }
}
