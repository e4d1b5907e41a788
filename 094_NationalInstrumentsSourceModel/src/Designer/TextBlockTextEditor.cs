using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides editing support for text blocks.
    /// </summary>
    public class TextBlockTextEditor : TextEditor
    {
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="textEditable">The ITextEditable object that owns this text block.</param>
        /// <param name="adornedElement">The text block element being edited.</param>
        public TextBlockTextEditor(ITextEditable textEditable, TextBlock adornedElement)
            : base(textEditable, adornedElement)
        {

        }

        protected TextBlock TextBlock
        {
            get { return AdornedElement as TextBlock; }
        }

        protected override string AdornedElementText
        {
            get { return TextBlock.Text; }
        }

        /// <summary>
        /// Hides the text inside the text block beneath the text editor box.
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();

            // hide the text block's text as it is edited
            AdornedElementForeground = TextBlock.Foreground;
            // Records whether Foreground was set locally, so FinishEdit can clear the value
            // instead of pinning an inherited or styled brush as a local one.
            AdornedElementForegroundSet = TextBlock.ReadLocalValue(TextBlock.ForegroundProperty) != DependencyProperty.UnsetValue;

            // The text block keeps its layout while invisible, so the editor box drawn over it
            // lines up with where the text was.
            TextBlock.Foreground = Brushes.Transparent;
        }

        /// <summary>
        /// Restores the hidden text.
        /// </summary>
        public override void FinishEdit()
        {
            base.FinishEdit();

            // restore the text block's text
            if (AdornedElementForegroundSet)
            {
                TextBlock.Foreground = AdornedElementForeground;
            }
            else
            {
                TextBlock.ClearValue(TextBlock.ForegroundProperty);
            }
        }

        /// <summary>
        /// Sets text box properties to match the underlying text block.
        /// </summary>
        /// <param name="box">The text editor box.</param>
        /// <seealso cref="TextEditor.CustomizeTextBox"/>
        public override void CustomizeTextBox(TextBox box)
        {
            // A floor of 30 keeps an empty or very short text block editable; an empty block has
            // an ActualWidth of 0.
            box.MinWidth = Math.Max(TextBlock.ActualWidth, 30.0);
            box.FontSize = TextBlock.FontSize;
            box.FontFamily = TextBlock.FontFamily;
            box.TextAlignment = TextBlock.TextAlignment;
            box.TextWrapping = TextBlock.TextWrapping;
            box.Padding = TextBlock.Padding;
            // Stretch lets the box fill the adorner area set up by the base class; the base call
            // comes last so it can override these settings.
            box.HorizontalAlignment = HorizontalAlignment.Stretch;
            box.VerticalAlignment = VerticalAlignment.Stretch;

            base.CustomizeTextBox(box);
        }

        /// <summary>
        /// Returns the name of the TextBlock's Text property, "Text".
        /// </summary>
        /// <returns>"Text".</returns>
        protected override string GetPropNameForElement()
        {
            // Must match the property that ManuallySetText writes, or the edit is recorded against
            // the wrong property.
            return "Text";
        }

        /// <summary>
        /// Sets the text on the text block.
        /// </summary>
        /// <param name="value">The new text.</param>
        protected override void ManuallySetText(string value)
        {
            TextBlock.Text = value;
        }
    }
}
