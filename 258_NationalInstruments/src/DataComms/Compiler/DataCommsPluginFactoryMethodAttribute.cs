using System;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.DataComms.Compiler
{
    /// <summary>
    /// This attribute decorates <see cref="IDataCommsPluginFactory.CreatePlugin(DataCommsResourceConfiguration)"/> implementations in <see cref="IDataCommsPluginFactory"/>.
    /// If the factory method is decorated with this attribute, and an instance of <see cref="ResourceConfiguration.PluginName"/> is specified,
    /// only a plugin matching the name will be chosen by the Compiler via <see cref="DataCommsMetadataValidator"/>.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    [Preserve(AllMembers = true)]
    public sealed class DataCommsPluginFactoryMethodAttribute : ExportAttribute
    {
        /// <summary>
        /// MEF contract for this export.
        /// </summary>
        public const string PluginContract = "NationalInstruments.DataComms.Compiler.DataCommsPluginFactoryMethodAttribute";

        /// <summary>
        /// Initializes an instance of the DataCommsPluginFactoryMethodAttribute class
        /// </summary>
        /// <param name="pluginName">The name of the plugin the CreatePlugin method instantiates</param>
        public DataCommsPluginFactoryMethodAttribute(string pluginName) :
            base(PluginContract)
        {
            // The name is stored as given, without a null or empty check. Because the attribute is
            // a MEF metadata attribute, this property is exposed as export metadata under
            // PluginContract. AllowMultiple lets one factory method carry several attributes, one
            // per plugin name.
            PluginName = pluginName;
        }

        /// <summary>
        /// Plugin name of the plugin the CreatePlugin method instantiates.
        /// </summary>
        public string PluginName { get; private set; }
    }
}
