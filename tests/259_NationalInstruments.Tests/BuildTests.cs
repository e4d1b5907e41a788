/*
 * Exercises the build code through its builder errors, the library job factory, the saving of a
 * job's total time, a build output's list of built files, and the distribution file service used
 * when packages are moved into a temporary build directory. Many of the types and methods reached
 * are non-public, so the tests look them up by full name through reflection, with the throw flag
 * set so that a missing type fails at once. Two private helper classes go into the file service:
 * RecordingBuildErrors lets a test read back the errors reported, and NoBuildArtifacts keeps no
 * artifacts at all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// Builds: the builder's errors, the build queue's jobs, the record of a build's output files and the move of built
    /// packages into the installer's temporary directory.
    /// </summary>
    public class BuildTests
    {
        [Fact]
        public void BuilderErrorsWithoutAnImpactedFileCompareAndHash()
        {
            // Equality is checked for a null impacted file against both a null file and "a.c", so
            // a null file must compare and hash without throwing.
            var descriptor = new MessageDescriptor("BackEndCompileException", "The back end failed.");
            var error = new FileBuilderError(descriptor, null);

            // The == operator itself must report two separately built errors with equal parts as
            // equal.
            Assert.True(error == new FileBuilderError(descriptor, null));
            Assert.False(error == new FileBuilderError(descriptor, "a.c"));
            Assert.Equal(error.GetHashCode(), new FileBuilderError(descriptor, null).GetHashCode());
        }

        [Fact]
        public void TheLibraryFactoryMakesAJobFromABuildNameWithoutAnEnvoy()
        {
            // The job list's CreateNewJob calls this overload with a build name and a host instead of an envoy.
            Type factoryType = typeof(BuildQueueJobId).Assembly.GetType("NationalInstruments.MocCommon.Components.BuildQueue.Model.LibraryJobFactory", true);
            // Passing true lets Activator use a non-public parameterless constructor.
            var factory = (IBuildQueueJobFactory)Activator.CreateInstance(factoryType, true);

#pragma warning disable CS0618
            // The obsolete overload is called, hence the suppressed CS0618, with a default job id,
            // an output path and the build name "Release"; the three trailing arguments are null.
            IBuildQueueJob job = factory.CreateJob(default(BuildQueueJobId), "out/Library.gll", "Release", null, null, null);
#pragma warning restore CS0618

            Assert.Equal("G Library", job.JobTypeIdentifier);
            Assert.Equal("Release", job.BuildName);
        }

        [Fact]
        public void AJobThatTookADayOrMoreKeepsItsDaysInTheSavedJobList()
        {
            // The same folder is passed to both SerializeJob and ParseJobElement, so the round
            // trip uses one base for the job's path.
            var folder = Path.GetTempPath();
            // A finished library build of 1 day, 2 h, 3 min and 4 s, as the job list's factory recovers it.
            var parsed = new ParsedJobElement(default(BuildQueueJobId), false, false, Path.Combine(folder, "Library.gll"), "Release",
                JobState.Success, new TimeSpan(1, 2, 3, 4), DateTime.Now, NationalInstruments.Core.QualifiedName.Empty, NationalInstruments.Core.QualifiedName.Empty);
            // LibraryJob is made by name from the parsed element and a component from
            // ComponentModelTests.CreateComponent; the two trailing arguments are null.
            var job = (BuildQueueJobBase)Activator.CreateInstance(typeof(BuildQueueJobId).Assembly.GetType("NationalInstruments.MocCommon.Components.BuildQueue.Model.LibraryJob", true),
                parsed, ComponentModelTests.CreateComponent(), null, null);
            var saved = new XElement("Job");

            // Writes the job, with its total time, into the empty Job element.
            job.SerializeJob(saved, folder);

            // The round trip must keep the whole 1.02:03:04 span; a saved form that dropped the
            // days would read back as 02:03:04.
            Assert.Equal(new TimeSpan(1, 2, 3, 4), BuildQueueJobBaseHelper.ParseJobElement(saved, folder).TotalTime);
        }

        [Fact]
        public void AFileInASiblingFolderIsNotRecordedAsBuildOutput()
        {
            var output = new BuildOutput(@"C:\Builds\Motor", string.Empty);

            output.AddBuildArtifact(@"C:\Builds\Motor\Motor.nipkg");
            // C:\Builds\Motor2 begins with the text C:\Builds\Motor, so a plain string prefix
            // check would accept it; the expected list shows it must be left out as lying outside
            // the folder.
            output.AddBuildArtifact(@"C:\Builds\Motor2\Motor2.nipkg");

            Assert.Equal(new[] { @"C:\Builds\Motor\Motor.nipkg" }, output.BuiltArtifacts);
        }

        [Fact]
        public void SettingTheRecordedFilesToThemselvesKeepsThem()
        {
            var output = new BuildOutput(@"C:\Builds\Motor", string.Empty);
            output.AddBuildArtifact(@"C:\Builds\Motor\Motor.nipkg");

            // Assigning the list its own value must not empty it, as would happen if the setter
            // cleared the store before copying from that same store.
            output.BuiltArtifacts = output.BuiltArtifacts;

            Assert.Equal(new[] { @"C:\Builds\Motor\Motor.nipkg" }, output.BuiltArtifacts);
        }

        [Fact]
        public void APackageThatCannotBeCopiedIntoTheTemporaryDirectoryIsKept()
        {
            // A random folder under the system temp path keeps runs apart; the finally block
            // deletes it with everything in it.
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var outputFolder = Path.Combine(folder, "output");
            Directory.CreateDirectory(outputFolder);
            var package = Path.Combine(outputFolder, "lib_1.0.0_windows_x64.nipkg");
            File.WriteAllText(package, "package");
            try
            {
                var errors = new RecordingBuildErrors();
                // The file service takes the recording error list, an artifact recorder that keeps
                // nothing, and false as its third argument.
                var fileService = Activator.CreateInstance(BuildType("DistributionBuildFileIOService"), errors, new NoBuildArtifacts(), false);
                // The Instance and NonPublic flags let CreateInstance reach the non-public
                // constructor, which takes the file service and the base folder.
                var tempDirectory = (TemporaryBuildDirectory)Activator.CreateInstance(typeof(TemporaryBuildDirectory),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { fileService, folder }, null);
                // A file of the same name already stands in the temporary directory, so the copy (which does not
                // overwrite) fails.
                File.WriteAllText(Path.Combine(tempDirectory.DirectoryPath, Path.GetFileName(package)), "other");

                // The private static move method gets the file service, the temporary directory
                // and one package path, and returns the package paths to use afterwards.
                var movedPaths = (List<string>)BuildType("BuildVelleviaPackageInstallerDistributionBuildStep")
                    .GetMethod("MovePackagesToTempDirectory", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { fileService, tempDirectory, new[] { package } });

                // Because the copy failed, the original must still exist, the returned list must
                // hold its original path rather than one in the temporary directory, and the
                // failure must show up as a build error.
                Assert.True(File.Exists(package));
                Assert.Equal(new[] { package }, movedPaths);
                Assert.NotEmpty(errors.Errors);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ABlankOutputDirectoryIsABuildErrorNotAnException()
        {
            var errors = new RecordingBuildErrors();
            // Built as above, but cast to the interface so that CreateDirectory can be called
            // directly.
            var fileService = (IDistributionBuildFileIOService)Activator.CreateInstance(BuildType("DistributionBuildFileIOService"), errors, new NoBuildArtifacts(), false);

            // A whitespace-only path must make CreateDirectory return false and report an error,
            // not throw.
            Assert.False(fileService.CreateDirectory(" "));
            Assert.NotEmpty(errors.Errors);
        }

        [Fact]
        public void TheControlFilesDependsFieldHasNoCommaAfterItsLastPackage()
        {
            // Two dependencies with no version requirement, so each should be written as its bare
            // name.
            var dependencies = new[] { "lib", "tools" }.Select(name => new DistributionDependencyContent
                { Name = name, VersionRequirement = NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.None }).ToList();
            var control = new StringBuilder();

            // The helper type and its writer method are non-public, so both are found by name; the
            // method appends one field line to the StringBuilder.
            typeof(TemporaryBuildDirectory).Assembly.GetType("NationalInstruments.ComponentEditor.PackageBuilder.NipkgHelpers", true)
                .GetMethod("WriteDependencySectionForVelleviaControlFile", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { control, "Depends", dependencies });

            // The names are joined by ", " and the line ends with a newline straight after the
            // last name, with no trailing comma.
            Assert.Equal("Depends: lib, tools" + Environment.NewLine, control.ToString());
        }

        /// <summary>
        /// Finds a type of the distribution build namespace by its short name in the assembly that
        /// holds TemporaryBuildDirectory, and throws if it is not there.
        /// </summary>
        private static Type BuildType(string name)
        {
            return typeof(TemporaryBuildDirectory).Assembly.GetType("NationalInstruments.MocCommon.Distributions.DistributionBuild." + name, true);
        }

        /// <summary>
        /// Puts every message given to AddError or AddMemberError into one list, so a test can
        /// assert that an error was reported; the member-error properties always report none.
        /// </summary>
        private sealed class RecordingBuildErrors : IDistributionBuildErrorsProvider
        {
            private readonly List<string> _errors = new List<string>();

            public IReadOnlyList<string> Errors => _errors;

            public IReadOnlyList<string> MemberErrors => new string[0];

            public bool HasErrors => _errors.Count > 0;

            public bool HasMemberErrors => false;

            public void AddError(string errorMessage) => _errors.Add(errorMessage);

            public void AddMemberError(string errorMessage) => _errors.Add(errorMessage);
        }

        /// <summary>
        /// An artifact recorder that ignores every record and every delete, and always lists no
        /// artifacts.
        /// </summary>
        private sealed class NoBuildArtifacts : IDistributionBuildArtifactsRecorder
        {
            public void RecordBuildArtifact(string path)
            {
            }

            public void DeleteBuildArtifactRecord(string path)
            {
            }

            public IEnumerable<string> BuildArtifacts => new string[0];
        }
    }
}
