/*
 * Provides the icon layers for a shared library envoy, stacking a parent provider's icon under the
 * library's own icon. On attach, the service finds the first displayable icon provider inherited
 * by the referencing envoy and observes that provider's envoy. After the model loads, it also
 * observes the definition's Icon; closing and detaching remove these observers. IconLayers yields
 * the parent's layer, if any, then a layer generated from the definition's Icon, named with a
 * fixed prefix plus the envoy name. User icon edits count as starting only when they target an
 * element owned by the shared library definition.
 */
using System;
using System.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ExternalCode.SourceModel
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [ExcludedIfKeyword("ContentReference")]
    [BindsToModelDefinitionType("SharedLibrary", "http://www.ni.com/ExternalCode")]
    public class SharedLibraryIconProviderServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryIconProviderService();
        }

        private class SharedLibraryIconProviderService : IconLayerProviderService
        {
            /// <summary>
            /// Prefix of TemplateLayerName; an envoy named "Lib" yields the layer name "[SLI]Lib".
            /// </summary>
            private static readonly string SharedLibraryLayerPrefix = LocalizationHelpers.NotLocalized("[SLI]");

            private Envoy _parentIconServiceEnvoy;

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // _parentIconServiceEnvoy is still null at this point, so the search goes through
                // the inherited services of the referencing envoy.
                var parentEnvoyService = FindParentEnvoyIconService();
                if (parentEnvoyService != null)
                {
                    _parentIconServiceEnvoy = parentEnvoyService.AssociatedEnvoy;
                    _parentIconServiceEnvoy?.AddObserver(this);
                }
            }

            protected override void OnModelLoaded(Envoy associatedEnvoy)
            {
                base.OnModelLoaded(associatedEnvoy);

                // Loading throws when the reference definition is not a shared library, so the
                // Icon observer is only added for a real definition.
                NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition sharedLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition;
                if (sharedLibraryDefinition == null)
                {
                    throw new InvalidOperationException("Shared libray fails to load. " + DefinitionNotLoadedMessage);
                }
                sharedLibraryDefinition.Icon.AddObserver(this);
            }

            protected override void OnModelClosing(Envoy associatedEnvoy)
            {
                // Unlike loading, a missing or other definition is skipped here rather than thrown
                // on, and the observer is removed before the base closes the model.
                NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition sharedLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition;
                if (sharedLibraryDefinition != null)
                {
                    sharedLibraryDefinition.Icon.RemoveObserver(this);
                }
                base.OnModelClosing(associatedEnvoy);
            }

            protected override void OnDetaching(Envoy associatedEnvoy)
            {
                if (_parentIconServiceEnvoy != null)
                {
                    _parentIconServiceEnvoy.RemoveObserver(this);
                    _parentIconServiceEnvoy = null;
                }
                base.OnDetaching(associatedEnvoy);
            }

            /// <summary>
            /// Once a parent envoy is stored, lookups query that envoy's own services; either way
            /// the first provider with ShouldDisplay set is returned, or null if there is none.
            /// </summary>
            private IIconLayerProvider FindParentEnvoyIconService()
            {
                return _parentIconServiceEnvoy == null ?
                    // special search and filtering for a program-type SharedLibrary
                    AssociatedEnvoy.ElementServices.ReferencingEnvoy.QueryInheritedService<IIconLayerProvider>().FirstOrDefault(s => s.ShouldDisplay) :
                    // general search and filtering for dependent-type SharedLibrary
                    _parentIconServiceEnvoy.QueryService<IIconLayerProvider>().FirstOrDefault(s => s.ShouldDisplay);
            }

            public override System.Collections.Generic.IEnumerable<IconTemplateModel> IconLayers
            {
                get
                {
                    IIconLayerProvider parentEnvoyIconService = FindParentEnvoyIconService();
                    if (parentEnvoyIconService != null)
                    {
                        // The assertion expects exactly one parent layer, but only the first is
                        // yielded whatever the count.
                        Log.AssertAreEqual(3916946291U, 1, parentEnvoyIconService.IconLayers.Count(), "Component have more than one icon layer.\n");
                        yield return parentEnvoyIconService.IconLayers.FirstOrDefault();
                    }

                    // Because the getter is an iterator, this check runs only when enumeration
                    // reaches it, after any parent layer has been yielded, and the exception
                    // surfaces in the consumer's loop.
                    NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition sharedLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition;
                    if (sharedLibraryDefinition == null)
                    {
                        throw new InvalidOperationException("Invalid shared library stated detected.\n" + DefinitionNotLoadedMessage);
                    }

                    yield return sharedLibraryDefinition.Icon.GenerateIconTemplateModel(TemplateLayerName);
                    yield break;
                }
            }

            public override string TemplateLayerName => SharedLibraryLayerPrefix + AssociatedEnvoy.Name;

            /// <summary>
            /// Requires both the base condition and that the transaction's target element be
            /// directly owned by a shared library definition.
            /// </summary>
            protected override bool CheckIfUserIconModificationStarts(Element modelElement, TransactionItem transactionItem)
            {
                return base.CheckIfUserIconModificationStarts(modelElement, transactionItem)
                       && transactionItem.TargetElement.Owner is NationalInstruments.ExternalCode.SourceModel.SharedLibraryDefinition;
            }
        }
    }
}
