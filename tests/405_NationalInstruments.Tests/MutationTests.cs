using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The platform framework's forward mutations of files saved by older versions: qualified names re-encoded and
    /// re-delimited, elements renamed.
    /// </summary>
    public class MutationTests
    {
        private static readonly XNamespace Framework = PlatformFrameworkNamespace.NamespaceName;

        [Fact]
        public void QualifiedNamePropertiesOfANamespaceAreReencodedThenDelimited()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PaletteContentLeaf)));
            var root = new XElement("Palette",
                new XElement(Framework + "PaletteContentLeaf", new XAttribute("MethodTarget", @"My\ Lib:Add\:One"), new XAttribute("ClipboardDataFormat", "a:b")),
                new XElement(XName.Get("PaletteContentLeaf", "http://other"), new XAttribute("MethodTarget", "x:y")));

            Assert.True(new QualifiedNameEncodingMutation(host, "5.2.0f0", new DateTime(2018, 4, 24), Framework.NamespaceName).MutateForward(ref root, out var added));
            Assert.True(new QualifiedNameDelimiterMutation(host, "5.2.0f0", new DateTime(2018, 4, 25), Framework.NamespaceName).MutateForward(ref root, out _));

            Assert.Null(added);
            var leaf = root.Elements().First();
            Assert.Equal(@"My Lib::Add\:One", (string)leaf.Attribute("MethodTarget"));
            Assert.Equal(new[] { "My Lib", "Add:One" }, QualifiedName.Parse((string)leaf.Attribute("MethodTarget")).Identifiers);
            Assert.Equal("a:b", (string)leaf.Attribute("ClipboardDataFormat"));
            Assert.Equal("x:y", (string)root.Elements().Last().Attribute("MethodTarget"));
        }

        [Fact]
        public void AnAttributeOfNamedElementsKeepsAnAbsoluteRootAndEscapedBackslashes()
        {
            XName target = XName.Get("TypeDefinitionTarget", "http://www.ni.com/PanelCommon");
            var root = new XElement("Panel", new XElement(target, new XAttribute("TargetName", @":Lib:a\\b\:c"), new XAttribute("LastResolvedName", "x:y")));

            new QualifiedNameEncodingMutation("5.2.0f0", new DateTime(2018, 4, 24), target, "TargetName").MutateForward(ref root, out _);
            new QualifiedNameDelimiterMutation("5.2.0f0", new DateTime(2018, 4, 25), target, "TargetName").MutateForward(ref root, out _);

            var name = QualifiedName.Parse((string)root.Element(target).Attribute("TargetName"));
            Assert.True(name.IsAbsolute);
            Assert.Equal(new[] { string.Empty, "Lib", @"a\b:c" }, name.Identifiers);
            Assert.Equal("x:y", (string)root.Element(target).Attribute("LastResolvedName"));
            Assert.False(new QualifiedNameEncodingMutation("5.2.0f0", DateTime.Today, target, "Missing").MutateForward(ref root, out _));
        }

        [Fact]
        public void AnElementMovedToAnotherNamespaceReportsThatNamespacesVersion()
        {
            XName old = XName.Get("Guideline", "http://www.ni.com/PanelCommon");
            XName moved = Framework + "Guideline";
            var root = new XElement(old, new XElement("Panel", new XElement(old)));

            Assert.True(new ElementRenameMutation(old, moved, new Version(4, 5), DateTime.Today, MutationAttributes.Forward, new Version(4, 6)).MutateForward(ref root, out var added));

            Assert.Equal(moved, root.Name);
            Assert.Equal(moved, root.Descendants().Last().Name);
            Assert.Equal(new Version(4, 6), added[Framework.NamespaceName]);
            var sameNamespace = new ElementRenameMutation(moved, Framework + "Guide", new Version(4, 5), DateTime.Today, MutationAttributes.Forward, new Version(4, 6));
            Assert.True(sameNamespace.MutateForward(ref root, out added));
            Assert.Null(added);
            Assert.False(sameNamespace.MutateForward(ref root, out _));
        }
    }
}
