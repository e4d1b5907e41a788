using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VireoTarget.JSLibrary.Design;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;
using Xunit;

namespace NationalInstruments.VireoTarget.Tests
{
    /// <summary>
    /// The JS library editor's view model (JSLibraryViewModel): a function is added, as the editor's Add function button
    /// does, in one undoable transaction with a "return" parameter and the JavaScript global it calls; the dependencies text
    /// the editor binds to is written in one undoable transaction, and its undo refreshes the editor's text.
    /// </summary>
    public sealed class JSLibraryViewModelTests : System.IDisposable
    {
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(JSLibraryEntryPoint)));

        public void Dispose() => _host.Dispose();

        // A .jsli file: the library and its envoy manager, whose root envoy is the scope of the library's functions (the
        // file type's root is a name-scoping envoy, internal to its part; an envoy of the library's type stands for it).
        private (JSLibraryDefinition, SourceFile) CreateLibraryFile()
        {
            var library = JSLibraryDefinition.Create(ElementCreateInfo.ForNew);
            var file = SourceFile.Create(_host, library);
            var envoyManager = new EnvoyManagerFile();
            using (file.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                file.AddComponent(envoyManager);
                envoyManager.AddEnvoy(new EmbeddedDefinitionReference { ModelDefinitionType = library.ModelDefinitionType, Name = new QualifiedName("Lib.jsli") });
            }
            return (library, file);
        }

        [Fact]
        public void AddingAFunctionGivesItAReturnParameterAndItsGlobalInOneUndoStep()
        {
            var (library, file) = CreateLibraryFile();
            var viewModel = new JSLibraryViewModel(library);
            Assert.True(viewModel.HasNoEntryPoints);

            var entryPoint = viewModel.AddEntryPoint("DoThing", "window.myLib.doThing");

            Assert.Same(entryPoint, library.LoadedEntryPoints.Single());
            Assert.Equal("window.myLib.doThing", entryPoint.Symbol);
            var parameter = (JSLibraryParameter)entryPoint.Parameters.Single();
            Assert.Equal("return", parameter.Name);
            Assert.True(parameter.IsReturnParameter);
            Assert.False(viewModel.HasNoEntryPoints);

            file.TransactionManager.Undo();
            Assert.Empty(library.LoadedEntryPoints);
        }

        [Fact]
        public void EditingTheDependenciesIsOneUndoStepWhoseUndoRefreshesTheEditorText()
        {
            var (library, file) = CreateLibraryFile();
            var viewModel = new JSLibraryViewModel(library);
            var original = viewModel.ScriptAndLinkDependencies;
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Text without script or link tags: the tags' paths resolve through the library's web application
            // component, which this library has none of.
            using (FeatureToggleSupport.TemporarilyEnableFeature(HtmlVIFeatureToggles.AutoInjectJSLibraryDependencies))
            {
                viewModel.ScriptAndLinkDependencies = "<!-- no dependencies -->";
            }
            Assert.Equal("<!-- no dependencies -->", library.ScriptAndLinkDependencies);

            changed.Clear();
            file.TransactionManager.Undo();
            Assert.Equal(original, library.ScriptAndLinkDependencies);
            Assert.Contains(nameof(JSLibraryViewModel.ScriptAndLinkDependencies), changed);
        }

        // The JS library document's editor info (as JSLibraryDocument.CreateDefaultEditControls makes it) decides which
        // editor a found element opens in: the library's functions and parameters go to the JS library editor, the
        // elements of the library's icon do not (the icon editor takes them).
        [Fact]
        public void TheLibraryEditorClaimsFunctionsAndParametersButNotTheIcon()
        {
            var (library, _) = CreateLibraryFile();
            var entryPoint = new JSLibraryViewModel(library).AddEntryPoint("DoThing", "doThing");
            var info = new JSLibraryDocumentEditorViewInfo<JSLibraryEditorViewModel, JSLibraryDocumentEditor>(
                JSLibraryDocumentEditor.UniqueId, null, library, "Library", string.Empty, string.Empty, string.Empty);

            Assert.True(info.EditsModelElement(entryPoint));
            Assert.True(info.EditsModelElement(entryPoint.Parameters.Single()));
            Assert.True(info.EditsModelElement(library));
            Assert.True(library.IsAncestorOf(library.Icon.Model));
            Assert.False(info.EditsModelElement(library.Icon.Model));
        }
    }
}
