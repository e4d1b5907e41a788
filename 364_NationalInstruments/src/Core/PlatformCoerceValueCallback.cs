using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Corrects a value before a platform dependency property takes it.
    /// </summary>
    public delegate object PlatformCoerceValueCallback(DependencyObject d, object baseValue);
}
