
namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Specifies the size to capture when calling screen capturing methods
    /// </summary>
    public enum CapturePanelSizeOption
    {
        // Captures the panel before it is cropped or scrolled
        FullSize,

        // Captures the currently displayed portion of the panel. 
        // As the window is scrolled, different portions of the panel will be captured.
        ViewportInWindow,

        // Crops the captured panel to fit within the window.
        SmartCrop
    }
}
