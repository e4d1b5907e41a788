/*
 * Drives the component wizard add-in through a fake IDE whose DTE objects are Moq mocks, alongside
 * a temporary set of component libraries. The constructor connects the add-in and Dispose
 * disconnects it before disposing the libraries and the IDE. Tests raise the mocked IDE events by
 * hand and then read the add-in's command state or the project's references.
 */
using System;
using System.IO;
using System.Linq;
using EnvDTE;
using Moq;
using NationalInstruments.DotNET.Common.Tests;
using VSLangProj;
using Xunit;

namespace NationalInstruments.DotNET.ComponentWizard.Tests
{
    public class AddInTests : IDisposable
    {
        private readonly Libraries _libraries = new Libraries();
        private readonly Ide _ide = new Ide(PrjKind.prjKindCSharpProject);
        private readonly AddIn _addIn;

        public AddInTests()
        {
            // Connect returns the connected add-in, which the tests keep for their QueryStatus
            // calls and for disconnecting.
            _addIn = _ide.Connect(new AddIn());
        }

        public void Dispose()
        {
            // Disconnection comes first, while the IDE the add-in was connected to still exists.
            _addIn.OnDisconnection();
            _libraries.Dispose();
            _ide.Dispose();
        }

        private vsCommandStatus Status(string command)
        {
            // The status starts as unsupported, so a command the add-in leaves untouched reads as
            // unsupported.
            vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            // Commands are queried by full name: the add-in's qualified class name, a dot, then
            // the command.
            _addIn.QueryStatus("NationalInstruments.DotNET.ComponentWizard.AddIn." + command, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            return status;
        }

        [Fact]
        public void TheAddInPutsItsCommandsOnTheToolsMenuAndOffersTheWizardOnlyForCodeProjects()
        {
            // The registered control names are sorted so that the order in which the add-in adds
            // them does not matter.
            Assert.Equal(new[] { "ComponentWizard", "RefreshLicxFile" }, _ide.Controls.Keys.OrderBy(k => k));

            // The enabled state is read after a selection change has been raised on the mocked
            // selection events.
            Mock.Get(_ide.Dte.Object.Events.SelectionEvents).Raise(s => s.OnChange += null);
            Assert.True(_ide.Controls["ComponentWizard"].Object.Enabled);
            Assert.Equal(vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled, Status("ComponentWizard"));

            // A setup project holds no references.
            _ide.Project.Setup(p => p.Kind).Returns("{54435603-DBB4-11D2-8724-00A0C9A8B90C}");
            // With a plain object as the project's object, the wizard's control is disabled and
            // QueryStatus reports Supported without Enabled.
            _ide.Project.Setup(p => p.Object).Returns(new object());
            Mock.Get(_ide.Dte.Object.Events.SelectionEvents).Raise(s => s.OnChange += null);
            Assert.False(_ide.Controls["ComponentWizard"].Object.Enabled);
            Assert.Equal(vsCommandStatus.vsCommandStatusSupported, Status("ComponentWizard"));
        }

        [Fact]
        public void OnceTheSolutionIsOpenAReferencedLibraryBringsTheLibrariesItNeeds()
        {
            // Common is hidden and Visa lists it as a dependency; Add returns the value the IDE is
            // expected to hold for that library's reference.
            string common = _libraries.Add("Common", "Common", visible: false);
            string visa = _libraries.Add("Visa", "Instruments/Visa", dependencies: new[] { "Common" });
            // Reference names are the library set's Id, a dot and the library name.
            string visaName = _libraries.Id + ".Visa";

            // Before a solution is open the add-in follows no project's references.
            _ide.References[visaName] = visa;
            // Adding Visa before the solution opens leaves Visa as the only reference.
            _ide.ReferencesEvents.Raise(r => r.ReferenceAdded += null, _ide.Reference(visaName));
            Assert.Equal(new[] { visaName }, _ide.References.Keys);

            // After Opened is raised, the same ReferenceAdded event brings in Common; a count of 2
            // shows Visa was not added twice.
            Mock.Get(_ide.Dte.Object.Events.SolutionEvents).Raise(s => s.Opened += null);
            _ide.ReferencesEvents.Raise(r => r.ReferenceAdded += null, _ide.Reference(visaName));

            Assert.Equal(common, _ide.References[_libraries.Id + ".Common"]);
            Assert.Equal(2, _ide.References.Count);
        }
    }
}
