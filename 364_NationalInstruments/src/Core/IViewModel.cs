namespace NationalInstruments.Core
{
    /// <summary>
    /// The view model behind a visual.
    /// </summary>
    public interface IViewModel
    {
        /// <summary>
        /// Gets the model that this view model presents.
        /// </summary>
        object Model { get; }

        /// <summary>
        /// Gets the visual that presents this view model.
        /// </summary>
        PlatformVisual View { get; }

        /// <summary>
        /// Gets the view model that holds this one, or null at the root.
        /// </summary>
        IViewModel ParentViewModel { get; }
    }
}
