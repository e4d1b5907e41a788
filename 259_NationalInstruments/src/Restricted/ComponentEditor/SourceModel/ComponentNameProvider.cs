/*
 * Maps an envoy to the name of the component it belongs to, trying in order: a null or
 * repository-manager envoy gives NoComponent; next comes the name of the self-or-owning
 * ComponentDefinition; then a sparse envoy manager with no root envoy, which uses its referencing
 * envoy's last name segment; then an exported function in a GLL interface, which uses the
 * interface definition's last name segment. Anything else yields an empty string, which differs
 * from NoComponent.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using Envoys = NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// Component name provider
    /// </summary>
    [Export(typeof(IComponentNameProvider))]
    internal sealed class ComponentNameProvider : IComponentNameProvider
    {
        /// <summary>
        /// Gets the component name that an envoy participates in.
        /// </summary>
        /// <param name="envoy">The envoy</param>
        /// <returns>The ComponentName</returns>
        public string GetComponentName(Envoys.Envoy envoy)
        {
            if (envoy == null)
            {
                return ExtendedQualifiedName.NoComponent;
            }

            // All lookups below read the model, so they run under the envoy's model read lock; the
            // using block releases it on every return path.
            using (envoy.AcquireModelReadLock())
            {
                // e.g. CS definition or component fails to load.
                if (envoy.IsUnderRepositoryManagerDefinition())
                {
                    return ExtendedQualifiedName.NoComponent;
                }

                ComponentDefinition componentDefinition = ComponentExtensions.GetSelfOrOwningComponentDefinition(envoy);

                if (componentDefinition != null)
                {
                    return componentDefinition.ComponentName;
                }
                else
                {
                    // WeakDefaultComponentConfigurationRef's envoy manager is root envoy sparse envoy manager. There is no owning component definition.
                    Envoys.SparseEnvoyManager sparseEnvoyManager = envoy.GetSparseEnvoyManager();
                    // Reached only when there is no owning ComponentDefinition; a sparse manager
                    // without an associated root envoy is treated as the one holding a weak
                    // default configuration reference.
                    if (sparseEnvoyManager != null && sparseEnvoyManager.AssociatedRootEnvoy == null)
                    {
                        return sparseEnvoyManager.ReferencingEnvoy.Name.Last;
                    }

                    // Find component name for GLL.
                    Envoys.Envoy envoyGllInterface = NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceUtilities.GetSelfOrOwningGllInterfaceDefinitionEnvoy(envoy);
                    if (envoyGllInterface != null)
                    {
                        NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition gllInterfaceReferenceDefinition = (NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition)envoyGllInterface.ReferenceDefinition;
                        // Being inside a GLL interface is not enough: only an exported function
                        // element takes the interface's name, and other members fall through to
                        // the empty result.
                        if (envoy.ReferenceElement is NationalInstruments.MocCommon.Components.SourceModel.ExportedFunction)
                        {
                            return gllInterfaceReferenceDefinition.Name.Last;
                        }
                    }
                }

                return string.Empty;
            }
        }
    }
}
