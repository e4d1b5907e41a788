using System.Globalization;
using System.Json;
using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part; the hybrid layouter's debug dump and its remote-layout stage call them): a layout
// graph as JSON in the plain graph form of the remote layout service (a root with "children" nodes, each with "id",
// "x", "y", "width", "height", and "edges" with "id", "sources" and "targets"), and the node places read back from it.
namespace NationalInstruments.AutoLayout.Algorithms.Kiel
{
    /// <summary>Writes a layout graph as JSON.</summary>
    public class RootDiagramToKielJson
    {
        /// <summary>Initializes a new instance of the <see cref="RootDiagramToKielJson"/> class.</summary>
        /// <param name="context">The context of the layout.</param>
        public RootDiagramToKielJson(StagingAutoLayoutContext context)
        {
            Context = context;
        }

        /// <summary>Gets the context of the layout.</summary>
        public StagingAutoLayoutContext Context { get; }

        /// <summary>Writes the nodes and edges of a graph's top level as JSON.</summary>
        public string Serialize(IGraph graph)
        {
            var children = new JsonArray(graph.Nodes.Select(node => (JsonValue)new JsonObject
            {
                { "id", node.Identifier },
                { "x", node.Bounds.X },
                { "y", node.Bounds.Y },
                { "width", node.Bounds.Width },
                { "height", node.Bounds.Height },
            }));
            var edges = new JsonArray(graph.Edges.Select(edge => (JsonValue)new JsonObject
            {
                { "id", edge.Identifier },
                { "sources", new JsonArray(new JsonPrimitive(edge.Source.Identifier)) },
                { "targets", new JsonArray(new JsonPrimitive(edge.Destination.Identifier)) },
            }));
            return new JsonObject { { "id", "root" }, { "children", children }, { "edges", edges } }.ToString();
        }
    }

    /// <summary>Reads the node places of a laid-out JSON graph back into a layout graph.</summary>
    public static class KielJsonToGraph
    {
        /// <summary>Gives each node of the graph that the JSON names (by identifier) the place and size the JSON gives it.</summary>
        public static void UpdateGraphFromGraphXml(string json, SimpleGraph graph)
        {
            var root = JsonValue.Parse(json) as JsonObject;
            JsonValue children;
            if (root == null || graph == null || !root.TryGetValue("children", out children))
            {
                return;
            }
            foreach (var child in ((JsonArray)children).OfType<JsonObject>())
            {
                var node = graph.Nodes.FirstOrDefault(n => n.Identifier == (string)child["id"]);
                if (node != null)
                {
                    node.Bounds = new SMRect(Read(child, "x"), Read(child, "y"), Read(child, "width"), Read(child, "height"));
                }
            }
        }

        private static float Read(JsonObject value, string name)
        {
            JsonValue number;
            return value.TryGetValue(name, out number) ? float.Parse(number.ToString(), CultureInfo.InvariantCulture) : 0;
        }
    }
}
