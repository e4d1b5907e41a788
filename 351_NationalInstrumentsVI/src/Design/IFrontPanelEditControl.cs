using NationalInstruments.PanelRuntime;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interface for views that are used for editing Front Panels.
    /// </summary>
    /// <remarks>
    /// The Front Panel View Element used for editing the Front Panel should implement this interface.
    /// </remarks>
    public interface IFrontPanelEditControl
    {
        /// <summary>
        /// Gets the Front Panel canvas for editing the Front Panel.
        /// </summary>
        FrontPanelCanvas FrontPanelCanvas { get; }
    }
}
