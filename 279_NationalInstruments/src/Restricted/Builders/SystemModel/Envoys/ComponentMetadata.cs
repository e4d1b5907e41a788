/*
 * Reads a component's type from catalog metadata under a namespaced key, producing a
 * ComponentMetadata only when that key is present.
 */
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    internal class ComponentMetadata
    {
        /// <summary>
        /// Private so that instances come only from GetFrom, which hands out an object only after
        /// its type has been set.
        /// </summary>
        private ComponentMetadata()
        {
        }

        public ComponentType ComponentType { get; private set; }

        public static ComponentMetadata GetFrom(CatalogMetadata catalogMetadata)
        {
            ComponentMetadata newMetaData = new ComponentMetadata();
            // Returns null when the type key is missing, so callers must check the result before
            // reading ComponentType.
            return newMetaData.TryInitializeRequiredKeysFromMetadata(catalogMetadata) ? newMetaData : null;
        }

        private bool TryInitializeRequiredKeysFromMetadata(IMetadataDictionary catalogMetadata)
        {
            ComponentType componentType;
            if (!catalogMetadata.TryGetValue(ComponentMetadataKeys.ComponentTypeName, out componentType))
            {
                return false;
            }

            ComponentType = componentType;
            return true;
        }
    }

    internal static class ComponentMetadataKeys
    {
        /// <summary>
        /// The key's namespace is the same string given in ComponentEnvoyManagementServiceBuilder's
        /// ProcessServiceBuilder attribute.
        /// </summary>
        public static readonly XName ComponentTypeName = XName.Get("ComponentMetadata.ComponentTypeName", "http://www.ni.com/Builders/SystemDesigner/SystemModel");
    }
}
