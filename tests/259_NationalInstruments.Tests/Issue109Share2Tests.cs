using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// The upgrade of component project files (forward mutations and upgrade files) and the move of built packages
    /// into the installer's temporary directory.
    /// </summary>
    public class Issue109Share2Tests
    {
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";

        [Fact]
        public void TheBuildSpecificationReferencesMutationRemovesAContainerHoldingTwoDefinitionsOnce()
        {
            var references = new XElement(XName.Get("BuildSpecificationReferences", GComponentNamespace),
                new XElement(XName.Get("BuildSpecificationReferenceDefinition", GComponentNamespace)),
                new XElement(XName.Get("BuildSpecificationReferenceDefinition", GComponentNamespace)));
            var root = new XElement("Project", new XElement("Target", references));

            var changed = CreateMutation("RemoveBuildSpecificationReferencesMutation").MutateForward(ref root, out _);

            Assert.True(changed);
            Assert.Empty(root.Descendants(XName.Get("BuildSpecificationReferences", GComponentNamespace)));
        }

        [Fact]
        public void AMemberWithoutATargetLeavesTheLaterMembersTargetsQualified()
        {
            var memberName = XName.Get("DistributionMemberDependencySource", GComponentNamespace);
            var root = new XElement(XName.Get("DistributionDefinition", GComponentNamespace),
                new XElement(memberName, new XAttribute("MemberContentType", "Library")),
                new XElement(memberName, new XAttribute("Target", "Lib.gcomp"), new XAttribute("MemberContentType", "Library")),
                new XElement(memberName, new XAttribute("Target", "Notes.txt"), new XAttribute("MemberContentType", "SupportFile")));

            var changed = CreateMutation("UseAbsoluteQualifiedNameInDistributionMemberTarget").MutateForward(ref root, out _);

            Assert.True(changed);
            Assert.Equal(new[] { ":PC:Interactive:Lib.gcomp", ":NullTarget:Notes.txt" },
                root.Elements(memberName).Attributes("Target").Select(target => target.Value));
        }

        [Fact]
        public void UnloadingAVersionedUpgradeFileRemovesTheMappingsItsLoadAdded()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + UpgradeFileLoader.UpgradeExtension);
            File.WriteAllText(path,
                "<upgradefile version=\"4.0\"><files><file old-name=\"Old.gvi\" new-name=\"New.gvi\" /></files></upgradefile>");
            try
            {
                var manager = new PackageUpgradeManager();
                UpgradeFileLoader.AddNameMappingToUpgradeManager(path, manager);
                Assert.Single(manager.FileNameMappings);

                typeof(UpgradeFileLoader).GetMethod("RemoveNameMappingFromUpgradeManager", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(new UpgradeFileLoader(), new object[] { path, manager });

                Assert.Empty(manager.FileNameMappings);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void APackageThatCannotBeCopiedIntoTheTemporaryDirectoryIsKept()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var outputFolder = Path.Combine(folder, "output");
            Directory.CreateDirectory(outputFolder);
            var package = Path.Combine(outputFolder, "lib_1.0.0_windows_x64.nipkg");
            File.WriteAllText(package, "package");
            try
            {
                var errors = new RecordingBuildErrors();
                var fileService = Activator.CreateInstance(BuildType("DistributionBuildFileIOService"), errors, new NoBuildArtifacts(), false);
                var tempDirectory = (TemporaryBuildDirectory)Activator.CreateInstance(typeof(TemporaryBuildDirectory),
                    BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { fileService, folder }, null);
                // A file of the same name already stands in the temporary directory, so the copy (which does not
                // overwrite) fails.
                File.WriteAllText(Path.Combine(tempDirectory.DirectoryPath, Path.GetFileName(package)), "other");

                var movedPaths = (List<string>)BuildType("BuildVelleviaPackageInstallerDistributionBuildStep")
                    .GetMethod("MovePackagesToTempDirectory", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { fileService, tempDirectory, new[] { package } });

                Assert.True(File.Exists(package));
                Assert.Equal(new[] { package }, movedPaths);
                Assert.NotEmpty(errors.Errors);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static IXmlMutation CreateMutation(string name)
        {
            var type = typeof(PackageUpgradeManager).Assembly.GetType("NationalInstruments.MocCommon.Components.SourceModel." + name, true);
            return (IXmlMutation)Activator.CreateInstance(type, true);
        }

        private static Type BuildType(string name)
        {
            return typeof(TemporaryBuildDirectory).Assembly.GetType("NationalInstruments.MocCommon.Distributions.DistributionBuild." + name, true);
        }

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
