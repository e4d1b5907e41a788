/*
 * Supplies envoy indexes for UDR classes and UDR definitions. The factory creates the index
 * service, and the service returns the default type picker index, plus a namespace index when the
 * related UDR definition has a namespace.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    [ExportEnvoyIndexUpdateServiceFactory(typeof(UdrClassTypePickerEnvoyIndexUpdateService))]
    internal class UdrClassTypePickerEnvoyIndexUpdateServiceFactory : ProjectEnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new UdrClassTypePickerEnvoyIndexUpdateService();
        }
    }

    /// <summary>
    /// Provides the type picker index and, when a UDR namespace is set, the UDR namespace index
    /// for envoys of UDR classes and UDR definitions.
    /// </summary>
    internal class UdrClassTypePickerEnvoyIndexUpdateService : EnvoyIndexUpdateService
    {
        /// <inheritdoc />
        protected override IEnumerable<KindAndKey> GetEnvoyIndexes(Envoy envoy)
        {
            string udrNamespace;
            // A class envoy reads the namespace from the main definition of its file, and a
            // definition envoy reads it from its own reference definition. Any other kind of envoy
            // yields no indexes at all.
            if (envoy.ModelDefinitionType == new BindingKeyword(UdrClass.ModelDefinitionTypeString, null))
            {
                udrNamespace = ((UdrDefinition)envoy.File.MainDefinition)?.UdrNamespace;
            }
            else if (envoy.ModelDefinitionType == UdrDefinition.ModelDefinitionTypeKeyword)
            {
                udrNamespace = ((UdrDefinition)envoy.ReferenceDefinition)?.UdrNamespace;
            }
            else
            {
                yield break;
            }

            var typePickerIndex = TypePickerQualifiedNameHelper.DefaultKindAndKey;
            yield return new KindAndKey(typePickerIndex.Kind, typePickerIndex.Key);
            if (!string.IsNullOrEmpty(udrNamespace))
            {
                // For example, a namespace of "Tools" yields the type picker index followed by
                // NI_UdrNamespace/Tools, while a null or empty namespace yields only the type
                // picker index.
                yield return new KindAndKey("NI_UdrNamespace", udrNamespace);
            }
        }
    }
}
