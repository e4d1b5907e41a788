using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The JS library's dependencies check (the semantic analysis transform JSLibraryMocPlugin adds, over the text box node it makes
    /// the library's non-diagram graph): only script and link tags naming .js/.css/.mjs files or URLs pass.
    /// </summary>
    public class JSLibraryDependenciesCheckTests
    {
        // HTML positions: lines from 1, columns from 0.
        [Fact]
        public async Task EachTagThatIsNotAScriptOrLinkToASupportedFileIsAnErrorAtItsLineAndColumn()
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName(new[] { string.Empty, "Lib.jsli" }), null));
            var html = "<script src=\"lib/a.js\"></script>\n<link href=\"https://example.invalid/b.css\">\n<link href=\"c.txt\">\n  <div></div>";
            root.NonDiagramGraph = new JSLibraryDependenciesTextBoxNode(root, html, Enumerable.Empty<JSLibraryDependencyData>(), null);

            await new JSLibrarySemanticAnalysisTransform().ExecuteAsync(root, new CompileCancellationToken());

            var errors = root.NonDiagramGraph.GetDfirMessages()
                .Select(m => (m.Descriptor, Line: m.Attributes.Single(a => a.Name == "line").Value, Column: m.Attributes.Single(a => a.Name == "column").Value))
                .OrderBy(e => (int)e.Line).ToList();
            Assert.Equal(2, errors.Count);
            Assert.Equal((VireoTargetErrorMessage.HtmlTagReferencingInvalidFileTypeError, (object)3, (object)0), errors[0]);
            Assert.Equal((VireoTargetErrorMessage.HtmlNonScriptAndLinkTagError, (object)4, (object)2), errors[1]);
        }
    }
}
