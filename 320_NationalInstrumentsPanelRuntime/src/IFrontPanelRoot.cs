using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Defines the root of an instance of a LabVIEW NXG panel.
    /// </summary>
    public interface IFrontPanelRoot
    {
        /// <summary>
        /// Returns the UI Element to be loaded as content inside an owner.
        /// </summary>
        FrameworkElement VisualObject { get; }

        /// <summary>
        /// Searches all distinct control roots within this hierarchy for the control
        /// with the given uint ID.
        /// </summary>
        /// <param name="controlId">The id of the control</param>
        /// <returns>The control with the given ID</returns>
        DependencyObject FindControl(uint controlId);

        /// <summary>
        /// Instructs the Panel Root that execution is being aborted, and to do cleanup as needed.
        /// </summary>
        void ExecutionCompleted();
    }
}
