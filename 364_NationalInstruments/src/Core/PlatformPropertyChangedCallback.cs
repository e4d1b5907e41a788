using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Called when the value of a platform dependency property changes.
    /// </summary>
    public delegate void PlatformPropertyChangedCallback(PlatformVisual d, DependencyPropertyChangedEventArgs e);
}
