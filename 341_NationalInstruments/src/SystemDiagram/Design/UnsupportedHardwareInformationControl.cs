/*
 * Declares a WPF control whose static constructor sets its default style key to its own type, so
 * its appearance comes from a theme style keyed by that type.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a node's information control.
    /// </summary>
    internal sealed class UnsupportedHardwareInformationControl : Control
    {
        static UnsupportedHardwareInformationControl()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(UnsupportedHardwareInformationControl), new FrameworkPropertyMetadata(typeof(UnsupportedHardwareInformationControl)));
        }
    }
}
