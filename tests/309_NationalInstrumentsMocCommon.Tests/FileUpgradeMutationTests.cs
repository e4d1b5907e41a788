using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // Three of the MocCommon file-upgrade mutations (MocCommonNamespaceSchema lists them): an older class file's control
    // definition gains the data item its value binds to, with the next free content id; a saved signature cache lists
    // its parameters again in the canonical order (inputs, then outputs, each by side index); an older type definition
    // file's root definition is wrapped in the envoy manager's file, target and embedded reference.
    public class FileUpgradeMutationTests
    {
        private const string MocCommon = "http://www.ni.com/MocCommon";
        private const string ControlsDesign = "http://www.ni.com/Controls.LabVIEW.Design";

        [Fact]
        public void AnOldTypeDefinitionGainsADataItemBoundToItsControlWithTheNextContentId()
        {
            var root = new XElement(XName.Get("SourceFile", MocCommon),
                new XElement(XName.Get("TypeDefinition", MocCommon), new XAttribute("Id", "3"), new XAttribute("DataType", "Double"),
                    new XElement(XName.Get("ControlDefinition", MocCommon), new XAttribute("Id", "7"),
                        new XElement(XName.Get("StringControl", ControlsDesign), new XAttribute("Id", "12"), new XAttribute("BaseName", "[string]Name"), new XAttribute("Text", "old")))));
            var mutation = new TypeDefinitionDataItemMutation("4.0.0d4".Parse(), new DateTime(2015, 11, 2));

            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> _));

            var dataItem = root.Descendants(XName.Get("DataItem", MocCommon)).Single();
            Assert.Equal("13", (string)dataItem.Attribute("Id"));
            Assert.Equal("Name", (string)dataItem.Attribute("Name"));
            Assert.Equal("Double", (string)dataItem.Attribute("DataType"));
            Assert.Equal("{DataItemBinding Id=13}", (string)root.Descendants(XName.Get("StringControl", ControlsDesign)).Single().Attribute("Text"));

            // A file that has its data item already is left as it is.
            Assert.False(mutation.MutateForward(ref root, out IDictionary<string, Version> _));
            Assert.Single(root.Descendants(XName.Get("DataItem", MocCommon)));
        }

        [Fact]
        public void ASignatureCacheOutOfOrderIsRewrittenInputsFirstThenOutputsEachBySideIndex()
        {
            XElement Item(string name, string direction, string sideIndex) => new XElement(XName.Get("DataItemCacheInfo", MocCommon),
                new XAttribute("Name", name), new XAttribute("CallDirection", direction), new XAttribute("SideIndex", sideIndex));
            var root = new XElement(XName.Get("FunctionDefinitionSignatureCache", MocCommon),
                Item("out1", "Output", "Right1"), Item("in2", "Input", "Left2"), Item("in0", "Input", "Left0"), Item("out0", "Output", "Right0"));
            var mutation = new FunctionDefinitionSignatureCacheParameterMutation();

            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> _));
            Assert.Equal(new[] { "in0", "in2", "out0", "out1" }, root.Elements().Select(e => (string)e.Attribute("Name")));

            // An ordered cache is not touched.
            Assert.False(mutation.MutateForward(ref root, out IDictionary<string, Version> _));
        }

        [Fact]
        public void AnOldTypeDefinitionFilesDefinitionIsWrappedInTheEnvoyManagerWithNewIdsAndTheReferenceTableLast()
        {
            const string PlatformFramework = "http://www.ni.com/PlatformFramework";
            const string PanelCommon = "http://www.ni.com/PanelCommon";
            var root = new XElement(XName.Get("SourceFile", MocCommon),
                new XElement(XName.Get("ControlDefinition", PanelCommon), new XAttribute("Id", "5"),
                    new XElement(XName.Get("StringControl", ControlsDesign), new XAttribute("Id", "9"))),
                new XElement(XName.Get("DataTypeReferenceTable", PlatformFramework), new XAttribute("Id", "2")));
            var mutation = new TypeDefinitionToEnvoyManagerMutation();

            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> _));

            var file = root.Element(XName.Get("EnvoyManagerFile", PlatformFramework));
            Assert.Equal("10", (string)file.Attribute("Id"));
            var envoy = file.Element(XName.Get("NameScopingEnvoy", PlatformFramework));
            Assert.Equal("12", (string)envoy.Attribute("Id"));
            var reference = envoy.Element(XName.Get("EmbeddedDefinitionReference", PlatformFramework));
            Assert.Equal("13", (string)reference.Attribute("Id"));
            Assert.Equal("5", (string)reference.Element(XName.Get("ControlDefinition", PanelCommon)).Attribute("Id"));
            Assert.Equal("DataTypeReferenceTable", root.Elements().Last().Name.LocalName);

            // A file that has its envoy manager already is left as it is.
            Assert.False(mutation.MutateForward(ref root, out IDictionary<string, Version> _));
        }
    }
}
