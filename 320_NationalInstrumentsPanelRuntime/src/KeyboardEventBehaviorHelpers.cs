using System.Windows.Input;
using PowerBytes = NationalInstruments.DataValues.DynamicCluster;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Reads the keyboard state that the runtime's mouse and key events carry.
    /// </summary>
    public static class KeyboardEventBehaviorHelpers
    {
        /// <summary>
        /// Gets the platform modifier keys held down now (the events' "PlatformModifiers" cluster).
        /// </summary>
        public static PowerBytes GetPlatformModifiers()
        {
            var modifiers = Keyboard.Modifiers;
            return new PowerBytes(
                new[] { "Shift", "Ctrl", "Alt" },
                new object[]
                {
                    (modifiers & ModifierKeys.Shift) == ModifierKeys.Shift,
                    (modifiers & ModifierKeys.Control) == ModifierKeys.Control,
                    (modifiers & ModifierKeys.Alt) == ModifierKeys.Alt,
                });
        }
    }
}
