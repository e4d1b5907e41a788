using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// Restricted helper for keyboard related functionality.
    /// </summary>
    public static class KeyboardHelpersRestrictedHelper
    {
        /// <summary>
        /// Stubs the modifier keys for this system.
        /// </summary>
        /// <param name="keys">The keys to stub for.</param>
        public static void SetKeyboardModifierKeys(ModifierKeys keys)
        {
            // The stub is a static shared value, so it affects every later modifier key read in
            // this process until it is reset.
            KeyboardHelpers.StubModifierKeys = keys;
        }
    }
}
