using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: a panel model replaced by another (a control by one of another type) passes its components on when
    // the panel that holds it says so (IUIModelReplacementService.ShouldTransferComponents); 362's graph and selector
    // models narrow what passes (TransferComponents).
    public abstract partial class UIModel
    {
        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            var replacementService = GetSelfAndAncestors().OfType<IUIModelReplacementService>().FirstOrDefault();
            if (destination is UIModel replacement && replacementService != null && replacementService.ShouldTransferComponents(this, replacement))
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
