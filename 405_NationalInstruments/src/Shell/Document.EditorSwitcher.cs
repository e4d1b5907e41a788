using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the icons a document is shown with and whether its window
    // shows the switcher between its editors, which documents of 212, 259/390, 260, 295, 341, 351 and 381 override and
    // read; a document that gives none has no icon of its own and shows the switcher when it has more than one editor.
    public partial class Document
    {
        /// <summary>Gets the small icon the document is shown with (in its tab and window), or the null image.</summary>
        public virtual PlatformImage SmallDocumentIcon => PlatformImage.NullImage;

        /// <summary>Gets the large icon the document is shown with, or the null image.</summary>
        public virtual PlatformImage LargeDocumentIcon => PlatformImage.NullImage;

        /// <summary>Gets when the document's window shows the switcher between its editors.</summary>
        public virtual EditorSwitcherVisibility EditorSwitcherVisibility => EditorSwitcherVisibility.BasedOnNumberOfEditors;
    }

    /// <summary>When a document's window shows the switcher between its editors.</summary>
    public enum EditorSwitcherVisibility
    {
        /// <summary>Never.</summary>
        None,

        /// <summary>When the document has more than one editor.</summary>
        BasedOnNumberOfEditors,

        /// <summary>Always.</summary>
        Visible,

        /// <summary>Always, over the whole window.</summary>
        ShowOnWholeWindow,

        /// <summary>For the editors of the unique ids the document names.</summary>
        SpecificUniqueIds,
    }
}
