/*
 * Creates a NamespaceProjectItemInfoService for envoys bound to the NameScopingEnvoy keyword. It
 * binds only envoys that lie inside the root namespace of the component definition referencing
 * their envoy manager.
 */
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Service factory for the Namespace Project Item Info Service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemFileSupport))]
    [BindsToKeyword("NameScopingEnvoy")]
    public class NamespaceProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new NamespaceProjectItemInfoService();
        }

        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Envoys whose manager is not referenced by a component definition never bind, because
            // the cast yields null for any other definition type.
            ComponentDefinition referencingDefinition = (envoy.EnvoyManager.ReferencingEnvoy?.ReferenceDefinition) as ComponentDefinition;
            bool isAncestorOfComponentRootNamespace;
            if (referencingDefinition != null)
            {
                // acquire read lock on DPP envoy model
                using (envoy.AcquireModelReadLock())
                {
                    // NewRootNamespace takes precedence when set; otherwise the existing
                    // RootNamespace decides. Both are checked under the envoy's model read lock.
                    isAncestorOfComponentRootNamespace = referencingDefinition.NewRootNamespace != null
                        ? referencingDefinition.NewRootNamespace.IsAncestorOf(envoy)
                        : referencingDefinition.RootNamespace.IsAncestorOf(envoy);
                }
            }
            else
            {
                return false;
            }

            return isAncestorOfComponentRootNamespace;
        }
    }
}
