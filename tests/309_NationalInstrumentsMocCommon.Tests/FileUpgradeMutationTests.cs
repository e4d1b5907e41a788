using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // Two of the MocCommon file-upgrade mutations (MocCommonNamespaceSchema lists them): an older class file's control
    // definition gains the data item its value binds to, with the next free content id; a saved signature cache lists
    // its parameters again in the canonical order (inputs, then outputs, each by side index).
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
    }
}
