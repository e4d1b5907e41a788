namespace NationalInstruments.X3.Base.View
{
    using System.Windows;

    /// <summary>
    /// Interface for content that would like to have some changes made to the ToolChildWindow shell that
    /// wraps the inner content - setting modality, description, etc.
    /// </summary>
    public interface IToolChildWindowContent
    {
        /// <summary>
        /// Called by the ToolChildWindowControl so the content can make changes to the
        /// appearance of the child window.
        /// </summary>
        /// <param name="childWindow">The child window</param>
        void SetupContent(ToolChildWindow childWindow);

        /// <summary>
        /// Gets the modality state.
        /// </summary>
        /// <value>The modality state.</value>
        ModalityState ModalityState { get; }
    }
}
