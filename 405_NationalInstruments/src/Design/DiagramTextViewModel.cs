using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: no part of this generation declares them. 309's comment view model derives from the text one; 238's,
// 341's and 351's view model providers make the wire comment one for a WireComment (341 overrides CanDetach) and the label
// one for a DiagramLabel (309's data accessors and 381's diagram start editing a label's text with BeginTextEdit).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a text on a diagram (a comment, a label): its text is the model's, and a change of the model's
    /// text is told as a change of <see cref="Text"/>; the designer's text tool edits it over its view.
    /// </summary>
    public class DiagramTextViewModel : ViewElementViewModel, ITextEditable
    {
        /// <summary>Initializes a new instance of the <see cref="DiagramTextViewModel"/> class.</summary>
        /// <param name="text">The text on the diagram.</param>
        public DiagramTextViewModel(DiagramText text)
            : base(text)
        {
        }

        /// <summary>Gets or sets the text (the model's; setting it changes the model, in the caller's transaction).</summary>
        public string Text
        {
            get
            {
                return (Model as DiagramText)?.Text ?? string.Empty;
            }

            set
            {
                var text = Model as DiagramText;
                if (text != null)
                {
                    text.Text = value;
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == Model && propertyName == nameof(DiagramText.Text))
            {
                NotifyPropertyChanged(nameof(Text));
            }
        }

        /// <inheritdoc />
        public virtual TextEntryStartPosition HighlightStartPosition => TextEntryStartPosition.SelectAllText;

        /// <inheritdoc />
        public virtual bool CanEditText(PlatformVisual source) => !View.IsEmpty && Model is DiagramText;

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source) => View;

        /// <inheritdoc />
        public virtual PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate) => EditText(source);

        /// <inheritdoc />
        public virtual void CustomizeTextBox(PlatformVisual box)
        {
        }

        /// <inheritdoc />
        public virtual string GetText(PlatformVisual source) => Text;

        /// <inheritdoc />
        public virtual void SetText(PlatformVisual source, string value)
        {
            Text = value;
        }

        /// <inheritdoc />
        public virtual bool FinishEdit(PlatformVisual source, TextEntryEditResult result) => result != TextEntryEditResult.CancelEdit;
    }

    /// <summary>
    /// The view model of a label on a diagram (a node's name, or a free label).
    /// </summary>
    public class DiagramLabelViewModel : DiagramTextViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="DiagramLabelViewModel"/> class.</summary>
        /// <param name="label">The label.</param>
        public DiagramLabelViewModel(DiagramLabel label)
            : base(label)
        {
        }

        /// <summary>Starts the edit of the label's text with the text tool of its designer (nothing happens when the
        /// designer offers none).</summary>
        public void BeginTextEdit()
        {
            TextToolViewModel.GetTextTool(EditControl)?.EditText(Element);
        }
    }

    /// <summary>
    /// The view model of a comment attached to a wire.
    /// </summary>
    public class WireCommentViewModel : DiagramTextViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="WireCommentViewModel"/> class.</summary>
        /// <param name="comment">The comment.</param>
        public WireCommentViewModel(WireComment comment)
            : base(comment)
        {
        }

        /// <summary>Gets the comment.</summary>
        public WireComment WireComment => Model as WireComment;

        /// <summary>Gets whether the user may detach the comment from its wire (<see cref="SourceModel.WireComment.Detach"/>):
        /// yes by default.</summary>
        public virtual bool CanDetach => true;
    }
}
