using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a control that edits a front panel.
    /// </summary>
    public interface IFrontPanelEditControl
    {
        /// <summary>
        /// Gets the front panel canvas being edited.
        /// </summary>
        FrontPanelCanvas FrontPanelCanvas { get; }
    }
}
