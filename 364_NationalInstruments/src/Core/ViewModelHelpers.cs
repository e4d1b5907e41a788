namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for view models and the visuals that present them.
    /// </summary>
    public static class ViewModelHelpers
    {
        /// <summary>
        /// Finds the visual that presents the view model: its own view or, while it has none, that of its nearest
        /// parent view model; NullVisual when none has a view.
        /// </summary>
        public static PlatformVisual FindView(IViewModel viewModel)
        {
            for (var current = viewModel; current != null; current = current.ParentViewModel)
            {
                if (current.View != PlatformVisual.NullVisual)
                    return current.View;
            }
            return PlatformVisual.NullVisual;
        }
    }
}
