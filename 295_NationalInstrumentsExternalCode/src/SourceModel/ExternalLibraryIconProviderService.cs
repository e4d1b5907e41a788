using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This service gets attached to the external library as well as the function envoy
    /// The following checks the definition of the envoys to determine what actions need to be taken when a new icon layer is provided
    /// </summary>
    public abstract class ExternalLibraryIconProviderService : IconLayerProviderService
    {
        private Envoy _parentIconServiceEnvoy;

        /// <summary>
        /// Name of external library layer prefix provides both a function or library prefix.
        /// </summary>
        protected abstract string ExternalLibraryLayerPrefix { get; }


        /// <summary>
        /// This is called when the library is dropped on the block diagram, then attach the envoy service parent's icon to the external library
        /// icon envoy. 
        /// Should always be a function or library definition.
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            var parentIconLayerProvider = FindParentEnvoyIconService();

            if (parentIconLayerProvider != null)
            {
                // Observing the parent envoy lets changes to its icon reach this service.
                _parentIconServiceEnvoy = parentIconLayerProvider.AssociatedEnvoy;
                _parentIconServiceEnvoy?.AddObserver(this);
            }
        }

        /// <summary>
        /// Once the model is loaded, observe the icon of the external library definition
        /// </summary>
        /// <param name="associatedEnvoy"></param>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            var externalLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as ExternalLibraryDefinition;
            if (externalLibraryDefinition == null)
                throw new InvalidOperationException($"External library failed to load. {DefinitionNotLoadedMessage}");
            externalLibraryDefinition.Icon.AddObserver(this);
        }
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            var externalLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as ExternalLibraryDefinition;
            // The definition may be absent at close, so the null check skips unregistering rather
            // than throwing.
            externalLibraryDefinition?.Icon.RemoveObserver(this);
            base.OnModelClosing(associatedEnvoy);
        }

        protected override void OnDetaching(Envoy associatedEnvoy)
        {
            // Unregister before clearing the field, since afterwards nothing refers to the parent
            // envoy.
            _parentIconServiceEnvoy?.RemoveObserver(this);
            _parentIconServiceEnvoy = null;
            base.OnDetaching(associatedEnvoy);
        }

        private IIconLayerProvider FindParentEnvoyIconService()
        {
            if (_parentIconServiceEnvoy == null)
            {
                // Until a parent envoy is cached, search the services inherited from the
                // referencing envoy. Afterwards query the cached envoy directly, so lookups stay
                // bound to the envoy being observed. Either way, null means no provider wants to
                // be displayed.
                return AssociatedEnvoy.ElementServices.ReferencingEnvoy
                    .QueryInheritedService<IIconLayerProvider>().FirstOrDefault(
                        iconLayerProvider => iconLayerProvider.ShouldDisplay);
            }
            return _parentIconServiceEnvoy.QueryService<IIconLayerProvider>()
                .FirstOrDefault(iconLayerProvider => iconLayerProvider.ShouldDisplay);
        }

        /// <summary>
        /// Gets the defaul external library icon.
        /// </summary>
        public override IEnumerable<IconTemplateModel> IconLayers
        {
            get
            {
                var parentIconLayerProvider = FindParentEnvoyIconService();
                if (parentIconLayerProvider != null)
                {
                    // Only the first parent layer is stacked, so any extra layers would be
                    // silently dropped. The assert flags that case.
                    Log.AssertAreEqual(0xE977DB73, 1,
                        parentIconLayerProvider.IconLayers.Count(), $"Component has more than one icon layer.\n");
                    yield return parentIconLayerProvider.IconLayers.First();
                }
                // The iterator is lazy, so this check only runs once the parent layer has already
                // been yielded. The parent layer always comes before the library's own icon.
                var externalLibraryDefinition = AssociatedEnvoy.ReferenceDefinition as ExternalLibraryDefinition;
                if (externalLibraryDefinition == null)
                    throw new InvalidOperationException(
                        $"Associated envoy was not a {nameof(ExternalLibraryDefinition)}.\n{DefinitionNotLoadedMessage}");

                yield return externalLibraryDefinition.Icon.GenerateIconTemplateModel(TemplateLayerName);
            }
        }

        /// <summary>
        /// Name of the Template layer, which defaults to the Name of the external library
        /// </summary>
        public override string TemplateLayerName => $"{ExternalLibraryLayerPrefix}{AssociatedEnvoy.Name}";

        protected override bool CheckIfUserIconModificationStarts(Element modelElement, TransactionItem transactionItem)
        {
            // This narrows the base check to transactions whose target is owned directly by an
            // external library definition.
            return base.CheckIfUserIconModificationStarts(modelElement, transactionItem)
                   && transactionItem.TargetElement.Owner is ExternalLibraryDefinition;
        }
    }
}
