/*
 * Tests the panel common schema's forward mutations in two ways: single mutations run directly on
 * handmade XML, and whole files loaded through a host holding PanelCommonNamespaceSchema. In the
 * second, the load path chooses the mutations from the recorded namespace version. OldPanel builds
 * that input by writing a real file with a guideline panel, moving the guideline elements into the
 * panel namespace and prepending a feature set naming a version. Load parses such XML
 * synchronously into a new SourceFile. The removal and font mutations are also run a second time,
 * where they report no change.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel common schema's mutations on an old panel's XML (the platform framework's: the elements of a model type
    // are the ones whose XML name the host's factories make that type of; the panel's font mutation), and the schema as
    // the load path runs them on a file saved at an older version of the panel's namespace.
    public class PanelCommonSchemaMutationTests
    {
        /// <summary>
        /// The panel's XML namespace, used to build element and attribute names throughout.
        /// </summary>
        private static readonly XNamespace Panel = PanelCommonNamespace.NamespaceName;

        [Fact]
        public void AnOldPanelsControlsRenameTheirDesignTupleAndArraysDropTheirDataTemplate()
        {
            // The host holds only these two model types, so it has no factory for the Unknown
            // element.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ArrayViewerModel), typeof(FlexibleLayoutContainerModel)));
            var root = new XElement("Panel",
                new XElement(Panel + "ArrayViewer", new XAttribute("ControlDesignTuple", "a"), new XAttribute(Panel + "DataTemplateXaml", "<x/>")),
                new XElement(Panel + "FlexibleLayoutContainer", new XAttribute("ControlDesignTuple", "b"), new XAttribute(Panel + "DataTemplateXaml", "<y/>")),
                new XElement(Panel + "Unknown", new XAttribute("ControlDesignTuple", "c")));

            // Targets VisualModel, so both known controls are renamed while Unknown, with no
            // factory in the host, keeps its old attribute.
            var rename = new AttributeRenameForElementsOfTypeMutation(typeof(VisualModel), host, XName.Get("ControlDesignTuple"), XName.Get("ControlDesignInfo"), new Version(4, 7), new DateTime(2016, 7, 26), MutationAttributes.Forward);
            // Targets only ArrayViewerModel, so the flexible container keeps its data template.
            var remove = new RemoveAttributeFromElementsOfTypeMutation(typeof(ArrayViewerModel), host, Panel + "DataTemplateXaml", new Version(4, 8), new DateTime(2017, 3, 10), MutationAttributes.Forward);
            // True reports that the mutation changed the XML.
            Assert.True(rename.MutateForward(ref root, out _));
            Assert.True(remove.MutateForward(ref root, out _));

            var elements = root.Elements().ToList();
            Assert.Equal("a", (string)elements[0].Attribute("ControlDesignInfo"));
            Assert.Null(elements[0].Attribute("ControlDesignTuple"));
            Assert.Null(elements[0].Attribute(Panel + "DataTemplateXaml"));
            Assert.Equal("b", (string)elements[1].Attribute("ControlDesignInfo"));
            Assert.Equal("<y/>", (string)elements[1].Attribute(Panel + "DataTemplateXaml"));
            Assert.Equal("c", (string)elements[2].Attribute("ControlDesignTuple"));
            // Once the attribute is gone, a second run finds nothing and returns false.
            Assert.False(remove.MutateForward(ref root, out _));
        }

        private static readonly XNamespace PlatformFramework = "http://www.ni.com/PlatformFramework";

        // A panel saved with its guideline panel, as the program saves it, then given the form and the feature set of a
        // file saved when the guideline panel was the panel's own (in the panel's namespace, before 4.5.0f0).
        private static XElement OldPanel(ICompositionHost host, string panelVersion)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            // The guideline is added to its panel inside the same transaction that adds the panel.
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                var panel = GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
                definition.AddComponent(panel);
                var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
                guideline.Id = "left";
                panel.AddHorizontalGuideline(guideline);
            });
            var stream = new MemoryStream();
            // Written with the program's own generator, then loaded from a copy of the bytes to
            // get XML that can be edited.
            new UniversalGenerator().WriteSourceFile(file, stream);
            var root = XElement.Load(new MemoryStream(stream.ToArray()));
            foreach (var element in root.Descendants().Where(e => e.Name == PlatformFramework + "GuidelinePanel" || e.Name == PlatformFramework + "Guideline"))
            {
                // Namespace declarations are dropped before renaming, because a declaration left
                // on the element would clash with its new namespace when the XML is saved.
                element.Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
                element.Name = Panel + element.Name.LocalName;
            }
            // Added as the first child; it records the panel namespace at the given version, which
            // decides whether the load runs the panel's mutations.
            root.AddFirst(new XElement(PlatformFramework + "SourceModelFeatureSet",
                new XElement(PlatformFramework + "ParsableNamespace", new XAttribute("Name", Panel.NamespaceName), new XAttribute("Version", panelVersion))));
            return root;
        }

        private static SourceFile Load(ICompositionHost host, XElement root)
        {
            var stream = new MemoryStream();
            root.Save(stream);
            // Rewound so the load reads the saved XML from the start.
            stream.Position = 0;
            var file = new SourceFile(host, null);
            file.LoadSynchronously(stream, new ModelParserOptions());
            return file;
        }

        [Fact]
        public void AnOldPanelFileIsBroughtForwardByThePanelSchemaWhenItIsLoadedAndACurrentOneIsReadAsItIs()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelCommonNamespaceSchema),
                typeof(PanelTestDefinition), typeof(GuidelinePanelModel), typeof(GuidelineModel)));

            var upgraded = Load(host, OldPanel(host, "4.5.0.0"));
            var panel = upgraded.MainDefinition.Components.OfType<GuidelinePanelModel>().Single();
            Assert.Equal("left", panel.HorizontalGuidelines.Single().Id);

            var current = Load(host, OldPanel(host, "6.1.0f0".Parse().ToString()));
            // At 6.1.0f0 no mutation runs, so elements left in the panel namespace give no
            // guideline panel.
            Assert.Empty(current.MainDefinition.Components.OfType<GuidelinePanelModel>());
        }

        [Fact]
        public void AnOldLabelsFontPropertyBecomesItsFontComponent()
        {
            // Targets Label elements in the panel namespace only.
            var mutation = new ConvertFontPropertyToComponentMutation(Panel + "Label", "4.0.0d4".Parse(), new DateTime(2015, 6, 30), MutationAttributes.SilentUpgrade);
            // A font with another child, a font beside an existing FontSetting, a label with no
            // font, and a non-label with a font.
            var root = new XElement("Panel",
                new XElement(Panel + "Label", new XAttribute("Font", "Arial Bold: 12"), new XElement(Panel + "Text")),
                new XElement(Panel + "Label", new XAttribute("Font", "Arial Normal: 8"), new XElement(PlatformFramework + "FontSetting", new XAttribute("Font", "Courier Normal: 9"))),
                new XElement(Panel + "Label"),
                new XElement(Panel + "Cluster", new XAttribute("Font", "Arial Normal: 10")));

            Assert.True(mutation.MutateForward(ref root, out var added));

            // The mutation reports no added output through its out value.
            Assert.Null(added);
            var labels = root.Elements(Panel + "Label").ToList();
            Assert.Null(labels[0].Attribute("Font"));
            // The new FontSetting becomes the label's first child, ahead of Text, and takes the
            // attribute's font.
            Assert.Equal(PlatformFramework + "FontSetting", labels[0].Elements().First().Name);
            Assert.Equal("Arial Bold: 12", (string)labels[0].Elements().First().Attribute("Font"));
            Assert.Null(labels[1].Attribute("Font"));
            // An existing FontSetting wins: the attribute is dropped and the component keeps its
            // own font.
            Assert.Equal("Courier Normal: 9", (string)labels[1].Elements(PlatformFramework + "FontSetting").Single().Attribute("Font"));
            // A label with no font gets no component, and the Cluster, not being a Label, keeps
            // its attribute.
            Assert.Empty(labels[2].Elements());
            Assert.Equal("Arial Normal: 10", (string)root.Element(Panel + "Cluster").Attribute("Font"));
            Assert.False(mutation.MutateForward(ref root, out _));
        }
    }
}
