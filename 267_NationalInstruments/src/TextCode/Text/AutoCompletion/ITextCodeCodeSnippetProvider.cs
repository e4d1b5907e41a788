using QuaneniaSoftware.Text;

namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides an interface for inserting code snippets when a user types a shortcut word.
    /// </summary>
    /// <remarks>The <see cref="Properties.TextCodeSourceCodeEditor.CodeSnippetRootFolders">CodeSnippetRootFolders</see> property returns an implementation of this interface. The editor calls the <see cref="TriggerCodeSnippetForOffset">TriggerCodeSnippetForOffset</see> method when the user types a shortcut for a code snippet. The method should return a valid text range, or a null value if the code snippet is not found.</remarks>
    public interface ITextCodeCodeSnippetProvider
    {
        /// <summary>
        /// Gets the root of the existing code snippet hierarchy.
        /// </summary>
        ITextCodeCodeSnippetFolder CodeSnippetRootFolder{get;}

        /// <summary>
        /// Triggers a code snippet for the specified shortcut text range.
        /// </summary>
        /// <param name="shortcutRange">The <see cref="TextSnapshotRange">TextSnapshotRange</see> where the user typed the keyboard shortcut for the code snippet.</param>
        /// <returns>A text range containing the keyboard shortcut that triggered the code snippet; a null value if the code snippet was not found.</returns>
        TextSnapshotRange TriggerCodeSnippetForOffset(TextSnapshotRange shortcutRange);
    }
}
