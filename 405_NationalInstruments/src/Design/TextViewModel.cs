using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the view model of a free label (a TextModel), which part 318's panel edit
    // control edits in place once it placed one, part 362's control view model provider makes for a TextModel and
    // part 219's HTML text view model derives from.

    /// <summary>
    /// The view model of a free label: its view is a text block that shows the model's text, and the designer's text
    /// tool edits that text in place.
    /// </summary>
    public class TextViewModel : VisualViewModel, ITextEditable
    {
        /// <summary>Initializes a new instance of the <see cref="TextViewModel"/> class.</summary>
        /// <param name="model">The free label.</param>
        public TextViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>Gets the free label shown.</summary>
        public new TextModel Model => Element as TextModel;

        /// <inheritdoc />
        public override object CreateView()
        {
            return new TextBlock { Text = Model?.Text ?? string.Empty };
        }

        /// <summary>Starts the edit of the label's text with the text tool of its designer (nothing happens when the
        /// designer offers none).</summary>
        public void EditText()
        {
            TextToolViewModel.GetTextTool(EditControl)?.EditText(Element);
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            if (identifier == TextModel.TextSymbol && ProxiedElement is TextBlock textBlock)
            {
                textBlock.Text = value as string ?? string.Empty;
                return;
            }
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public virtual TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        /// <inheritdoc />
        public virtual bool CanEditText(PlatformVisual source)
        {
            return ProxiedElement is TextBlock;
        }

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source)
        {
            return PlatformVisual.CastToVisual(ProxiedElement);
        }

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            return EditText(source);
        }

        /// <inheritdoc />
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
        }

        /// <inheritdoc />
        public virtual string GetText(PlatformVisual source)
        {
            return Model?.Text ?? string.Empty;
        }

        /// <inheritdoc />
        public virtual void SetText(PlatformVisual source, string value)
        {
            if (Model != null)
            {
                Model.Text = value ?? string.Empty;
            }
        }

        /// <inheritdoc />
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return result != TextEntryEditResult.CancelEdit;
        }
    }
}
