using System.ComponentModel.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Envoy service factory exporting <see cref="IOverrideFileTypeAddParent"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IOverrideFileTypeAddParent))]
    // {4B5CBD8F-B098-4992-804A-7716DEE2BDB1}
    [PartMetadata("ExportIdentifier", "{4b5cbd8f-b098-4992-804a-7716dee2bdb1}")]
    [BindsToModelDefinitionType("ProjectSettings")]
    public sealed class OverrideFileTypeAddParentServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the override service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<OverrideFileTypeAddParentService>();
        }


        /// <summary>
        /// Defines an override which will add build spec and sparse envoy manager nodes appropriately if needed prior to 
        /// add parent during add item.
        /// </summary>
        private sealed class OverrideFileTypeAddParentService : EnvoyService, IOverrideFileTypeAddParent
        {
            /// <summary>
            /// Implements the IOverrideFileTypeAddParent interface.
            /// </summary>
            public Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo)
            {
                // Items added under the null target go under the default component.
                var parentEnvoy = parent as Envoy;
                // Items added to the null target are redirected to the default component, which is
                // created if it doesn't exist.
                if (parentEnvoy != null && parentEnvoy.IsNullTarget())
                {
                    return AssociatedEnvoy.Project.GetOrCreateDefaultComponent().ReferencingEnvoy;
                }

                // If the current parent envoy is already in a BS scope, insert the proper sparse envoy manager under the
                // DBS' top-level reference and return.
                var bsEnvoy = GetBuildSpecification(parent);
                // Items anywhere inside a target are redirected to the default component's sparse
                // envoy manager within a build spec.
                if (bsEnvoy != null)
                {
                    return bsEnvoy.GetDefaultComponentSparseEnvoyManager().ReferencingEnvoy;
                }

                // Null keeps the parent that was originally proposed.
                return null;
            }

            private static Envoy GetBuildSpecification(Element parent)
            {
                var targetScope = parent.GetTargetScopeService();
                if (targetScope == null)
                {
                    return null;
                }

                if (targetScope.IsBuildSpecificationScope() ||
                    targetScope.IsBuildSpecificationReferenceScope())
                {
                    // Build spec and build spec reference scopes are both used directly.
                    return targetScope.Envoy;
                }
                else
                {
                    // We'll go through the effort of making sure the build spec exists so that when we move stuff around, the right thing happens.
                    return targetScope.GetOrCreateDefaultBuildSpec().ReferencingEnvoy;
                }
            }
        }
    }
}
