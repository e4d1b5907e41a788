namespace NationalInstruments.SourceModel
{
    // Written new: the components as the element itself modifies them, which the model's subclasses override
    // with their own collection.
    public abstract partial class Element
    {
        /// <summary>
        /// Gets the components for modification; elements that don't own a component collection throw.
        /// </summary>
        protected virtual IOwnerComponentCollection ComponentsForModify => OwnedComponents;
    }
}
