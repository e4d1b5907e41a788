/*
 * Describes the plugin's system-model XML namespace for persistence and is exported to MEF with a
 * shared creation policy. The constructor hands the executing assembly to the base class. It then
 * parses the same version string into both Version and OldestCompatibleVersion, so the two are
 * equal. The properties return fixed strings, except FeatureSetName, which is localized.
 */
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    using Foundation;
    using NationalInstruments;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.XNET.SystemDesigner.Plugin;
    using System;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The namespace URI and version string are written out as literals in the attribute, the
    /// constants, the constructor and the properties, so a change has to touch every copy.
    /// </summary>
    [ParsableNamespaceSchema("http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel", "5.1.0f0"), PartCreationPolicy(CreationPolicy.Shared), Preserve(AllMembers=true)]
    public sealed class XNETSystemDesignerPluginSystemModelNamespaceSchema : NamespaceSchema
    {
        public const string ParsableNamespaceName = "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel";
        public const string NamespaceSchemaLayerName = "http://www.ni.com/XNET.SystemDesigner.Plugin";
        public const string CurrentVersion = "5.1.0f0";

        public XNETSystemDesignerPluginSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            base.Version = VersionExtensions.Parse("5.1.0f0");
            // Parsing the same string as Version leaves no gap between the current and oldest
            // compatible versions.
            base.OldestCompatibleVersion = VersionExtensions.Parse("5.1.0f0");
        }

        public override string FeatureSetName
        {
            get
            {
                return LocalizedStrings.XNETSystemDesignerPluginSystemModelFeatureName;
            }
        }

        /// <summary>
        /// Not an override; it returns the same text as NamespaceSchemaLayerName.
        /// </summary>
        public string LayerName
        {
            get
            {
                return "http://www.ni.com/XNET.SystemDesigner.Plugin";
            }
        }

        public override string NamespaceName
        {
            get
            {
                return "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel";
            }
        }
    }
}
