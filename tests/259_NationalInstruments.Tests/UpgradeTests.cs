/*
 * Runs the component upgrade code against small XML trees built in memory and against one upgrade
 * file on disk. CreateMutation makes each mutation by name, and MutateForward is called with the
 * root passed by ref; the tests check its result and the rewritten XML. The last test writes a
 * versioned upgrade file to a random temp path, adds its name mappings to a PackageUpgradeManager,
 * removes them through the loader's non-public remove method, and deletes the file in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Components.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.ComponentEditor
{
    /// <summary>
    /// The upgrade of component project files: forward mutations of the file's XML, and the name mappings of upgrade files.
    /// </summary>
    public class UpgradeTests
    {
        /// <summary>
        /// The namespace the test elements are put in, matching the component file's XML.
        /// </summary>
        private const string GComponentNamespace = "http://www.ni.com/GComponent.xsd";

        [Fact]
        public void TheBuildSpecificationReferencesMutationRemovesAContainerHoldingTwoDefinitionsOnce()
        {
            // Two definitions in one container, so a removal made once per definition would reach
            // the same container twice.
            var references = new XElement(XName.Get("BuildSpecificationReferences", GComponentNamespace),
                new XElement(XName.Get("BuildSpecificationReferenceDefinition", GComponentNamespace)),
                new XElement(XName.Get("BuildSpecificationReferenceDefinition", GComponentNamespace)));
            // The Project and Target wrappers place the container below the root, where
            // Descendants searches.
            var root = new XElement("Project", new XElement("Target", references));

            // The out value is discarded; the result says whether the tree changed.
            var changed = CreateMutation("RemoveBuildSpecificationReferencesMutation").MutateForward(ref root, out _);

            Assert.True(changed);
            Assert.Empty(root.Descendants(XName.Get("BuildSpecificationReferences", GComponentNamespace)));
        }

        [Fact]
        public void AMemberWithoutATargetLeavesTheLaterMembersTargetsQualified()
        {
            var memberName = XName.Get("DistributionMemberDependencySource", GComponentNamespace);
            // The first member has no Target attribute at all, and it must not stop the later two
            // from being rewritten.
            var root = new XElement(XName.Get("DistributionDefinition", GComponentNamespace),
                new XElement(memberName, new XAttribute("MemberContentType", "Library")),
                new XElement(memberName, new XAttribute("Target", "Lib.gcomp"), new XAttribute("MemberContentType", "Library")),
                new XElement(memberName, new XAttribute("Target", "Notes.txt"), new XAttribute("MemberContentType", "SupportFile")));

            var changed = CreateMutation("UseAbsoluteQualifiedNameInDistributionMemberTarget").MutateForward(ref root, out _);

            Assert.True(changed);
            // Attributes skips the first member, which has no Target, so only two values come
            // back: the library's becomes :PC:Interactive:Lib.gcomp and the support file's becomes
            // :NullTarget:Notes.txt.
            Assert.Equal(new[] { ":PC:Interactive:Lib.gcomp", ":NullTarget:Notes.txt" },
                root.Elements(memberName).Attributes("Target").Select(target => target.Value));
        }

        [Fact]
        public void ALibraryMemberWhoseTargetNamesNoBuildSpecificationIsLeftAsItIsByTheBuildTargetMutation()
        {
            var memberName = XName.Get("DistributionMemberDependencySource", GComponentNamespace);
            // The library's target is a bare file name, unlike the application's fully qualified
            // :PC:Interactive:App.gcomp.
            var distribution = new XElement(XName.Get("DistributionDefinition", GComponentNamespace),
                new XElement(memberName, new XAttribute("Target", "Lib.gcomp"), new XAttribute("MemberContentType", "Library")),
                new XElement(memberName, new XAttribute("Target", ":PC:Interactive:App.gcomp"), new XAttribute("MemberContentType", "Application")));
            var root = new XElement("Project", distribution);

            var changed = CreateMutation("DistributionAddBuildTargetMutation").MutateForward(ref root, out _);

            Assert.True(changed);
            // Element returns the first member, the library, whose bare target must stay unchanged
            // next to the added build target of :PC.
            Assert.Equal(":PC", distribution.Element(XName.Get("DistributionBuildTarget", GComponentNamespace)).Attribute("Target").Value);
            Assert.Equal("Lib.gcomp", distribution.Element(memberName).Attribute("Target").Value);
        }

        [Fact]
        public void UnloadingAVersionedUpgradeFileRemovesTheMappingsItsLoadAdded()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + UpgradeFileLoader.UpgradeExtension);
            // The version attribute makes this a versioned file; its one entry maps Old.gvi to
            // New.gvi.
            File.WriteAllText(path,
                "<upgradefile version=\"4.0\"><files><file old-name=\"Old.gvi\" new-name=\"New.gvi\" /></files></upgradefile>");
            try
            {
                var manager = new PackageUpgradeManager();
                UpgradeFileLoader.AddNameMappingToUpgradeManager(path, manager);
                // The load must add exactly one mapping.
                Assert.Single(manager.FileNameMappings);

                // The remove method is a non-public instance method, so it is invoked on a new
                // loader; it must still find and remove the mapping that the static add put in.
                typeof(UpgradeFileLoader).GetMethod("RemoveNameMappingFromUpgradeManager", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(new UpgradeFileLoader(), new object[] { path, manager });

                Assert.Empty(manager.FileNameMappings);
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static IXmlMutation CreateMutation(string name)
        {
            // Mutations are found by short name in PackageUpgradeManager's assembly; true makes a
            // missing type throw and lets CreateInstance use a non-public constructor.
            var type = typeof(PackageUpgradeManager).Assembly.GetType("NationalInstruments.MocCommon.Components.SourceModel." + name, true);
            return (IXmlMutation)Activator.CreateInstance(type, true);
        }
    }
}
