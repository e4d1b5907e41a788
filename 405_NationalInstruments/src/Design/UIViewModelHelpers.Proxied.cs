namespace NationalInstruments.Design
{
    // Written new: part 318's LabelViewModel binds its view to its owner's control.
    public static partial class UIViewModelHelpers
    {
        /// <summary>Gets the control a visual view model made for its model, or null.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The control.</returns>
        public static object GetProxiedElement(IUIViewModel viewModel)
        {
            return (viewModel as VisualViewModel)?.ProxiedElement;
        }
    }
}
