using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A measurement file reader's samples to read kept through save and load, and a namespace's rcx streams read when the
    /// first of them is not a namespace.
    /// </summary>
    public class Issue107Share6Tests
    {
        [UdrNamespace("Share6IO")]
        [Export(typeof(IRcxProvider))]
        public sealed class Share6RcxProvider : IRcxProvider
        {
            public IEnumerable<Stream> LoadRcxStreams()
            {
                yield return new MemoryStream(Encoding.UTF8.GetBytes("<Notes/>"));
                yield return new MemoryStream(Encoding.UTF8.GetBytes(
                    "<UDRNamespace ID=\"Share6IO\"><UDRClass ID=\"Session\" ObjectType=\"Refnum\"/></UDRNamespace>"));
            }

            public string RelativePathToResources => "Resources";
        }

        [Fact]
        public void ZeroSamplesToReadIsKeptWhenTheVIIsSavedAndReadBack()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(ReadFromMeasurementFile));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var node = ReadFromMeasurementFile.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(node);
                node.SamplesToRead = 0;
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            stream.Position = 0;
            var loaded = new SourceFile(host, null);
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(host, stream, "Read.gvi", false).ParseSourceFile(loaded, out _);
            }

            var loadedNode = Assert.Single(Assert.IsType<VirtualInstrument>(loaded.MainDefinition).BlockDiagram.Nodes.OfType<ReadFromMeasurementFile>());
            Assert.Equal(0, loadedNode.SamplesToRead);
        }

        [Fact]
        public void ARcxStreamWithoutANamespaceFirstLeavesTheNextStreamsClassesRead()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(UdrClass), typeof(UdrDefinition), typeof(Share6RcxProvider),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"));
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference { ModelDefinitionType = UdrDefinition.ModelDefinitionTypeKeyword, Name = new QualifiedName("Share6IO") };
            envoy.AddBindingKeyword((BindingKeyword)RcxKeywords.RcxNamespaceKeyword);
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.NonUser, () => project.AddEnvoy(envoy));
            var parser = new RcxStreamParser(host);
            parser.Attach(envoy);

            // As in RcxStreamParserTests: the task's completion goes to the host's UI thread, which Mono may not have.
            try
            {
                parser.ParseUdrDefinition();
            }
            catch (System.Exception e) when (e is System.InvalidOperationException || e is System.NotImplementedException)
            {
            }

            var definition = (UdrDefinition)envoy.ReferenceDefinition;
            Assert.Equal("Share6IO", definition.UdrNamespace);
            Assert.Equal("Session", Assert.Single(definition.AssociatedClasses).Name.Last);
        }
    }
}
