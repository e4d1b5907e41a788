/*
 * Checks the theme editor namespace schema's version gate in two ways. The first is the
 * feature-set validation a composition host runs on a file's recorded namespace version. The
 * second is the parsable namespace's own compatibility verdicts. Validate builds a fresh host
 * holding only the schema, records one version under the schema's namespace name and validates it,
 * and the first test reads an exception as a refusal.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ThemeEditor.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The theme editor's namespace schema: exported for its namespace, it lets files of its versions be read, brings
    // older ones forward, and refuses files older than its oldest compatible version or newer than its own.
    public class NamespaceSchemaTests
    {
        /// <summary>
        /// Returns normally when the version is accepted and lets ModelParserException escape when
        /// it is refused; a new host per call keeps each check independent of the last.
        /// </summary>
        private static void Validate(string version)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ThemeEditorNamespaceSchema)));
            var featureSet = new SourceModelFeatureSet();
            featureSet.NamespaceVersions[ThemeEditorNamespaceSchema.ParsableNamespaceName] = VersionExtensions.Parse(version);
            SourceModelFeatureSet.ValidateFeatureSetCompatibility(host, featureSet, true);
        }

        [Fact]
        public void AThemeFileIsReadFromTheOldestCompatibleVersionUpToTheSchemasOwn()
        {
            // Two accepted versions, then one below (4.7.0f0) and one above (4.9.0d0), so the
            // accepted range is bracketed from both sides.
            Validate("4.8.0f0");
            Validate("4.8.0d0");
            Assert.Throws<ModelParserException>(() => Validate("4.7.0f0"));
            Assert.Throws<ModelParserException>(() => Validate("4.9.0d0"));
        }

        [Fact]
        public void TheParsableNamespaceTellsHowContentOfAVersionIsRead()
        {
            var parsable = new ThemeEditorNamespaceSchema().CreateParsableNamespace();
            Version V(string version) => VersionExtensions.Parse(version);

            Assert.Equal(ThemeEditorNamespaceSchema.ParsableNamespaceName, parsable.NamespaceName);
            // The second argument is null in the first three cases; in the two 5.0.0f0 cases it
            // alone decides between unknown but compatible content (4.8.0d0) and future content
            // (5.0.0d0).
            Assert.Equal(ParsableNamespaceCompatibility.Identical, parsable.CheckCompatibility(V("4.8.0f0"), null));
            Assert.Equal(ParsableNamespaceCompatibility.CompatibleWithForwardMutations, parsable.CheckCompatibility(V("4.8.0d1"), null));
            Assert.Equal(ParsableNamespaceCompatibility.IncompatibleWithPastContent, parsable.CheckCompatibility(V("4.7.0f0"), null));
            Assert.Equal(ParsableNamespaceCompatibility.CompatibleWithUnknownContent, parsable.CheckCompatibility(V("5.0.0f0"), V("4.8.0d0")));
            Assert.Equal(ParsableNamespaceCompatibility.IncompatibleWithFutureContent, parsable.CheckCompatibility(V("5.0.0f0"), V("5.0.0d0")));
            // With no version at all the namespace reports Missing instead of throwing.
            Assert.Equal(ParsableNamespaceCompatibility.Missing, parsable.CheckCompatibility(null, null));
        }
    }
}
