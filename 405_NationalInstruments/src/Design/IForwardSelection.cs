namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): part 318's LabelViewModel forwards its selection to its owner
    // through it; the selection tool selects the target instead of the pressed view model.

    /// <summary>A view model whose selection goes to another view model.</summary>
    public interface IForwardSelection
    {
        /// <summary>Gets the view model selected in place of this one (this one itself when nothing is forwarded).</summary>
        IViewElementViewModel SelectionTargetViewModel { get; }
    }
}
