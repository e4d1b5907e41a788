using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.HierarchyViewer
{
    /// <summary>
    /// The dependency graph: one node a name, the error a node was made for, edges that are not merged, and deleting.
    /// </summary>
    public class HierarchyGraphTests
    {
        [Fact]
        public void ANameHasOneNodeItsErrorIsReplacedOnlyWhenGivenAndDeletingANodeDropsItsEdgesAndName()
        {
            var graph = new HierarchyGraph();
            var caller = graph.GetOrCreateNode(new QualifiedName("Caller"));
            var missing = graph.GetOrCreateNode(new QualifiedName("Lib", "Missing"), "not found");

            Assert.Same(missing, graph.GetOrCreateNode(new QualifiedName("Lib", "Missing")));
            Assert.Equal("not found", missing.ErrorMessage);
            Assert.Same(missing, graph.GetOrCreateNode(new QualifiedName("Lib", "Missing"), "ambiguous"));
            Assert.Equal("ambiguous", missing.ErrorMessage);
            Assert.Equal(string.Empty, caller.ErrorMessage);

            // Edges for the same pair are kept side by side.
            var first = graph.CreateEdge(caller, missing);
            graph.CreateEdge(caller, missing);
            Assert.Equal(2, caller.OutputNodes.Count());
            Assert.Equal(new[] { caller, caller }, missing.InputNodes);

            graph.DeleteEdge(first);
            graph.DeleteEdge(first);
            Assert.Single(graph.Edges);

            graph.DeleteNode(missing);
            Assert.Empty(graph.Edges);
            Assert.Empty(caller.OutEdges);
            Assert.Equal(new[] { caller }, graph.Nodes);
            Assert.NotSame(missing, graph.GetOrCreateNode(new QualifiedName("Lib", "Missing")));
        }
    }
}
