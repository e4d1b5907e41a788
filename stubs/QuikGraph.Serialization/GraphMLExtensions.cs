// Stand-in for QuikGraph.Serialization (not served for QuikGraph 2.5): GraphML reading and writing of a graph, with only the
// two members the multirate analysis graph calls. A vertex's or edge's data are its public read/write properties whose names end
// in "ForGraphML" (the analysis types' convention); each becomes a GraphML key named without that suffix. Values are written in
// invariant culture; a list of numbers is written space-separated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace QuikGraph.Serialization
{
    public static class GraphMLExtensions
    {
        private const string GraphMLNamespace = "http://graphml.graphdrawing.org/xmlns";
        private const string Suffix = "ForGraphML";

        /// <summary>
        /// QuikGraph's serializer chooses data properties by their XmlAttribute attributes and
        /// offers further overloads, such as one taking only the writer and using the graph's own
        /// identities; this stub has only this method and its reading counterpart, and it chooses
        /// properties by name.
        /// </summary>
        public static void SerializeToGraphML<TVertex, TEdge, TGraph>(this TGraph graph, XmlWriter writer,
            VertexIdentity<TVertex> vertexIdentity, EdgeIdentity<TVertex, TEdge> edgeIdentity)
            where TEdge : IEdge<TVertex>
            where TGraph : IEdgeListGraph<TVertex, TEdge>
        {
            if (graph == null) throw new ArgumentNullException(nameof(graph));
            if (writer == null) throw new ArgumentNullException(nameof(writer));
            var vertexProperties = new Dictionary<Type, PropertyInfo[]>();
            var edgeProperties = new Dictionary<Type, PropertyInfo[]>();
            var vertices = graph.Vertices.ToList();
            var edges = graph.Edges.ToList();

            writer.WriteStartDocument();
            writer.WriteStartElement("graphml", GraphMLNamespace);
            WriteKeys(writer, "node", vertices.Select(v => (object)v), vertexProperties);
            WriteKeys(writer, "edge", edges.Select(e => (object)e), edgeProperties);
            writer.WriteStartElement("graph", GraphMLNamespace);
            writer.WriteAttributeString("id", "G");
            writer.WriteAttributeString("edgedefault", graph.IsDirected ? "directed" : "undirected");
            foreach (var vertex in vertices)
            {
                writer.WriteStartElement("node", GraphMLNamespace);
                writer.WriteAttributeString("id", vertexIdentity(vertex));
                WriteData(writer, "node", vertex, vertexProperties);
                writer.WriteEndElement();
            }
            foreach (var edge in edges)
            {
                writer.WriteStartElement("edge", GraphMLNamespace);
                writer.WriteAttributeString("id", edgeIdentity(edge));
                writer.WriteAttributeString("source", vertexIdentity(edge.Source));
                writer.WriteAttributeString("target", vertexIdentity(edge.Target));
                WriteData(writer, "edge", edge, edgeProperties);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
        }

        public static void DeserializeFromGraphML<TVertex, TEdge, TGraph>(this TGraph graph, XmlReader reader,
            IdentifiableVertexFactory<TVertex> vertexFactory, IdentifiableEdgeFactory<TVertex, TEdge> edgeFactory)
            where TEdge : IEdge<TVertex>
            where TGraph : IMutableVertexAndEdgeListGraph<TVertex, TEdge>
        {
            if (graph == null) throw new ArgumentNullException(nameof(graph));
            if (reader == null) throw new ArgumentNullException(nameof(reader));
            var keys = new Dictionary<string, string>();
            var vertices = new Dictionary<string, TVertex>();
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                switch (reader.LocalName)
                {
                    case "key":
                        keys[reader.GetAttribute("id")] = reader.GetAttribute("attr.name") ?? reader.GetAttribute("id");
                        break;
                    case "node":
                        {
                            string id = RequiredAttribute(reader, "id");
                            TVertex vertex = vertexFactory(id);
                            ReadData(reader, vertex, keys);
                            graph.AddVertex(vertex);
                            vertices.Add(id, vertex);
                            break;
                        }
                    case "edge":
                        {
                            TVertex source = FindVertex(vertices, RequiredAttribute(reader, "source"));
                            TVertex target = FindVertex(vertices, RequiredAttribute(reader, "target"));
                            TEdge edge = edgeFactory(source, target, reader.GetAttribute("id"));
                            ReadData(reader, edge, keys);
                            graph.AddEdge(edge);
                            break;
                        }
                }
            }
        }

        private static PropertyInfo[] DataProperties(Type type, Dictionary<Type, PropertyInfo[]> cache)
        {
            PropertyInfo[] properties;
            if (!cache.TryGetValue(type, out properties))
            {
                properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.Name.EndsWith(Suffix, StringComparison.Ordinal) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    .OrderBy(p => p.Name, StringComparer.Ordinal)
                    .ToArray();
                cache.Add(type, properties);
            }
            return properties;
        }

        private static string KeyName(PropertyInfo property)
        {
            return property.Name.Substring(0, property.Name.Length - Suffix.Length);
        }

        private static void WriteKeys(XmlWriter writer, string kind, IEnumerable<object> items, Dictionary<Type, PropertyInfo[]> cache)
        {
            var written = new HashSet<string>();
            foreach (var type in items.Select(i => i.GetType()).Distinct())
            {
                foreach (var property in DataProperties(type, cache))
                {
                    string name = KeyName(property);
                    if (!written.Add(name))
                    {
                        continue;
                    }
                    // QuikGraph writes a default element inside a key when the property carries a
                    // DefaultValue attribute; this stub never writes one.
                    writer.WriteStartElement("key", GraphMLNamespace);
                    writer.WriteAttributeString("id", kind + "_" + name);
                    writer.WriteAttributeString("for", kind);
                    writer.WriteAttributeString("attr.name", name);
                    writer.WriteAttributeString("attr.type", KeyType(property.PropertyType));
                    writer.WriteEndElement();
                }
            }
        }

        private static string KeyType(Type type)
        {
            if (type == typeof(int)) return "int";
            if (type == typeof(long)) return "long";
            if (type == typeof(double)) return "double";
            if (type == typeof(float)) return "float";
            if (type == typeof(bool)) return "boolean";
            return "string";
        }

        private static void WriteData(XmlWriter writer, string kind, object item, Dictionary<Type, PropertyInfo[]> cache)
        {
            foreach (var property in DataProperties(item.GetType(), cache))
            {
                object value = property.GetValue(item, null);
                if (value == null)
                {
                    continue;
                }
                writer.WriteStartElement("data", GraphMLNamespace);
                writer.WriteAttributeString("key", kind + "_" + KeyName(property));
                writer.WriteString(FormatValue(value));
                writer.WriteEndElement();
            }
        }

        private static string FormatValue(object value)
        {
            var list = value as IEnumerable;
            if (list != null && !(value is string))
            {
                return string.Join(" ", list.Cast<object>().Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static void ReadData(XmlReader reader, object item, Dictionary<string, string> keys)
        {
            XElement element;
            using (XmlReader subtree = reader.ReadSubtree())
            {
                element = XElement.Load(subtree);
            }
            var properties = item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var data in element.Elements().Where(e => e.Name.LocalName == "data"))
            {
                string key = (string)data.Attribute("key");
                string name;
                if (key == null || !keys.TryGetValue(key, out name))
                {
                    name = key;
                }
                PropertyInfo property = properties.FirstOrDefault(p => p.Name == name + Suffix && p.CanWrite);
                if (property != null)
                {
                    property.SetValue(item, ParseValue(property.PropertyType, data.Value), null);
                }
            }
        }

        private static object ParseValue(Type type, string text)
        {
            if (type == typeof(string))
            {
                return text;
            }
            Type elementType = type.IsArray ? type.GetElementType()
                : type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type) ? type.GetGenericArguments()[0] : null;
            if (elementType != null)
            {
                var parts = text.Split(new[] { ' ', '\t', '\r', '\n', ',' }, StringSplitOptions.RemoveEmptyEntries);
                Array values = Array.CreateInstance(elementType, parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    values.SetValue(Convert.ChangeType(parts[i], elementType, CultureInfo.InvariantCulture), i);
                }
                return values;
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string RequiredAttribute(XmlReader reader, string name)
        {
            string value = reader.GetAttribute(name);
            if (value == null)
            {
                throw new InvalidOperationException("GraphML element '" + reader.LocalName + "' has no '" + name + "' attribute.");
            }
            return value;
        }

        private static TVertex FindVertex<TVertex>(Dictionary<string, TVertex> vertices, string id)
        {
            TVertex vertex;
            if (!vertices.TryGetValue(id, out vertex))
            {
                throw new InvalidOperationException("GraphML edge names an unknown node '" + id + "'.");
            }
            return vertex;
        }
    }
}
