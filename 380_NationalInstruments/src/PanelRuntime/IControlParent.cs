namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Interface that a control with children should implement.
    /// </summary>
    public interface IControlParent
    {
        /// <summary>
        /// Returns true if the control is a container for other controls.
        /// </summary>
        bool IsControlParent { get; }
    }
}
