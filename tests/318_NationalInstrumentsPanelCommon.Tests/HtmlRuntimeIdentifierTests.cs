/*
 * Builds a composition host, a control-builder panel definition inside a source file, and two test
 * controls added to its panel in one top-level transaction. It then asks for each control's HTML
 * runtime identifier and checks three things: the two identifiers differ, a control gives the same
 * identifier on every call, and the panel maps each identifier back to the very same control
 * instance.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The identifiers a panel's controls carry in its generated HTML, and finding a control again from one.
    public class HtmlRuntimeIdentifierTests
    {
        [Fact]
        public void AControlKeepsItsHtmlIdentifierAndThePanelFindsTheControlByIt()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            var definition = ControlBuilderPanelDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);
            var panel = definition.ControlPanel;
            var first = new ControlBuilderTests.BuilderTestControl();
            var second = new ControlBuilderTests.BuilderTestControl();
            // Both controls are reparented inside one top-level transaction, so the panel owns
            // them before any identifier is requested or looked up.
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                first.ReparentUnder(panel);
                second.ReparentUnder(panel);
            });

            var firstId = HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier(first);
            var secondId = HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier(second);

            Assert.NotEqual(firstId, secondId);
            // A second request on the same control must return the identifier it already has, not
            // a fresh one.
            Assert.Equal(firstId, HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier(first));
            Assert.Same(first, HtmlGenerationHelpers.GetControlModelFromHtmlRuntimeIdentifier(panel, firstId));
            Assert.Same(second, HtmlGenerationHelpers.GetControlModelFromHtmlRuntimeIdentifier(panel, secondId));
            // An identifier the panel never handed out names no control.
            Assert.Null(HtmlGenerationHelpers.GetControlModelFromHtmlRuntimeIdentifier(panel, "4000000"));
        }
    }
}
