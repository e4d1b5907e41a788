using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class is the front panel runtime proxy for the Rectangle.
    /// </summary>
    [HasLocalizableResources("RectangleProxy")]
    public class RectangleProxy : ShapeProxy
    {
    }
}
