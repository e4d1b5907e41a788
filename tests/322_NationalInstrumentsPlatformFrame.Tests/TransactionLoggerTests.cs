/*
 * Feeds a ConfigurableTransactionLogger messages by hand and checks the shape of the tree it
 * builds.
 */
using System.Linq;
using NationalInstruments.PlatformFramework.Diagnostics;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    public class TransactionLoggerTests
    {
        [Fact]
        public void TheLogTreeNestsMessagesBetweenStartAndEndAndAnUnknownTypeOpensAnErrorNode()
        {
            var logger = new ConfigurableTransactionLogger();
            // A start opens a node that takes the following messages until an end, which becomes
            // its last child. An empty type adds a node at the current level. The unknown type
            // middle adds an ERROR node in place of its message, and that node takes the next
            // message.
            logger.AddMessage("transaction", "start");
            logger.AddMessage("rule", string.Empty);
            logger.AddMessage("ended", "end");
            logger.AddMessage("next", string.Empty);
            logger.AddMessage("odd", "middle");
            logger.AddMessage("after", string.Empty);

            var top = logger.Tree.RootTransactionLogViewModel.Children;
            Assert.Equal(new[] { "transaction", "next", "ERROR" }, top.Select(node => node.Message));
            Assert.Equal(new[] { "rule", "ended" }, top[0].Children.Select(node => node.Message));
            Assert.Empty(top[1].Children);
            Assert.Equal(new[] { "after" }, top[2].Children.Select(node => node.Message));
        }
    }
}
