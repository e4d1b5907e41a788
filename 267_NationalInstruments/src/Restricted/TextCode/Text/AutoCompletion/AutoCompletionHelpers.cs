/*
 * Decides whether a text change in the editor should start a word completion lookup. IsWordStart
 * accepts only a single typed character that is a letter or one of the language's extra word start
 * characters. That character must also form a whole word by itself, which is checked by moving a
 * snapshot reader to the current word's start and end. The extra characters come from the
 * auto-completion language service, reached through the editor, its document and its language.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text.AutoCompletion;
using System.Linq;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    internal static class AutoCompletionHelpers
    {
        /// <summary>
        /// This method determines whether or not a word lookup should be done, based on the editor state.
        /// </summary>
        /// <param name="e">The snapshot changed event args.</param>
        /// <returns>Whether to start completion for the given event</returns>
        internal static bool IsWordStart(this EditorSnapshotChangedEventArgs e)
        {
            ITextSnapshot snapshot = e.NewSnapshot; 
            ITextChange change = e.TextChange;
            
            // Stays empty when no provider is found, so in that case only letters can start a
            // word.
            string additionalWordStartCharacters = string.Empty;
            var autoCompletionProvider = GetAutoCompletionProvider(e);
            if (autoCompletionProvider != null)
            {
                additionalWordStartCharacters = autoCompletionProvider.AdditionalWordStartCharacters;
            }

            if (snapshot != null && change != null)
            {
                // Typing only for single operations
                if (change.Operations.Count == 1 && ReferenceEquals(change.Type, TextChangeTypes.Typing))
                {
                    // Only one operation exists here, as checked above; changes with several
                    // operations, or changes that are not typing, never start completion.
                    ITextChangeOperation operation = change.Operations[0];

                    // Single characters
                    if (operation.InsertionLength == 1)
                    {
                        // Letters and additional word start characters
                        if (char.IsLetter(operation.InsertedText[0]) ||
                            additionalWordStartCharacters.Contains(operation.InsertedText[0]))
                        {
                            ITextSnapshotReader snapshotReader = snapshot.GetReader(operation.InsertionEndOffset);
                            //  Not null
                            if (snapshotReader != null)
                            {
                                // If the reader goes to word start
                                snapshotReader.GoToCurrentWordStart();
                                // The word must begin at the inserted character: typing 'b' right
                                // after 'a' in "ab" moves the reader back to the 'a', so the
                                // offsets differ and the result is false.
                                if (snapshotReader.Offset == operation.StartOffset)
                                {
                                    // The word must also end right after the inserted character:
                                    // typing 'a' just before "bc" gives the word "abc", whose end
                                    // lies two characters past the insertion.
                                    snapshotReader.GoToCurrentWordEnd();
                                    // And reader is located at the end of the insertion
                                    if (snapshotReader.Offset == operation.InsertionEndOffset)
                                    {
                                        // Word start detected.
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Walks from event source to document to language, and returns null at the first link that
        /// is missing or of another type, such as a source that is not a SyntaxEditor.
        /// </summary>
        private static ITextCodeAutoCompletionProvider GetAutoCompletionProvider(EditorSnapshotChangedEventArgs e)
        {
            if (e != null)
            {
                var editor = e.Source as QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor;
                if (editor != null && editor.Document != null)
                {
                    var language = editor.Document.Language as TextCodeSyntaxLanguage;
                    if (language != null && language.ServiceProvider != null)
                    {
                        return language.ServiceProvider.GetLanguageService<ITextCodeAutoCompletionProvider>();
                    }
                }
            }

            return null;
        }
    }
}
