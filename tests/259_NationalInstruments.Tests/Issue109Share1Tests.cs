using System;
using System.Reflection;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    public class Issue109Share1Tests
    {
        [Fact]
        public void BuilderErrorsWithoutAnImpactedFileCompareAndHash()
        {
            var descriptor = new MessageDescriptor("BackEndCompileException", "The back end failed.");
            var error = new FileBuilderError(descriptor, null);

            Assert.True(error == new FileBuilderError(descriptor, null));
            Assert.False(error == new FileBuilderError(descriptor, "a.c"));
            Assert.Equal(error.GetHashCode(), new FileBuilderError(descriptor, null).GetHashCode());
        }

        [Fact]
        public void TheLibraryFactoryMakesAJobFromABuildNameWithoutAnEnvoy()
        {
            // The job list's CreateNewJob calls this overload with a build name and a host instead of an envoy.
            Type factoryType = typeof(BuildQueueJobId).Assembly.GetType("NationalInstruments.MocCommon.Components.BuildQueue.Model.LibraryJobFactory", true);
            var factory = (IBuildQueueJobFactory)Activator.CreateInstance(factoryType, true);

#pragma warning disable CS0618
            IBuildQueueJob job = factory.CreateJob(default(BuildQueueJobId), "out/Library.gll", "Release", null, null, null);
#pragma warning restore CS0618

            Assert.Equal("G Library", job.JobTypeIdentifier);
            Assert.Equal("Release", job.BuildName);
        }
    }
}
