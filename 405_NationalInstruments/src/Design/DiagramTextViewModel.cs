using NationalInstruments.SourceModel;

// Written new: no part of this generation declares them. 309's comment view model derives from the text one; 238's,
// 341's and 351's view model providers make the wire comment one for a WireComment (341 overrides CanDetach).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a text on a diagram (a comment): its text is the model's, and a change of the model's text is
    /// told as a change of <see cref="Text"/>.
    /// </summary>
    public class DiagramTextViewModel : ViewElementViewModel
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
