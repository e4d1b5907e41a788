using System.Windows.Input;

namespace NationalInstruments.Core.TestUtilities
{
    /// <summary>
    /// Helpers for managing keyboard stubbing in tests
    /// </summary>
    public static class KeyboardHelpersExternalHelper
    {
        /// <summary>
        /// Sets the given ModifierKeys as the keys currently pressed on the keyboard
        /// </summary>
        /// <param name="keys">ModifierKeys to set as the keys currently pressed on the keyboard</param>
        public static void SetKeyboardModifierKeys(ModifierKeys keys)
        {
            // Assigns a static member, so the stubbed keys are not scoped to the current test.
            KeyboardHelpers.StubModifierKeys = keys;
        }
    }
}
