using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: a panel model replaced by another (a control by one of another type, Content.Replace) passes what
    // the panel that holds it hands on (IUIModelReplacementService.TransferProperties: the bindings, name, direction;
    // with the options of the replacement, as 318's update from a control definition sets them) and its components
    // when the panel says so (ShouldTransferComponents); 362's graph and selector models narrow what passes
    // (TransferComponents).
    public abstract partial class UIModel
    {
        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            var replacementService = GetSelfAndAncestors().OfType<IUIModelReplacementService>().FirstOrDefault();
            if (!(destination is UIModel replacement) || replacementService == null)
            {
                return;
            }
            if (options?.Reason == PropertyTransferReason.Replace)
            {
                replacementService.TransferProperties(this, replacement, options.QueryService<IUIModelReplacementOptions>().FirstOrDefault());
            }
            if (replacementService.ShouldTransferComponents(this, replacement))
            {
                TransferComponents(destination);
            }
        }

        /// <summary>Moves this model's panel model components into the model that replaces it.</summary>
        /// <param name="destination">The replacement.</param>
        protected virtual void TransferComponents(Content destination)
        {
            foreach (var component in Components.OfType<UIModel>().ToList())
            {
                RemoveComponent(component);
                destination.AddComponent(component);
            }
        }
    }
}
