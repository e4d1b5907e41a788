using NationalInstruments.SourceModel;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// A new JS library document's definition: its dependencies text box starts with the default script tags of the
    /// library's string table (JSLibraryStrings.DefaultDependenciesTextBoxText).
    /// </summary>
    public class JSLibraryDefinitionTests
    {
        [Fact]
        public void ANewLibraryStartsWithTheDefaultScriptDependencies()
        {
            var library = JSLibraryDefinition.Create(ElementCreateInfo.ForNew);

            Assert.Contains("<script src=\"jquery-3.5.1.min.js\"></script>", library.ScriptAndLinkDependencies);
        }
    }
}
