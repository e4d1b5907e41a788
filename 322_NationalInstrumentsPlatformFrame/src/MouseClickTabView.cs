using System.Windows.Controls;

// Written new: the Diagnostics window's markup places it and no part declares it; nothing tells more of it than its
// name, so it is a plain tab view whose tabs a mouse click selects.
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// A tab view of the Diagnostics window.
    /// </summary>
    public class MouseClickTabView : TabControl
    {
    }
}
