/*
 * A nested provider gives TextCodeCodeSnippetProvider a root folder holding one child folder with
 * two snippet paths, and the test reads the adapted tree back through the editor's
 * ICodeSnippetFolder interface. It checks that folder names and nesting carry over, that only one
 * of the two paths yields a snippet, and that the snippet can be found by its shortcut from the
 * root.
 */
using NationalInstruments.Restricted.TextCode.Text.AutoCompletion;
using NationalInstruments.TextCode.Text.AutoCompletion;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// The language's snippet tree as the editor offers it: the language's folders with the snippets read from the
    /// resources they name (a name that is no resource is skipped).
    /// </summary>
    public class CodeSnippetProviderTests
    {
        private sealed class LanguageSnippets : ITextCodeCodeSnippetProvider
        {
            public ITextCodeCodeSnippetFolder CodeSnippetRootFolder { get; } = CreateRoot();

            /// <summary>
            /// Hands back the shortcut range unchanged; the test never triggers a snippet.
            /// </summary>
            public TextSnapshotRange TriggerCodeSnippetForOffset(TextSnapshotRange shortcutRange) => shortcutRange;

            private static ITextCodeCodeSnippetFolder CreateRoot()
            {
                var loops = new TextCodeCodeSnippetFolder("loops");
                loops.CodeSnippetPaths.Add("Loops.snippet");
                // Expected to yield no item, since the folder must end up with a single snippet.
                loops.CodeSnippetPaths.Add("NoSuchResource.snippet");
                var root = new TextCodeCodeSnippetFolder("root");
                root.ChildFolders.Add(loops);
                return root;
            }
        }

        [Fact]
        public void SnippetFoldersMirrorTheLanguageFoldersWithTheSnippetsOfTheirResources()
        {
            ICodeSnippetFolder root = new TextCodeCodeSnippetProvider(new LanguageSnippets()).RootFolder;

            Assert.Equal("root", root.Name);
            Assert.Empty(root.Items);
            ICodeSnippetFolder loops = Assert.Single(root.Folders);
            Assert.Equal("loops", loops.Name);
            ICodeSnippetMetadata snippet = Assert.Single(loops.Items);
            Assert.Equal("for", snippet.Shortcut);
            Assert.Equal(CodeSnippetTypes.Expansion, snippet.SnippetTypes);
            // With true, the lookup from the root reaches into the child folder, and the very same
            // metadata object must come back.
            Assert.Same(snippet, root.FindItemByShortcut("for", true));
        }
    }
}
