using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A text editor that adds behavior for items in a Selector control.
    /// </summary>
    public class SelectorTextEditor : TextEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectorTextEditor"/> class.
        /// </summary>
        /// <param name="textEditable">TextEditable implementation.</param>
        /// <param name="adornedElement">The Selector to manipulate. </param>
        public SelectorTextEditor(ITextEditable textEditable, Selector adornedElement)
            : base(textEditable, adornedElement)
        {
        }

        /// <summary>
        /// Gets the text representing the selected item in the Selector.
        /// </summary>
        protected override string AdornedElementText
        {
            get
            {
                if (Selector.SelectedItem is ContentControl && ((ContentControl)Selector.SelectedItem).Content is string)
                {
                    return ((ContentControl)Selector.SelectedItem).Content as string;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the selector.
        /// </summary>
        protected Selector Selector
        {
            get { return AdornedElement as Selector; }
        }

        /// <summary>
        /// Begins the text editing. Sets the foreground to transparent while the TextBox is visible.
        /// </summary>
        public override void BeginEdit()
        {
            base.BeginEdit();

            AdornedElementForeground = Selector.Foreground;
            AdornedElementForegroundSet = Selector.ReadLocalValue(Control.ForegroundProperty) != System.Windows.DependencyProperty.UnsetValue;
            Selector.Foreground = Brushes.Transparent;
        }

        /// <summary>
        /// Finish text editing. Restores the foreground.
        /// </summary>
        public override void FinishEdit()
        {
            base.FinishEdit();

            if (AdornedElementForegroundSet)
            {
                Selector.Foreground = AdornedElementForeground;
            }
            else
            {
                Selector.ClearValue(Control.ForegroundProperty);
            }
        }

        /// <summary>
        /// Customize the TextBox so the style matches that of the adorned element.
        /// </summary>
        /// <param name="box">TextBox being shown.</param>
        public override void CustomizeTextBox(TextBox box)
        {
            box.MinWidth = Math.Max(Selector.ActualWidth, 30d);
            box.FontSize = Selector.FontSize;
            box.FontFamily = Selector.FontFamily;
            box.VerticalAlignment = Selector.VerticalAlignment;

            base.CustomizeTextBox(box);
        }

        /// <summary>
        /// Gets the name of the property that holds the edited text.
        /// </summary>
        /// <returns>The property name.</returns>
        protected override string GetPropNameForElement()
        {
            return "SelectedItemText";
        }

        /// <summary>
        /// Manually sets the text of the selected item.
        /// </summary>
        /// <param name="value">New text.</param>
        protected override void ManuallySetText(string value)
        {
            if (Selector.SelectedItem is ContentControl)
            {
                ((ContentControl)Selector.SelectedItem).Content = value;
            }
        }
    }
}
