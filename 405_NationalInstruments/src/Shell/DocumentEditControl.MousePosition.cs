using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>The pointer's position over the edit control.</summary>
    public partial class DocumentEditControl
    {
        /// <summary>Gets the pointer's current position relative to the edit control (read from the mouse device).</summary>
        /// <returns>The position.</returns>
        public UIPosition GetCurrentMousePosition()
        {
            return UIPosition.GetCurrentMousePosition(new PlatformVisual(this));
        }
    }
}
