namespace NationalInstruments.SourceModel
{
    // Written new: whether the user may delete an element (362's cursors, plots, scales and last tab refuse); the delete
    // and cut commands ask it through the element's view model (ElementViewModel.CanDelete).
    public abstract partial class Element
    {
        /// <summary>Gets whether the user may delete the element: yes by default.</summary>
        public virtual bool CanDelete => true;
    }
}
