using System.Windows;

// Written new (declared in no part): the view model of a text element as its text view reads it (267's text-code
// variable view model implements it).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of an element that shows a text: whether the text takes returns and tabs, its alignment and margin,
    /// whether it is read-only, the text, and the text set in a transaction.
    /// </summary>
    public interface ITextContentElementViewModel
    {
        /// <summary>Gets whether the text takes returns.</summary>
        bool AcceptsReturn { get; }

        /// <summary>Gets whether the text takes tabs.</summary>
        bool AcceptsTab { get; }

        /// <summary>Gets the alignment of the text in its content.</summary>
        TextAlignment TextContentTextAlignment { get; }

        /// <summary>Gets the horizontal alignment of the text.</summary>
        HorizontalAlignment TextHorizontalAlignment { get; }

        /// <summary>Gets whether the text is read-only.</summary>
        bool IsReadOnly { get; }

        /// <summary>Gets or sets the text, set in a transaction.</summary>
        string TransactedText { get; set; }

        /// <summary>Gets or sets the text.</summary>
        string Text { get; set; }

        /// <summary>Gets the margin around the text.</summary>
        Thickness TextContentMargin { get; }
    }
}
