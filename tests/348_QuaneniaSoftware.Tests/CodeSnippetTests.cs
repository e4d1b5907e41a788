using System.IO;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Xunit;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Tests
{
    /// <summary>
    /// The text-code editor's snippet folders: snippets read from their XML (as the language's snippet provider reads them)
    /// and found by shortcut through the folder tree.
    /// </summary>
    public class CodeSnippetTests
    {
        [Fact]
        public void SnippetSavedAndReadBackIsFoundByItsShortcutInASubfolder()
        {
            var snippet = new CodeSnippet { Title = "For", Shortcut = "for", CodeText = "for ($i$) { $selected$ }", CodeKind = CodeSnippetKind.MemberBody };
            snippet.Declarations.Add(new CodeSnippetObjectDeclaration { Id = "i", Type = "int", IsEditable = false });
            var serializer = new CodeSnippetSerializer();
            var stream = new MemoryStream();
            serializer.SaveToStream(stream, snippet);
            stream.Position = 0;
            var root = new CodeSnippetFolder("root");
            var loops = new CodeSnippetFolder("loops");
            root.Folders.Add(loops);
            foreach (ICodeSnippet read in serializer.LoadFromStream(stream))
                loops.Items.Add(read);

            var found = Assert.IsAssignableFrom<ICodeSnippet>(root.FindItemByShortcut("FOR", false));
            Assert.Null(root.FindItemByShortcut("FOR", true));
            Assert.Equal(CodeSnippetKind.MemberBody, found.CodeKind);
            // No snippet type was written: a text that wraps the selection makes it a surround-with snippet.
            Assert.Equal(CodeSnippetTypes.SurroundsWith, found.SnippetTypes);
            var declaration = Assert.IsType<CodeSnippetObjectDeclaration>(Assert.Single(found.Declarations));
            Assert.Equal("int", declaration.Type);
            Assert.False(declaration.IsEditable);
        }
    }
}
