/*
 * Adapts a language-supplied snippet provider to the SyntaxEditor snippet framework. At
 * construction it builds the whole snippet folder tree by reading each listed snippet file from
 * the embedded resources of the provider's assembly. It also lets the provider adjust the range
 * that may hold a typed snippet shortcut. It creates the selection popup session and keeps the
 * latest one, so callers can ask whether it is still open.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Provides code snippets for the TextCodeEditor
    /// </summary>
    internal class TextCodeCodeSnippetProvider : CodeSnippetProvider
    {
        private readonly ITextCodeCodeSnippetProvider _codeSnippetProvider;
        private CodeSnippetSelectionSession _selectionSession;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeCodeSnippetProvider"/> class
        /// </summary>
        /// <param name="codeSnippetProvider">The <see cref="ITextCodeCodeSnippetProvider"/> how to delegate to</param>
        public TextCodeCodeSnippetProvider(ITextCodeCodeSnippetProvider codeSnippetProvider)
        {
            // Must be set before the root folder is built, because that walk reads from this
            // provider.
            _codeSnippetProvider = codeSnippetProvider;
            RootFolder = GetRootFolderFromProvider();
        }

        /// <inheritdoc />
        protected override TextSnapshotRange GetPossibleShortcutSnapshotRange(TextSnapshotOffset snapshotOffset)
        {
            // The base class finds the candidate shortcut range, and the delegate provider then
            // decides which range is actually used.
            return _codeSnippetProvider.TriggerCodeSnippetForOffset(base.GetPossibleShortcutSnapshotRange(snapshotOffset));
        }

        /// <inheritdoc />
        protected override ICodeSnippetSelectionSession CreateSelectionSession(ICodeSnippetFolder rootFolder, CodeSnippetTypes snippetType)
        {
            var session = new TextCodeCodeSnippetSelectionSession();
            // Surround-with sessions get the surround label, and every other snippet type gets the
            // insert-snippet label.
            session.Label = QuaneniaSoftware.Products.SyntaxEditor.SR.GetString(snippetType == CodeSnippetTypes.SurroundsWith
                ? QuaneniaSoftware.Products.SyntaxEditor.SRName.UIIntelliPromptCodeSnippetSelectorSurroundWithText
                : QuaneniaSoftware.Products.SyntaxEditor.SRName.UIIntelliPromptCodeSnippetSelectorInsertSnippetText);
            session.RootFolder = rootFolder;
            // Only the most recently created session is kept; IsSessionOpen reports false until
            // one has been created.
            _selectionSession = session;
            return session;
        }

        internal bool IsSessionOpen()
        {
            return _selectionSession != null && _selectionSession.IsOpen;
        }

        private ICodeSnippetFolder GetRootFolderFromProvider()
        {
            var rootTextCodeCodeSnippetFolder = _codeSnippetProvider.CodeSnippetRootFolder;
            return GetFolder(rootTextCodeCodeSnippetFolder);
        }

        private ICodeSnippetFolder GetFolder(ITextCodeCodeSnippetFolder textCodeCodeSnippetFolder)
        {
            var folder = new CodeSnippetFolder(textCodeCodeSnippetFolder.Name);

            var serializer = new CodeSnippetSerializer();
            foreach (var snippetPath in textCodeCodeSnippetFolder.CodeSnippetPaths)
            {
                // Paths are resource names in the assembly that defines the provider's runtime
                // type; a path with no matching resource gives a null stream and is skipped
                // without error.
                using (var stream = _codeSnippetProvider.GetType().Assembly.GetManifestResourceStream(snippetPath))
                {
                    if (stream != null)
                    {
                        var codeSnippets = serializer.LoadFromStream(stream);
                        if (codeSnippets != null)
                        {
                            foreach (var codeSnippet in codeSnippets)
                            {
                                folder.Items.Add(codeSnippet);
                            }
                        }
                    }
                }
            }

            foreach (var textCodeCodeSnippetChildFolder in textCodeCodeSnippetFolder.ChildFolders)
            {
                // The recursion copies the provider's folder hierarchy, so each child folder sits
                // at the same depth as in the provider.
                folder.Folders.Add(GetFolder(textCodeCodeSnippetChildFolder));
            }

            return folder;
        }
    }
}
