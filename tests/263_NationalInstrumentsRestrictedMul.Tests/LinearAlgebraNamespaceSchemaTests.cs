using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Tests
{
    // The linear-algebra nodes' namespace schema, the one rule of the part that its built files hold (its nodes wait on
    // the multirate diagram): a file that uses the nodes is read, as the file parser checks its features, from the
    // schema's oldest compatible version up to its own, and refused outside.
    public class LinearAlgebraNamespaceSchemaTests
    {
        private static void Validate(string version)
        {
            var schema = typeof(AssemblyLicense).Assembly.GetType(typeof(AssemblyLicense).Namespace + ".DspDiagramLinearAlgebraNamespaceSchema", true);
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), schema));
            var featureSet = new SourceModelFeatureSet();
            featureSet.NamespaceVersions["http://www.ni.com/LabVIEW.DspDiagram.Nodes.LinearAlgebra"] = VersionExtensions.Parse(version);
            SourceModelFeatureSet.ValidateFeatureSetCompatibility(host, featureSet, true);
        }

        [Fact]
        public void AFileWithTheLinearAlgebraNodesIsReadFromTheOldestCompatibleVersionUpToTheSchemasOwn()
        {
            Validate("4.5.0f0");
            Validate("4.5.0d0");
            Assert.Throws<ModelParserException>(() => Validate("4.4.0f0"));
            Assert.Throws<ModelParserException>(() => Validate("4.6.0d0"));
        }
    }
}
