using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation; 094 holds an older form over FrameworkElement): the in-place
    // text editing contract of a designer's view models, which part 318's LabelViewModel implements and the designer's
    // text tool (TextToolViewModel) edits through.

    /// <summary>
    /// A view model whose text is edited in place: the text tool asks <see cref="CanEditText"/>, gets the visual to edit
    /// from <see cref="EditText(PlatformVisual)"/>, pushes the typed text through <see cref="SetText"/> and ends the edit
    /// with <see cref="FinishEdit"/>.
    /// </summary>
    public interface ITextEditable
    {
        /// <summary>Gets where the text is highlighted when the editor starts.</summary>
        TextEntryStartPosition HighlightStartPosition { get; }

        /// <summary>Gets whether the text of a visual can be edited now.</summary>
        bool CanEditText(PlatformVisual source);

        /// <summary>Starts the edit of a visual's text; returns the visual whose text is edited, or the null visual.</summary>
        PlatformVisual EditText(PlatformVisual source);

        /// <summary>Starts the edit that a navigation from <paramref name="source"/> leads to; returns the visual edited, or the null visual.</summary>
        PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate);

        /// <summary>Adapts the text box the editor shows.</summary>
        void CustomizeTextBox(PlatformVisual box);

        /// <summary>Gets the text of the edited visual.</summary>
        string GetText(PlatformVisual source);

        /// <summary>Shows the typed text on the edited visual.</summary>
        void SetText(PlatformVisual source, string value);

        /// <summary>Ends the edit; returns whether the edit was kept.</summary>
        bool FinishEdit(PlatformVisual source, TextEntryEditResult result);
    }

    /// <summary>Where the text is highlighted when a text editor starts.</summary>
    public enum TextEntryStartPosition
    {
        /// <summary>All the text is selected.</summary>
        SelectAllText,

        /// <summary>Nothing is selected; the caret stands at the beginning of the text (309's type definition names).</summary>
        Beginning,
        /// <summary>Nothing is selected; the caret stands at the end of the current text (362's tab item headers).</summary>
        CurrentText,
        /// <summary>The last word of the text is selected (362's hyperlink text).</summary>
        SelectLastWord,
    }

    /// <summary>Where a text edit goes next.</summary>
    public enum TextEditorNavigation
    {
        /// <summary>To the next visual (Tab).</summary>
        NextVisual,

        /// <summary>To the previous visual (Shift+Tab).</summary>
        PreviousVisual,
        /// <summary>To the visual above (the Up arrow; 362's tab item headers).</summary>
        Up,
        /// <summary>To the visual below (the Down arrow; 362's tab item headers).</summary>
        Down,

        // Plain values 362's radio button group names (no behaviour of their own here).
        /// <summary>362's radio button group.</summary>
        ResizeEditing,

        /// <summary>362's radio button group.</summary>
        StandardInlineEditing,

        /// <summary>To the next visual: the name 267's text-code variables use for <see cref="NextVisual"/>.</summary>
        Next = NextVisual,

        /// <summary>To the previous visual: the name 267's text-code variables use for <see cref="PreviousVisual"/>.</summary>
        Previous = PreviousVisual,

        // Plain values 267's text-code variables name beside Next and Previous (no behaviour of their own here).
        /// <summary>The other key for the next visual (267's text-code variables).</summary>
        AlternateNext = 6,

        /// <summary>The other key for the previous visual (267's text-code variables).</summary>
        AlternatePrevious = 7,

        /// <summary>The Enter key (267's text-code variables add a new one).</summary>
        Enter = 8,

        /// <summary>A double click (351's stacked structure selector starts its edit on it or on <see cref="Enter"/>).</summary>
        DoubleClick,
    }

    /// <summary>How a text edit ended.</summary>
    public enum TextEntryEditResult
    {
        /// <summary>The typed text is committed.</summary>
        CommitEdit,

        /// <summary>The edit is cancelled.</summary>
        CancelEdit,

        /// <summary>The edit is cancelled (the name 341's, 351's and 362's text editors use).</summary>
        Cancel = CancelEdit,
    }
}
