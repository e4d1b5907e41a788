/*
 * Supplies icon layers for a type definition's envoy. The factory creates a provider service that,
 * when the host supports object-oriented programming, looks up a displayable parent icon provider
 * on attach and observes that provider's envoy until detach. The IconLayers getter joins the
 * parent's single layer with clones of the template layers from the type definition's own icon
 * model, read under a model read lock. TemplateLayerName puts a class marker in front of the last
 * segment of the envoy's name.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>Factory for defining a GTypeDefinitionIconProvider used to generate icons for a TypeDefinition.</summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    public class GTypeDefinitionIconProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Result <see cref="EnvoyService"/> will let the related envoys provide icon layers.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new GTypeDefinitionIconProviderService();
        }

        private sealed class GTypeDefinitionIconProviderService : IconLayerProviderService
        {
            /// <summary>
            /// Envoy of the parent icon provider found on attach; it stays null when
            /// object-oriented programming is unsupported or no displayable parent exists, and then
            /// FindParentEnvoyIconService searches again on each call.
            /// </summary>
            private Envoy _parentIconServiceEnvoy;
            private const string ClassLayerPrefix = "[Class]";
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                if (associatedEnvoy.Host.IsObjectOrientedProgrammingSupported())
                {
                    var parentIconService = FindParentEnvoyIconService();
                    if (parentIconService != null)
                    {
                        _parentIconServiceEnvoy = parentIconService.AssociatedEnvoy;
                        _parentIconServiceEnvoy.AddObserver(this);
                    }
                }
            }

            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                // The same host check as OnAttached, plus the null check, means RemoveObserver
                // runs only on an envoy that AddObserver was called on.
                if (AssociatedEnvoy.Host.IsObjectOrientedProgrammingSupported() && _parentIconServiceEnvoy != null)
                {
                    _parentIconServiceEnvoy.RemoveObserver(this);
                    _parentIconServiceEnvoy = null;
                }
                base.OnDetaching(associatedEnvoy);
            }

            /// <summary>
            /// With no cached parent envoy, searches the providers inherited from the referencing
            /// envoy; otherwise queries the cached envoy. Either way it takes the first provider
            /// whose ShouldDisplay is true, or null if there is none.
            /// </summary>
            private IIconLayerProvider FindParentEnvoyIconService()
            {
                if (_parentIconServiceEnvoy == null)
                {
                    return AssociatedEnvoy.ElementServices.ReferencingEnvoy.QueryInheritedService<IIconLayerProvider>().FirstOrDefault(s => s.ShouldDisplay);
                }
                return _parentIconServiceEnvoy.QueryService<IIconLayerProvider>().FirstOrDefault(s => s.ShouldDisplay);
            }
            
            /// <summary>The icon layers that this provider exports</summary>
            public override System.Collections.Generic.IEnumerable<IconTemplateModel> IconLayers
            {
                get
                {
                    // Ask the type definition's icon model for its layers.
                    var modelLayers = new System.Collections.Generic.List<IconTemplateModel>();

                    var parentIconService = FindParentEnvoyIconService();
                    if (parentIconService != null)
                    {
                        // Exactly one parent layer is expected; only the first is added, and
                        // FirstOrDefault adds null if the parent has no layers.
                        Log.AssertAreEqual(2760447069, 1, parentIconService.IconLayers.Count(), "Component have more than one icon layer.\n");
                        modelLayers.Add(parentIconService.IconLayers.FirstOrDefault());
                    }

                    var typedef = AssociatedEnvoy.QueryService<IMethodCallTarget>().FirstOrDefault();
                    Log.AssertIsNotNull(832750061, typedef, "typedefCacheService != null");
                    // Layers from the definition's own icon model are added only once the
                    // method-call target reports Initialized.
                    if (typedef.Initialized)
                    {
                        System.Collections.Generic.IList<IconTemplateModel> iconLayers;
                        // The read lock is held only while the component list is copied with
                        // ToList; cloning happens after the lock is released.
                        using (typedef.IconModel.Model.AcquireModelReadLock())
                        {
                            iconLayers = typedef.IconModel.Model.Components.OfType<IconTemplateModel>().ToList();
                        }

                        foreach (var layerModel in iconLayers)
                        {
                            // Each layer is cloned into this service's Host rather than returned
                            // directly from the definition's icon model.
                            modelLayers.Add((IconTemplateModel)layerModel.CloneElement(this.Host));
                        }
                    }

                    return modelLayers;
                }
            }

            /// <summary>Provides the name to give the temporary layer</summary>
            public override string TemplateLayerName
            {
                get
                {
                    // For example, an envoy whose name ends in the segment "Motor" gives
                    // "[Class]Motor".
                    return ClassLayerPrefix + AssociatedEnvoy.Name.Last;
                }
            }

        }
    }
}
