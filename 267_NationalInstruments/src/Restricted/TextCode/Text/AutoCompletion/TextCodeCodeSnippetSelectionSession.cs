/*
 * Customizes the snippet selection popup: the base class builds the selector control, then this
 * override gives it a fixed background brush, a fixed border brush and a one-unit border on every
 * side, each color parsed from an ARGB hex string.
 */
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Represents a code snippet selection session for the TextCodeEditor
    /// </summary>
    internal class TextCodeCodeSnippetSelectionSession : CodeSnippetSelectionSession
    {
        /// <inheritdoc />
        protected override IntelliPromptCodeSnippetSelector CreatePopupContent()
        {
            var control = base.CreatePopupContent();
            control.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFE4EDF4"));
            control.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF1E95ED"));
            control.BorderThickness = new Thickness(1, 1, 1, 1);
            return control;
        }
    }
}
