using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): the providers of the icon layers a definition gives the
    // icons of what derives from it or stands in it (309's types, 259's and 390's components, 295's libraries).

    /// <summary>
    /// Gives the icon layers (template layers, <see cref="IconTemplateModel"/>) that an envoy's definition lends to the
    /// icons of the definitions under it.
    /// </summary>
    public interface IIconLayerProvider
    {
        /// <summary>Gets the envoy whose definition gives the layers.</summary>
        Envoy AssociatedEnvoy { get; }

        /// <summary>Gets the layers, bottom first.</summary>
        IEnumerable<IconTemplateModel> IconLayers { get; }

        /// <summary>Gets whether the layers are shown on the icons under the envoy.</summary>
        bool ShouldDisplay { get; }

        /// <summary>Gets the name the layer of the envoy's own icon goes by.</summary>
        string TemplateLayerName { get; }
    }

    /// <summary>
    /// The base of the envoy services that provide icon layers: it observes the definition's icon (and the provider it
    /// inherits layers from) and tells a change of them as a change of the icon layer, on the envoy, in the transaction
    /// that made it.
    /// </summary>
    public abstract class IconLayerProviderService : EnvoyService, IIconLayerProvider, IModelObserver
    {
        /// <summary>The name of the property whose change tells that an icon layer changed.</summary>
        public const string IconLayerPropertyName = "IconLayer";

        /// <inheritdoc />
        public abstract IEnumerable<IconTemplateModel> IconLayers { get; }

        /// <inheritdoc />
        public virtual bool ShouldDisplay => true;

        /// <inheritdoc />
        public abstract string TemplateLayerName { get; }

        /// <summary>Gets the text that tells, in an error, that the envoy's definition is not loaded.</summary>
        protected string DefinitionNotLoadedMessage => "The definition of " + AssociatedEnvoy?.Name + " is not loaded.\n";

        /// <summary>Gets the text that names the envoy and its state, for errors.</summary>
        protected string DebugInfo => "Envoy: " + AssociatedEnvoy?.Name + ", model definition type: " + AssociatedEnvoy?.ModelDefinitionType
            + ", definition loaded: " + (AssociatedEnvoy?.ReferenceDefinition != null) + "\n";

        /// <inheritdoc />
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var envoy = AssociatedEnvoy;
            if (envoy == null || transactionItem == null)
            {
                return;
            }
            var layerOfInheritedProvider = modelElement is Envoy && propertyName == IconLayerPropertyName && modelElement != envoy;
            if (layerOfInheritedProvider || CheckIfUserIconModificationStarts(modelElement, transactionItem))
            {
                // In the envoy's open transaction; outside one the observers of the envoy are told at once.
                var recruiter = envoy.TransactionRecruiter;
                if (envoy.TransactionManager?.IsTransacting == true)
                {
                    recruiter.EnlistPropertyChanged(envoy, IconLayerPropertyName);
                }
                else
                {
                    using (recruiter.DisableTransactionRecording())
                    {
                        recruiter.EnlistPropertyChanged(envoy, IconLayerPropertyName);
                    }
                }
            }
        }

        /// <inheritdoc />
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public virtual bool ModelDetached(Element modelElement)
        {
            return false;
        }

        /// <summary>
        /// Gets whether a change is a change of the definition's icon that its layer shows: a change of the icon's image
        /// (see <see cref="Icon.Image"/>).
        /// </summary>
        /// <param name="modelElement">The element that changed.</param>
        /// <param name="transactionItem">The item that made the change.</param>
        /// <returns>Whether the icon's layer changed.</returns>
        protected virtual bool CheckIfUserIconModificationStarts(Element modelElement, TransactionItem transactionItem)
        {
            return modelElement is Icon && transactionItem?.TargetElement is Icon && transactionItem.PropertyName == nameof(Icon.Image);
        }
    }
}
