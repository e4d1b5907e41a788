/*
 * Reads rcx XML from exported IRcxProvider classes into a UdrDefinition through RcxStreamParser.
 * ParseUdrDefinition builds a host with the chosen provider and adds a project envoy named for the
 * namespace that carries the rcx namespace binding keyword. It then attaches the parser, parses,
 * and returns the envoy's reference definition. TestRcxProvider yields one stream with two
 * classes, one naming the other as its parent. NotesFirstRcxProvider yields a stream with no
 * namespace element before the real one, and the test checks that the later stream's class is
 * still read.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// A resource class library (an rcx file a provider exports for a namespace) read into the UDR definition of the envoy
    /// that stands for the namespace in the rcx repository: its classes with their kind and base class.
    /// </summary>
    public class RcxStreamParserTests
    {
        /// <summary>
        /// The attribute ties the provider to the TestIO namespace, and the export lets the host
        /// find it as an IRcxProvider.
        /// </summary>
        [UdrNamespace("TestIO")]
        [Export(typeof(IRcxProvider))]
        public sealed class TestRcxProvider : IRcxProvider
        {
            public IEnumerable<Stream> LoadRcxStreams()
            {
                // Because this is an iterator, the stream is created only when the parser
                // enumerates it.
                yield return new MemoryStream(Encoding.UTF8.GetBytes(
                    "<UDRNamespace ID=\"TestIO\"><UDRClass ID=\"Session\" ObjectType=\"Refnum\"/>" +
                    "<UDRClass ID=\"Channel\" Parent=\"UDR_Refnum(Session)\"/></UDRNamespace>"));
            }

            public string RelativePathToResources => "Resources";
        }

        [UdrNamespace("NotesFirstIO")]
        [Export(typeof(IRcxProvider))]
        public sealed class NotesFirstRcxProvider : IRcxProvider
        {
            public IEnumerable<Stream> LoadRcxStreams()
            {
                // This first stream has a Notes root and no namespace element.
                yield return new MemoryStream(Encoding.UTF8.GetBytes("<Notes/>"));
                yield return new MemoryStream(Encoding.UTF8.GetBytes(
                    "<UDRNamespace ID=\"NotesFirstIO\"><UDRClass ID=\"Session\" ObjectType=\"Refnum\"/></UDRNamespace>"));
            }

            public string RelativePathToResources => "Resources";
        }

        [Fact]
        public void AProvidersRcxStreamGivesTheNamespacesUdrDefinitionItsClasses()
        {
            var definition = ParseUdrDefinition(typeof(TestRcxProvider), "TestIO");

            Assert.Equal("TestIO", definition.UdrNamespace);
            // Classes are keyed by the last part of their qualified name.
            var classes = definition.AssociatedClasses.ToDictionary(c => c.Name.Last);
            // The keys are sorted because a dictionary gives no defined order.
            Assert.Equal(new[] { "Channel", "Session" }, classes.Keys.OrderBy(k => k));
            Assert.Equal(RefnumOrTag.Refnum, classes["Session"].ObjectType);
            // The parent written as UDR_Refnum(Session) gives Channel a base class name that ends
            // in Session.
            Assert.Equal("Session", classes["Channel"].BaseClassName.Last);
        }

        [Fact]
        public void ARcxStreamWithoutANamespaceFirstLeavesTheNextStreamsClassesRead()
        {
            var definition = ParseUdrDefinition(typeof(NotesFirstRcxProvider), "NotesFirstIO");

            Assert.Equal("NotesFirstIO", definition.UdrNamespace);
            // Only the class from the second stream is present.
            Assert.Equal("Session", Assert.Single(definition.AssociatedClasses).Name.Last);
        }

        private static UdrDefinition ParseUdrDefinition(System.Type provider, string namespaceName)
        {
            // The target scope service factory is not named as a type here, so it is looked up by
            // its full name in the assembly that holds Project.
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(UdrClass), typeof(UdrDefinition), provider,
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"));
            var project = new Project(host, null, null);
            // The envoy is marked as a UDR definition named for the namespace.
            var envoy = new SourceFileReference { ModelDefinitionType = UdrDefinition.ModelDefinitionTypeKeyword, Name = new QualifiedName(namespaceName) };
            envoy.AddBindingKeyword((BindingKeyword)RcxKeywords.RcxNamespaceKeyword);
            // The envoy is added inside a non-user transaction.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.NonUser, () => project.AddEnvoy(envoy));
            var parser = new RcxStreamParser(host);
            // Attach comes before the parse, because the returned definition is read from this
            // envoy.
            parser.Attach(envoy);

            // The parse hands its task's completion to the host's UI thread once the definition is built; under Mono the
            // host has no dispatcher, or (when another test set one) Mono's dispatcher can't await the operation.
            try
            {
                // Only these two exception types are caught; any other exception propagates and
                // fails the test.
                parser.ParseUdrDefinition();
            }
            catch (System.Exception e) when (e is System.InvalidOperationException || e is System.NotImplementedException)
            {
            }

            // The result is the definition held by the envoy, not a value returned by the parse
            // call.
            return (UdrDefinition)envoy.ReferenceDefinition;
        }
    }
}
