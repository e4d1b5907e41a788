/*
 * Lists the three modes that set how a front panel is sized.
 */
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    public enum FrontPanelResizeMode
    {
        FixedSize,
        ResizeToParent,
        ScaleToFit
    }
}
