/*
 * Checks how the project updater brings an IDE project's assembly references, and for Visual Basic
 * its imports, in line with a component list's selection. Each test opens an Ide of one project
 * kind and connects a HostAddIn to it, builds libraries with Component, seeds existing references
 * or imports, and runs Update. It then inspects the references and imports the Ide recorded or,
 * where the project object is a mocked project-engine project, the calls made on its mocked
 * reference collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using Moq;
using NationalInstruments.VSDesigner.AddInFramework;
using VSLangProj;
using Xunit;
using VDICE = Microsoft.VisualStudio.VCProjectEngine;

namespace NationalInstruments.DotNET.Common.Tests
{
    /// <summary>
    /// An add-in of the integration, connected as the IDE connects one: it makes the IDE's automation object known.
    /// </summary>
    internal sealed class HostAddIn : MStudioAddIn
    {
        /// <summary>
        /// Nothing is added to the IDE's interface; connecting the add-in is all these tests need.
        /// </summary>
        public override void SetupUI()
        {
        }
    }

    public class ProjectUpdaterTests : IDisposable
    {
        private readonly Libraries _libraries = new Libraries();
        private Ide _ide;
        private HostAddIn _addIn;

        private void Open(string kind)
        {
            _ide = new Ide(kind);
            _addIn = _ide.Connect(new HostAddIn());
        }

        /// <summary>
        /// Dispose uses both _addIn and _ide, so every test must call Open before it ends; the
        /// add-in is disconnected before the libraries and IDE are released.
        /// </summary>
        public void Dispose()
        {
            _addIn.OnDisconnection();
            _libraries.Dispose();
            _ide.Dispose();
        }

        /// <summary>
        /// Each namespace given becomes a namespace of the generated library, which is what the
        /// Visual Basic project's imports are compared against; Selected decides whether Update
        /// adds or removes the component.
        /// </summary>
        private DotNETComponent Component(string name, bool selected, params string[] namespaces)
        {
            DotNETComponent component = DotNETComponentLoader.LoadComponent(_libraries.Add(name, name, namespaces: namespaces));
            component.Selected = selected;
            return component;
        }

        [Fact]
        public void AVisualBasicProjectGetsTheSelectedLibrariesAndTheirImportsAndLosesTheUnselectedOnes()
        {
            Open(PrjKind.prjKindVBProject);
            DotNETComponent visa = Component("Visa", true, "Instruments.Visa");
            DotNETComponent legacy = Component("Legacy", false, "Instruments.Legacy");
            DotNETComponent kept = Component("Kept", true, "Instruments.Kept");
            _ide.References[legacy.Name] = legacy.Path;
            _ide.References[kept.Name] = kept.Path;
            _ide.Imports.AddRange(new[] { "Instruments.Legacy", "Instruments.Kept" });

            // Visa is selected and absent, so it is added with its import; Legacy is unselected
            // and present, so its reference and import are removed; Kept is selected and present,
            // so it stays.
            new DotNETProjectUpdater().Update(new DotNETComponentList(new[] { visa, legacy, kept }));

            Assert.Equal(new[] { kept.Name, visa.Name }, _ide.References.Keys.OrderBy(k => k));
            Assert.Equal(visa.Path, _ide.References[visa.Name]);
            Assert.Equal(new[] { "Instruments.Kept", "Instruments.Visa" }, _ide.Imports.OrderBy(i => i));
        }

        [Fact]
        public void ACSharpProjectImportsNothing()
        {
            Open(PrjKind.prjKindCSharpProject);
            DotNETComponent visa = Component("Visa", true, "Instruments.Visa");

            new DotNETProjectUpdater().Update(visa);

            Assert.Equal(visa.Path, _ide.References[visa.Name]);
            Assert.Empty(_ide.Imports);
        }

        [Fact]
        public void AVisualCppProjectGetsItsAssemblyReferencesThroughTheProjectEngine()
        {
            Open("{8BC9CEB8-8B4A-11D0-8D11-00A0C91BC942}");
            DotNETComponent visa = Component("Visa", true);
            DotNETComponent legacy = Component("Legacy", false);
            var added = new List<string>();
            var legacyReference = new Mock<VDICE.VCReference>();
            legacyReference.Setup(r => r.Name).Returns(legacy.Name);
            var references = new Mock<VDICE.VCReferences>();
            // MatchName tells the updater which names the project already references: Visa is
            // reported absent and Legacy present.
            references.Setup(r => r.MatchName(visa.Name, true)).Returns(false);
            references.Setup(r => r.MatchName(legacy.Name, true)).Returns(true);
            // Count and the one-based Item(1) let the updater walk the single existing reference,
            // which carries Legacy's name, so it can remove the unselected one.
            references.Setup(r => r.Count).Returns(1);
            references.Setup(r => r.Item(1)).Returns(legacyReference.Object);
            references.Setup(r => r.AddAssemblyReference(It.IsAny<string>())).Callback<string>(added.Add);
            var project = new Mock<VDICE.VCProject>();
            project.Setup(p => p.VCReferences).Returns(references.Object);
            _ide.Project.Setup(p => p.Object).Returns(project.Object);

            new DotNETProjectUpdater().Update(new DotNETComponentList(new[] { visa, legacy }));

            Assert.Equal(new[] { visa.Path }, added);
            legacyReference.Verify(r => r.Remove(), Times.Once());
        }
    }
}
