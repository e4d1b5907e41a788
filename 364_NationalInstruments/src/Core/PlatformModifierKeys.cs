using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Modifier keys, with the values of the WPF <see cref="System.Windows.Input.ModifierKeys"/>.
    /// </summary>
    [Flags]
    public enum PlatformModifierKeys
    {
        None = 0,
        AlternateKey = 1,
        CommandKey = 2,
        ShiftKey = 4,
        Control = CommandKey,
        Shift = ShiftKey,
    }
}
