using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Restricted.SharedResourceCollections.SourceModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The shared resource collection's file upgrade, taken from its namespace schema: alias names that the name rule
    /// refuses come out valid, a tab or newline replaced like the other refused characters.
    /// </summary>
    public class ResourceNameMutationTests
    {
        private static readonly XNamespace Core = "http://www.ni.com/SystemDesigner/SystemModelCore";
        private static readonly XName AliasName = XName.Get("Process.AliasName", "http://www.ni.com/SystemDesigner/SystemModel");

        [Fact]
        public void AnAliasNameWithATabOrANewlineIsMadeValid()
        {
            var root = new XElement("SourceFile",
                new XElement(XName.Get("SharedResourceCollection", SharedResourceCollectionNamespaceSchema.ParsableNamespaceName),
                    Resource("Pump\tA"), Resource("Valve\nB"), Resource("Fan:C")));

            var mutation = new SharedResourceCollectionNamespaceSchema().Mutations.Single();
            Assert.True(mutation.MutateForward(ref root, out _));

            var names = root.Descendants(Core + "Symbols").Select(symbols => (string)symbols.Attribute(AliasName)).ToArray();
            Assert.Equal(new[] { "Pump_A", "Valve_B", "Fan_C" }, names);
        }

        private static XElement Resource(string aliasName)
        {
            return new XElement(Core + "Instance", new XAttribute("Source", "Channel"),
                new XElement(Core + "Symbols", new XAttribute(AliasName, aliasName)));
        }
    }
}
