namespace NationalInstruments.SourceModel
{
    // Written new: an element whose Components list is computed rather than held in an owner collection (the system
    // model's catalog lists the items it built) makes itself their owner, so its items find it among their ancestors.
    public abstract partial class Element
    {
        /// <summary>
        /// Makes this element the owner of a component that its own computed <see cref="Components"/> list holds; the
        /// component attaches to this element's tree.
        /// </summary>
        /// <param name="component">The component.</param>
        protected void AdoptComponent(Element component)
        {
            component.SetOwner(this);
        }
    }
}
