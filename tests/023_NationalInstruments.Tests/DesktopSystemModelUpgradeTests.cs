/*
 * Finds one mutation of the desktop system model schema by its runtime type name and runs it
 * forward twice on a small project tree. The tree holds a single DevSystem envoy. The first run
 * must change the envoy's Bindings attribute and report the namespaces it added. The second run
 * must report no change and no namespaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Desktop.SystemModel;
using Xunit;

namespace NationalInstruments.Desktop.SystemDesign.Tests
{
    /// <summary>
    /// Opening an older project: the desktop system model schema's upgrade gives the DevSystem envoy the default compiled
    /// target keyword once, and reports the MocCommon namespace it brought in.
    /// </summary>
    public class DesktopSystemModelUpgradeTests
    {
        /// <summary>
        /// The keyword in XName text form, the namespace in braces and then the local name. It is
        /// the exact string expected in Bindings.
        /// </summary>
        private const string Keyword = "{http://www.ni.com/MocCommon}DefaultCompiledTarget";

        [Fact]
        public void OlderProject_DevSystemEnvoyGainsDefaultCompiledTargetOnce()
        {
            // Single fails unless exactly one mutation has this type name, so renaming the
            // mutation class breaks the lookup.
            var mutation = new DesktopSystemModelNamespaceSchema().Mutations
                .Single(m => m.GetType().Name == "AddDefaultCompiledTargetKeywordToDevSystemMutation");
            XNamespace platform = "http://www.ni.com/PlatformFramework";
            var root = new XElement(platform + "Project",
                new XElement(platform + "NameScopingEnvoy",
                    new XAttribute("ModelDefinitionType", "{http://www.ni.com/SystemDesigner/Desktop/SystemModel}DevSystem"),
                    new XAttribute("Bindings", "Envoy")));

            IDictionary<string, Version> added;
            // The root is passed by ref, and true means the tree was changed. The out dictionary
            // lists the namespaces brought in, with their versions.
            Assert.True(mutation.MutateForward(ref root, out added));
            // Bindings is a comma-separated list. The keyword is appended after the existing
            // "Envoy".
            var bindings = root.Elements().Single().Attribute("Bindings").Value.Split(',');
            Assert.Equal(new[] { "Envoy", Keyword }, bindings);
            Assert.True(added.ContainsKey("http://www.ni.com/MocCommon"));

            // Running it again finds the keyword already present, so it returns false and a null
            // dictionary.
            Assert.False(mutation.MutateForward(ref root, out added));
            Assert.Null(added);
        }
    }
}
