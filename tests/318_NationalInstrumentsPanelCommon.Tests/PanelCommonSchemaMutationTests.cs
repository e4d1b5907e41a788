using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The platform framework's mutations as the panel common schema runs them on an old panel's XML: the elements of a
    // model type are the ones whose XML name the host's factories make that type of.
    public class PanelCommonSchemaMutationTests
    {
        private static readonly XNamespace Panel = PanelCommonNamespace.NamespaceName;

        [Fact]
        public void AnOldPanelsControlsRenameTheirDesignTupleAndArraysDropTheirDataTemplate()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ArrayViewerModel), typeof(FlexibleLayoutContainerModel)));
            var root = new XElement("Panel",
                new XElement(Panel + "ArrayViewer", new XAttribute("ControlDesignTuple", "a"), new XAttribute(Panel + "DataTemplateXaml", "<x/>")),
                new XElement(Panel + "FlexibleLayoutContainer", new XAttribute("ControlDesignTuple", "b"), new XAttribute(Panel + "DataTemplateXaml", "<y/>")),
                new XElement(Panel + "Unknown", new XAttribute("ControlDesignTuple", "c")));

            var rename = new AttributeRenameForElementsOfTypeMutation(typeof(VisualModel), host, XName.Get("ControlDesignTuple"), XName.Get("ControlDesignInfo"), new Version(4, 7), new DateTime(2016, 7, 26), MutationAttributes.Forward);
            var remove = new RemoveAttributeFromElementsOfTypeMutation(typeof(ArrayViewerModel), host, Panel + "DataTemplateXaml", new Version(4, 8), new DateTime(2017, 3, 10), MutationAttributes.Forward);
            Assert.True(rename.MutateForward(ref root, out _));
            Assert.True(remove.MutateForward(ref root, out _));

            var elements = root.Elements().ToList();
            Assert.Equal("a", (string)elements[0].Attribute("ControlDesignInfo"));
            Assert.Null(elements[0].Attribute("ControlDesignTuple"));
            Assert.Null(elements[0].Attribute(Panel + "DataTemplateXaml"));
            Assert.Equal("b", (string)elements[1].Attribute("ControlDesignInfo"));
            Assert.Equal("<y/>", (string)elements[1].Attribute(Panel + "DataTemplateXaml"));
            Assert.Equal("c", (string)elements[2].Attribute("ControlDesignTuple"));
            Assert.False(remove.MutateForward(ref root, out _));
        }
    }
}
