namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// This is used when the element should be contained in arrays.
    /// </summary>
    public interface IAllowedInHtmlArrays
    {
        /// <summary>
        /// Determines if the Model/ViewModel Pair is allowed to be in an array of its type in an HTML Context
        /// </summary>
        bool IsAllowedInArrays
        {
            // Read-only; each implementer decides this for its model and view model pair.
            get;
        }
    }
}
