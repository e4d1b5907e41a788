namespace NationalInstruments.Design
{
    // Written new: how a view model's element is deleted by the delete command (309's, 295's and 341's view models delete
    // more or otherwise).
    public partial class ElementViewModel
    {
        /// <summary>Deletes the element: by default it is taken from its owner.</summary>
        /// <param name="context">The delete the view model is part of.</param>
        public virtual void Delete(IDeleteContext context)
        {
            Element?.Owner?.RemoveComponent(Element);
        }
    }
}
