/*
 * The class holds three separate checks. The run and pause VI nodes carry the same data type on
 * their reference in and out terminals. The rcx referenced file service, attached to an envoy
 * named after one provider's namespace, takes that provider's assembly location as its storage
 * path, even though another provider is primary and lists two namespaces. Switching a case
 * structure with a string selector to ignore case makes the selector take its desired width. The
 * two nested providers are composition exports used only by the rcx test, and each returns no rcx
 * streams.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The VI server nodes' reference passthrough, the rcx file service's provider match and the case
    /// structure's final rules.
    /// </summary>
    public class ServerNodeRcxAndCaseSelectorTests
    {
        /// <summary>
        /// Declares the single namespace that the envoy's name matches.
        /// </summary>
        [UdrNamespace("TestIO")]
        [Export(typeof(IRcxProvider))]
        public sealed class SingleNamespaceProvider : IRcxProvider
        {
            public IEnumerable<Stream> LoadRcxStreams() => Enumerable.Empty<Stream>();

            public string RelativePathToResources => "Resources";
        }

        /// <summary>
        /// Marked primary and lists two namespaces, neither of them TestIO, so a service that
        /// chooses by name match must still pick the single-namespace provider.
        /// </summary>
        [UdrNamespace("First")]
        [UdrNamespace("Second")]
        [IsPrimary(true)]
        [Export(typeof(IRcxProvider))]
        public sealed class TwoNamespaceProvider : IRcxProvider
        {
            public IEnumerable<Stream> LoadRcxStreams() => Enumerable.Empty<Stream>();

            public string RelativePathToResources => "Resources";
        }

        [Fact]
        public void RunAndPauseVIPassTheirVIReferenceThroughUnchanged()
        {
            var run = RunVI.Create(ElementCreateInfo.ForNew);
            var pause = PauseVI.Create(ElementCreateInfo.ForNew);

            Assert.Equal(run.ReferenceInTerminal.DataType, run.ReferenceOutTerminal.DataType);
            Assert.Equal(pause.ReferenceInTerminal.DataType, pause.ReferenceOutTerminal.DataType);
        }

        [Fact]
        public void AnRcxFileIsStoredWithItsProviderWhenAnotherProviderListsSeveralNamespaces()
        {
            // The host is composed from both providers plus the target scope service factory,
            // which is fetched by name from the Project type's assembly.
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(SingleNamespaceProvider), typeof(TwoNamespaceProvider),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"));
            var project = new Project(host, null, null);
            var envoy = new SourceFileReference { Name = new QualifiedName("TestIO") };
            // The envoy joins the project inside a top-level transaction before the service is
            // attached to it.
            project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.NonUser, () => project.AddEnvoy(envoy));
            var service = new RcxReferencedFileService();
            service.Attach(envoy);

            // The storage path is the assembly location of the provider whose namespace equals the
            // envoy's name, TestIO.
            Assert.Equal(typeof(SingleNamespaceProvider).Assembly.GetAssemblyLocation(), service.StoragePath);
        }

        [Fact]
        public void IgnoringCaseOnAStringSelectorWidensTheSelector()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(CaseStructure), typeof(CaseDiagram), typeof(CaseSelector));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var caseStructure = CaseStructure.Create();
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(caseStructure));
            var selector = caseStructure.Selector;
            // The selector is typed as a string first, because ignore case is tested on a string
            // selector; its width is captured afterwards as the baseline.
            file.TransactionManager.TransactTopLevel("String", TransactionPurpose.User, () => selector.PrimaryOuterTerminal.DataType = SolvaNia.String);
            float width = selector.Width;

            file.TransactionManager.TransactTopLevel("Ignore case", TransactionPurpose.User, () => caseStructure.IgnoreUpperLowerCase = true);

            Assert.True(selector.InIgnoreCaseMode);
            // In ignore-case mode the selector is resized to its desired width, which differs from
            // the string width captured before.
            Assert.Equal(selector.DesiredWidth, selector.Width);
            Assert.NotEqual(width, selector.Width);
        }
    }
}
