/*
 * Supplies the icon layer for envoys bound to the "ComponentDefinition" model definition type
 * through a private nested service that the factory creates. The service yields one icon template
 * built from the component definition's icon. Its layer name is "[Comp]" followed by the last
 * segment of the envoy's name. When the model loads and closes, the service adds itself as an
 * observer of that icon and later removes itself, but only for displayed components that are not
 * by-reference roots. Both hooks test the same condition, so each observer that is added is also
 * removed. The component with the default name is never displayed.
 */
using Foundation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Envoy service factory for component icons.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ComponentIconProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Default (this) implementation of the icon provider service.
        /// </summary>
        private class ComponentIconProviderService : IconLayerProviderService
        {
            private static readonly string ComponentLayerPrefix = "[Comp]";

            /// <summary>
            /// Whether the service is bound to a referenced component
            /// </summary>
            private bool IsBoundToReferenceComponent => AssociatedEnvoy.IsAssociatedWithByReferenceRoot();

            /// <summary>
            /// Gets the component definition associated with the service.
            /// </summary>
            private ComponentDefinition CurrentComponentDefinition
            {
                get
                {
                    // A by-reference component skips the checks below and returns the cast
                    // definition, which may be null.
                    if (IsBoundToReferenceComponent)
                    {
                        return AssociatedEnvoy.GetAssociatedComponentDefinition();
                    }

                    // Otherwise an unloaded definition or a missing icon throws, so IconLayers and
                    // the observer hooks never get a null icon on this path.
                    if (!(AssociatedEnvoy.ReferenceDefinition is ComponentDefinition componentDefinition))
                    {
                        throw new InvalidOperationException("Component fails to load. " + DefinitionNotLoadedMessage + DebugInfo);
                    }
                    if (componentDefinition.Icon == null)
                    {
                        throw new InvalidOperationException("Component icon is missing.\n" + DebugInfo);
                    }

                    return componentDefinition;
                }
            }

            /// <summary>
            /// Gets the icon layer display name prefix
            /// </summary>
            public override string TemplateLayerName => ComponentLayerPrefix + AssociatedEnvoy.Name.Last;

            /// <inheritdoc/>
            public override IEnumerable<IconTemplateModel> IconLayers
            {
                get
                {
                    // Exactly one layer is yielded. The definition is looked up again each time
                    // the sequence is enumerated.
                    yield return CurrentComponentDefinition.Icon.GenerateIconTemplateModel(TemplateLayerName);
                }
            }

            /// <inheritdoc/>
            public override bool ShouldDisplay => AssociatedEnvoy.Name != DefaultComponentHelpers.DefaultComponentName;

            /// <inheritdoc/>
            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                // This is the same condition as in OnModelClosing, so registration and removal
                // stay paired.
                if (ShouldDisplay && !IsBoundToReferenceComponent)
                {
                    CurrentComponentDefinition.Icon.AddObserver(this);
                }
            }

            /// <inheritdoc/>
            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                if (ShouldDisplay && !IsBoundToReferenceComponent)
                {
                    CurrentComponentDefinition.Icon.RemoveObserver(this);
                }

                // The base closing logic runs only after this service has stopped observing the
                // icon.
                base.OnModelClosing(associatedEnvoy);
            }
        }

        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new ComponentIconProviderService();
        }
    }
}
