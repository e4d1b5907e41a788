using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the start and end of an interactive operation on a visual view model, which part 318's HTML view
    // models override to tell the panel's page about the user's interaction, and whether the view is being given the
    // model's properties as it is made (the HTML view models send no property to the page then).
    public partial class VisualViewModel
    {
        /// <summary>
        /// Gets whether the view (the proxied object) is being given the model's properties as it is made.
        /// </summary>
        protected bool IsInitializingProxiedObject { get; private set; }

        /// <summary>
        /// Called when an interactive operation of the given kind starts on this view model.
        /// </summary>
        public virtual void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
        }

        /// <summary>
        /// Called when an interactive operation of the given kind ends on this view model.
        /// </summary>
        public virtual void EndInteractiveOperation(InteractiveOperationKind kind)
        {
        }
    }
}
