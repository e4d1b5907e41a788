namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that uses a fast template until it is interacted with, and that can hold on to its interactive template
    /// while it is not ready to switch back.
    /// </summary>
    public interface IInteractiveTemplateOwner
    {
        /// <summary>
        /// Gets whether the control can switch to its fast template now.
        /// </summary>
        bool CanSwitchToFastTemplateNow { get; }
    }
}
