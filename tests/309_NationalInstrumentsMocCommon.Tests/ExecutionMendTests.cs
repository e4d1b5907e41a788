using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // Clone paths as keys (the execution and debug services key their maps by them): two paths that end in root
    // elements of different functions both name the master, so they are equal and one finds the other.
    public class ExecutionMendTests
    {
        [Fact]
        public void TwoMasterPathsOfDifferentFunctionsFindEachOtherAsKeys()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            var project = new Project(host, null, null);
            Envoy first = null, second = null;
            project.TransactionManager.TransactTopLevel("Targets", TransactionPurpose.User, () =>
            {
                first = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("First")).Envoy;
                second = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Second")).Envoy;
            });
            var path = new ClonePath(new NonReentrantPathElement(first));
            var otherPath = new ClonePath(new NonReentrantPathElement(second));

            Assert.Equal(path, otherPath);
            Assert.Contains(otherPath, new HashSet<ClonePath> { path });
        }
    }
}
