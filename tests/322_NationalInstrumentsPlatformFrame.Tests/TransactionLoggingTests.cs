/*
 * Composes a ConfigurableTransactionLogger into a host holding the logger container and runs a
 * top-level transaction, with a nested one inside it that sets a test definition's label. It then
 * checks the tree of messages the logger built. Under the top-level start come the nested start,
 * the started-rules node and the top-level end. The property change and the nested end sit under
 * the nested start, and the finished-rules message sits under the started-rules node.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tests.PlatformFramework;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The transaction logger panel's logger, composed into the host as the panel composes it, is told of a model's
    /// transactions by its transaction manager through the host's shared logger container.
    /// </summary>
    public class TransactionLoggingTests
    {
        [Fact]
        public void ATransactionOnAModelFillsTheComposedLoggersTreeWithItsStartItemsRulesAndEnd()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TransactionLoggerContainer)));
            var logger = new ConfigurableTransactionLogger { LoggerDescription = "log" };
            var batch = new CompositionBatch();
            // The logger is added as an already built part, so the container composes this
            // instance instead of creating one of its own.
            AttributedModelServices.AddPart(batch, logger);
            host.CompositionContainer.Compose(batch);
            var definition = new TestDefinition();
            var manager = SourceFile.Create(host, definition).TransactionManager;

            manager.TransactTopLevel("Label", TransactionPurpose.User, () => manager.Transact("Inner", TransactionPurpose.User, () => definition.Label = "x"));

            // Text drops each message up to and including the description padded by two spaces on
            // each side, seven characters in all, leaving only the message body.
            string Text(TransactionLogViewModel node) => node.Message.Substring(node.Message.IndexOf("  log  ") + 7);
            string topLevel = TransactionScope.TopLevel + " " + TransactionPurpose.User, nested = TransactionScope.Nested + " " + TransactionPurpose.User;
            var top = Assert.Single(logger.Tree.RootTransactionLogViewModel.Children);
            Assert.Equal($"Starting {topLevel} transaction \"Label\"", Text(top));
            Assert.Equal(
                new[] { $"Starting {nested} transaction \"Inner\"", "Started rules", $"Ended {topLevel} transaction \"Label\" with result {TransactionChangeReason.Completed}" },
                top.Children.Select(Text));
            Assert.StartsWith("Added PropertyTransaction. ", Text(top.Children[0].Children[0]));
            Assert.Equal($"Ended {nested} transaction \"Inner\" with result {TransactionChangeReason.Completed}", Text(top.Children[0].Children[1]));
            Assert.Equal(new[] { "Finished rules" }, top.Children[1].Children.Select(Text));
            // After the top-level end, the logger's current node is back at the root.
            Assert.Same(logger.Tree.RootTransactionLogViewModel, logger.CurrentTransactionLogViewModel);
        }
    }
}
