using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy object for PictureDisplay.
    /// </summary>
    [HasLocalizableResources("PictureDisplayProxy")]
    public class PictureDisplayProxy  : ControlProxy
    {
    }
}
