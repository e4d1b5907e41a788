using System;
using NationalInstruments.CommonModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// Factory of the PackageInterfaceEnvoyManagerResolveHintsCustomizer Service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IEnvoyManagerResolveHintsCustomizer))]
#pragma warning disable CS0436 // Type conflicts with imported type
    [ProvidedInterface(typeof(NationalInstruments.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHintsCustomizer))]
#pragma warning restore CS0436 // Type conflicts with imported type
    [BindsToModelDefinitionType("PackageInterfaceDefinition")]
    [BindsToKeyword("EnvoyManager")]
    public class PackageInterfaceEnvoyManagerResolveHintsCustomizerFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <summary>
        /// Do not call the instance method directly, because the instance will discarded immediately.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each call returns a fresh customizer, so no state is shared between envoys.
            return new PackageInterfaceEnvoyManagerResolveHintsCustomizer();
        }

        private class PackageInterfaceEnvoyManagerResolveHintsCustomizer : EnvoyService, IEnvoyManagerResolveHintsCustomizer, NationalInstruments.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHintsCustomizer
        {
            /// <inheritdoc/>
            public Task<HashSet<QualifiedName>> GetResolveHintsAsync()
            {
                // Hints are delegated to the referenced envoy manager's aggregate, so this
                // customizer holds no cache of its own.
                return AssociatedEnvoy.GetReferencedEnvoyManager().CalculateAggregateResolveHintsAsync();
            }
            #region IEnvoyManagerResolveHintsCustomizer Members

            /// <inheritdoc/>
            public event EventHandler ResolveHintsChanged
            {
                // Subscriptions are ignored on purpose, since no change notification is ever
                // raised and nothing needs to be stored.
                add
                {
                    // The hints this customizer calculates does not change with model modifications.
                }
                remove
                {
                    // The hints this customizer calculates does not change with model modifications.
                }
            }

            #endregion

            #region NationalInstruments.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHintsCustomizer Members

            /// <inheritdoc/>
            public event EventHandler EnvoyIndexHintsChanged
            {
                add
                {
                    // The hints this customizer calculates does not change with model modifications.
                }
                remove
                {
                    // The hints this customizer calculates does not change with model modifications.
                }
            }

            /// <inheritdoc/>
            public Task<HashSet<KindAndKey>> GetEnvoyIndexHintsAsync()
            {
                return AssociatedEnvoy.GetReferencedEnvoyManager().CalculateAggregateEnvoyIndexHintsAsync();
            }
            #endregion
        }
    }

    /// <summary>
    /// Factory of the PackageLocationHintService Service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IResolveFailedHintService))]
    [BindsToModelDefinitionType("PackageInterfaceDefinition")]
    public class PackageLocationHintServiceFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <summary>
        /// Do not call the instance method directly, because the instance will discarded immediately.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new PackageResolveFailedHintService();
        }

        private class PackageResolveFailedHintService : EnvoyService, IResolveFailedHintService
        {
            /// <inheritdoc/>
            public ResolveFailedHint ResolveFailedHint
            {
                get
                {
                    // Without an owning package there is no name or version to show, so no hint is
                    // given.
                    var owningPackage = AssociatedEnvoy.GetOwningPackage();
                    if(owningPackage != null)
                    {
                        // The localized format receives the display name then the display version,
                        // in that order.
                        return ResolveFailedHint.CreatePackageReferenceHint(string.Format(CultureInfo.InvariantCulture, NationalInstruments.ComponentEditor.Resources.LocalizedStrings.PackageResolveFailedHint, owningPackage.DisplayName, owningPackage.DisplayVersion));
                    }
                    return ResolveFailedHint.None;
                }
            }
        }
    }
}
