namespace NationalInstruments.MocCommon.Design
{
    using Shell;
    using NationalInstruments.Design;

    /// <summary>
    /// View model for the diagramming experience.
    /// </summary>
    public class DiagramDocumentEditControlViewModel : DocumentEditControlViewModel
    {
        /// <summary>
        /// Creates the designer layout behavior provided by the host MVVM framework.
        /// </summary>
        /// <returns>
        /// A designer layout behavior instance for the framework that the control view model
        /// is associated with.
        /// </returns>
        protected override IDesignerLayoutBehavior CreateDesignerLayoutBehavior()
        {
            // Diagram editors use wire-aware layout instead of the default designer layout.
            return new WireDesignerLayoutBehavior();
        }
    }
}
