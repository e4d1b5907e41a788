/*
 * Compares two ModifierKeys values flag by flag over every defined enum member. It returns true
 * only when both values have exactly the same flags set.
 */
using System;
using System.Windows.Input;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public static class ModifierKeysExtensions
    {
        /// <summary>
        /// Example: Control|Shift checked against Control returns false, because of Shift. The None
        /// member passes HasFlag for every value, so it never affects the result.
        /// </summary>
        public static bool HasAllFlags(this ModifierKeys thisMod, ModifierKeys othermods)
        {
            var all = Enum.GetValues(typeof(ModifierKeys));
            foreach (var x in all)
            {
                if ((thisMod.HasFlag((ModifierKeys)x) && !othermods.HasFlag((ModifierKeys)x))
                || (othermods.HasFlag((ModifierKeys)x) && !thisMod.HasFlag((ModifierKeys)x)))
                    return false;
            }
            return true;
        }
    }
}
