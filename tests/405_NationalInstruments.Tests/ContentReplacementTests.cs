/*
 * Replaces a content with the element of a merge script and checks where the new element lands,
 * and reads dropped merge script data through a format filter. In each test the file is built in
 * one top-level transaction, the script is made outside the file from a detached content whose
 * Value is 7, and the replacement runs in a second transaction.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// A content replaced by a merge script (as 309's literals replace themselves when their type changes): the
    /// script's element takes the content's place among its owner's components, and the content leaves.
    /// </summary>
    public class ContentReplacementTests
    {
        /// <summary>
        /// Only the definition and content types the tests create are in the catalog, besides
        /// CompositionHost itself.
        /// </summary>
        private static readonly ICompositionHost Host = CompositionHost.InitializeNew(
            new TypeCatalog(typeof(CompositionHost), typeof(TestDefinition), typeof(TestContent)));

        [Fact]
        public void AContentReplacedByAMergeScriptGivesItsPlaceToTheScriptsElement()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(Host, definition);
            var first = new TestContent();
            var replaced = new TestContent();
            var last = new TestContent();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                definition.AddComponent(first);
                definition.AddComponent(replaced);
                definition.AddComponent(last);
            });
            // The replacement is built outside the file: a merge script result from a new content
            // whose Value is 7.
            var built = MergeScriptBuilder.Create(new[] { new TestContent { Value = 7 } }, Host).CreateResult(false);

            MergeResult result = null;
            // TransactTopLevel takes an action with no return value, so the merge result is kept
            // through the closure.
            file.TransactionManager.TransactTopLevel("Replace", TransactionPurpose.User, () => result = replaced.Replace(MergeScript.FromResult(built, Host)));

            var added = Assert.IsType<TestContent>(Assert.Single(result.PrimaryElementsAdded));
            Assert.Equal(7, added.Value);
            // The added content sits where the replaced one was, between first and last, and the
            // replaced content is no longer among the components.
            Assert.Equal(new Element[] { first, added, last }, definition.Components.ToArray());
        }

        [Fact]
        public void DroppedMergeScriptDataOfTheFilteredFormatAreReadAndMerged()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(Host, definition);
            var target = new TestContent();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => definition.AddComponent(target));
            var script = MergeScriptBuilder.Create(new[] { new TestContent { Value = 7 } }, Host).CreateResult(false).Script;
            // The same script is wrapped twice, under the format names Other and Editor.
            var data = new[] { new SourceModel.Envoys.MergeScriptData(script, "Other"), new SourceModel.Envoys.MergeScriptData(script, "Editor") };

            // The filter names Editor, so only the Editor data item becomes a script, which
            // Assert.Single checks.
            var scripts = MergeScriptParser.CreateMergeScriptsFromMergeScriptData(Host, data, new SourceModel.Envoys.MergeScriptFilter(null, "Editor", false)).ToList();
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () => target.Replace(Assert.Single(scripts)));

            Assert.Equal(7, Assert.IsType<TestContent>(Assert.Single(definition.Components)).Value);
            // Without a filter both data items become scripts, so it is the filter above that
            // leaves out the Other one.
            Assert.Equal(2, MergeScriptParser.CreateMergeScriptsFromMergeScriptData(Host, data).Count());
        }
    }
}
