/*
 * Supplies the icon layer for component envoys: the factory creates a
 * ComponentIconProviderService, which finds the envoy's ComponentDefinition and turns its Icon
 * into a single IconTemplateModel. For envoys not bound to a by-reference root, the service
 * observes the definition's Icon from model load until model close, so OnModelLoaded and
 * OnModelClosing must keep the same condition. The default component is hidden through
 * ShouldDisplay.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// Factory for the icon layer provider service that is used to get components icons.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]  // This is needed so the CS methods from Prepare PC can be found at runtime
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    [BindsToModelDefinitionType("SparseEnvoyManager")]
    public class ComponentIconProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Do not call the instance method directly, because the instance will discarded immediately.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ComponentIconProviderService();
        }

        private class ComponentIconProviderService : IconLayerProviderService
        {
            /// <summary>
            /// Not localized; it goes in front of the envoy's last name segment in
            /// TemplateLayerName, so an envoy whose name ends in Foo gets the layer name
            /// "[Comp]Foo".
            /// </summary>
            private static readonly string ComponentLayerPrefix = Core.LocalizationHelpers.NotLocalized("[Comp]");

            /// <summary>
            /// Decides both which lookup CurrentComponentDefinition uses and whether the icon
            /// observer is attached.
            /// </summary>
            private bool IsBoundToReferenceComponent => AssociatedEnvoy.IsAssociatedWithByReferenceRoot();

            private ComponentDefinition CurrentComponentDefinition
            {
                get
                {
                    if (IsBoundToReferenceComponent)
                    {
                        return AssociatedEnvoy.GetAssociatedComponentDefinition();
                    }
                    else
                    {
                        // Outside a by-reference root, the definition must already be loaded and
                        // have an icon; either failure throws instead of returning null, so
                        // callers such as IconLayers can use Icon directly.
                        var componentDefinition = AssociatedEnvoy.ReferenceDefinition as ComponentDefinition;
                        if (componentDefinition == null)
                        {
                            throw new System.InvalidOperationException("Component fails to load. " + DefinitionNotLoadedMessage + DebugInfo);
                        }
                        if (componentDefinition.Icon == null)
                        {
                            throw new System.InvalidOperationException("Component icon is missing.\n" + DebugInfo);
                        }

                        return componentDefinition;
                    }
                }
            }

            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                if (ShouldDisplay && !IsBoundToReferenceComponent)
                {
                    CurrentComponentDefinition.Icon.AddObserver(this);
                }
            }

            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                // Uses the same condition as OnModelLoaded, so only an observer that was added is
                // removed; the base call runs after unregistering.
                if (ShouldDisplay && !IsBoundToReferenceComponent)
                {
                    CurrentComponentDefinition.Icon.RemoveObserver(this);
                }
                base.OnModelClosing(associatedEnvoy);
            }

            #region IIconLayerProvider Members

            /// <inheritdoc/>
            public override IEnumerable<IconTemplateModel> IconLayers
            {
                get
                {
                    // Exactly one layer is produced; because this is an iterator, the definition
                    // lookup and its exceptions happen only when the sequence is enumerated.
                    yield return CurrentComponentDefinition.Icon.GenerateIconTemplateModel(TemplateLayerName);
                }
            }

            /// <inheritdoc/>
            public override bool ShouldDisplay => AssociatedEnvoy.Name != DefaultComponentHelpers.DefaultComponentName;

            /// <inheritdoc/>
            public override string TemplateLayerName => ComponentLayerPrefix + AssociatedEnvoy.Name.Last;
            #endregion
        }
    }
}
