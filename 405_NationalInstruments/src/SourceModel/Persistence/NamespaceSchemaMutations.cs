using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Brings a saved file's content forward before it is parsed (written new: SourceFileParser reads its stream through
    /// it): the content of each namespace the file's feature set declares at a version older than the host's schema of
    /// that namespace is run through the schema's mutations newer than the file's version, oldest first, and the
    /// namespace is then declared at the schema's version.
    /// </summary>
    public static class NamespaceSchemaMutations
    {
        private const string PlatformFrameworkNamespaceName = "http://www.ni.com/PlatformFramework";
        private static readonly XName _featureSetXName = XName.Get("SourceModelFeatureSet", PlatformFrameworkNamespaceName);
        private static readonly XName _parsableNamespaceXName = XName.Get("ParsableNamespace", PlatformFrameworkNamespaceName);

        /// <summary>
        /// Creates the XML reader of a saved file, its content brought forward by the host's namespace schemas.
        /// </summary>
        /// <param name="stream">The stream of the file.</param>
        /// <param name="host">The host (its exported namespace schemas).</param>
        /// <returns>The reader: of the mutated content when a mutation ran, else of the stream's content as it is.</returns>
        public static XmlReader CreateReader(this Stream stream, ICompositionHost host)
        {
            var schemas = host?.CompositionContainer?.GetExportedValues<INamespaceSchema>().ToList();
            if (schemas == null || schemas.Count == 0)
            {
                return stream.CreateReader();
            }
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            buffer.Position = 0;
            XElement root;
            try
            {
                using (var reader = buffer.CreateReader())
                {
                    root = XElement.Load(reader);
                }
            }
            catch (XmlException)
            {
                // Content that isn't XML is read as it is: the parser reports it.
                buffer.Position = 0;
                return buffer.CreateReader();
            }
            buffer.Position = 0;
            if (!MutateForward(ref root, schemas))
            {
                return buffer.CreateReader();
            }
            // A renamed element keeps the default namespace it was declared with; the writer declares its new one.
            root.DescendantsAndSelf().Attributes().Where(a => a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None).Remove();
            var mutated = new MemoryStream();
            root.Save(mutated);
            mutated.Position = 0;
            return mutated.CreateReader();
        }

        /// <summary>
        /// Runs the schemas' mutations over the content of a file whose feature set declares their namespaces at older
        /// versions, and declares the namespaces brought forward at the schemas' versions. A namespace a mutation adds is
        /// declared at the version it reports (a declaration already standing, such as one renamed in place, is raised to
        /// it); the schemas are visited again until none finds its namespace older, so a namespace that another schema's
        /// mutation declared or renamed is brought up to its own schema's version whatever the order of the schemas.
        /// </summary>
        /// <param name="rootElement">The root of the file (a mutation may replace it).</param>
        /// <param name="schemas">The schemas.</param>
        /// <returns>Whether the content changed.</returns>
        private static bool MutateForward(ref XElement rootElement, IEnumerable<INamespaceSchema> schemas)
        {
            var changed = false;
            bool passChanged;
            do
            {
                passChanged = false;
                foreach (var schema in schemas)
                {
                    var namespaceName = schema.MutationNamespaceName;
                    var declared = FindDeclaration(rootElement, namespaceName);
                    var versionText = (string)declared?.Attribute("Version");
                    if (versionText == null)
                    {
                        continue;
                    }
                    var version = versionText.Parse();
                    if (version >= schema.Version)
                    {
                        // The same version needs nothing; a newer one is read as it is (or refused by the feature set's check).
                        continue;
                    }
                    foreach (var mutation in (schema.Mutations ?? Enumerable.Empty<IXmlMutation>()).Where(m => m.Version > version).OrderBy(m => m.Version))
                    {
                        IDictionary<string, Version> addedNamespaces;
                        changed |= mutation.MutateForward(ref rootElement, out addedNamespaces);
                        foreach (var added in addedNamespaces ?? new Dictionary<string, Version>())
                        {
                            var addedDeclaration = FindDeclaration(rootElement, added.Key);
                            if (addedDeclaration == null)
                            {
                                rootElement.Element(_featureSetXName)?.Add(new XElement(_parsableNamespaceXName, new XAttribute("Name", added.Key), new XAttribute("Version", added.Value)));
                            }
                            else if (((string)addedDeclaration.Attribute("Version"))?.Parse() < added.Value)
                            {
                                addedDeclaration.SetAttributeValue("Version", added.Value);
                            }
                        }
                    }
                    FindDeclaration(rootElement, namespaceName)?.SetAttributeValue("Version", schema.Version);
                    changed = passChanged = true;
                }
            }
            while (passChanged);
            return changed;
        }

        private static XElement FindDeclaration(XElement rootElement, string namespaceName)
        {
            return rootElement.Element(_featureSetXName)?.Elements(_parsableNamespaceXName).FirstOrDefault(e => (string)e.Attribute("Name") == namespaceName);
        }
    }
}
