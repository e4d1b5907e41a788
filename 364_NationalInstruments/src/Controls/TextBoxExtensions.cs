using System;
using System.Windows;
using System.Windows.Controls;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Small helpers that wrap TextBox members as extension methods.
    /// </summary>
    public static class TextBoxExtensions
    {
        /// <summary>
        /// Invokes GetText
        /// </summary>
        /// <param name="textBox">The source textbox</param>
        /// <returns>The text contained in the textbox</returns>
        public static string GetText(this TextBox textBox)
        {
            return textBox.Text;
        }

        /// <summary>
        /// Invokes SetText
        /// </summary>
        /// <param name="textBox">The source textbox</param>
        /// <param name="text">The text</param>
        public static void SetTextValue(this TextBox textBox, string text)
        {
            textBox.Text = text;
        }

        /// <summary>
        /// Returns the next index, assuming single line textbox or multiline with snap to closest char = false
        /// </summary>
        /// <param name="textBox">The source textbox</param>
        /// <param name="point">The point of interest</param>
        /// <returns>The character index of a given point</returns>
        public static int GetCharacterIndexFromPoint(this TextBox textBox, Point point)
        {
            // Snapping to the closest character avoids the -1 result for points outside any
            // character; Math.Max still clamps any negative result to 0, so callers always get a
            // usable index.
            int result = textBox.GetCharacterIndexFromPoint(point, true);
            return Math.Max(0, result);
        }
    }
}
