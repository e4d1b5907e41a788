using System.ComponentModel.Composition.Hosting;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// A new project of the desktop program, made by the document manager of the product feature set's host: after the
    /// exported project initializations, the feature set gives it its own automatic error handling setting, taken from the
    /// product preference of that moment.
    /// </summary>
    public class NewProjectTests
    {
        /// <summary>An exported project initialization that keeps the project the document manager hands it.</summary>
        [ExportProjectInitialization]
        public sealed class KeepProject : IProjectInitialization
        {
            public static Project Project { get; private set; }

            public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo) => Project = project;

            public void InitFromCommandLine(Project project, CommandLineArguments arguments) { }

            public void OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo) { }

            public Task OnSourceFileBackgroundLoadCompleteAsync(Project project) => Task.FromResult(0);

            public ITargetScopeService CreateDefaultTarget(Project project) => null;
        }

        [Fact]
        public void ANewProjectKeepsTheAutomaticErrorHandlingOfTheProductPreferenceItWasMadeWith()
        {
            PreferencesHelper.InMemoryOnly = true;
            var featureSet = new LabVIEWThemedStartupInfo(default(CodeReadiness), null, false).CreateFeatureSet();
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(KeepProject)));
            ShellApplication.SetupHost(host, featureSet);
            try
            {
                AutomaticErrorHandlingExtensions.SetAutomaticErrorHandlingProductSetting(true);
                // The product's initialization goes on, after the setting, to the project's development system, which is
                // instantiated into the system designer's diagram: this host holds no system designer, so the creation
                // stops there.
                Record.Exception(() => host.GetSharedExportedValue<IDocumentManager>().NewProjectAsync(ProjectCreateInfo.Default).GetAwaiter().GetResult());
                AutomaticErrorHandlingExtensions.SetAutomaticErrorHandlingProductSetting(false);
                Assert.True(KeepProject.Project.IsAutomaticErrorHandlingEnabled());
            }
            finally
            {
                PreferencesHelper.ClearPreference(typeof(AutomaticErrorHandlingExtensions), "AutomaticErrorHandlingIsEnabledByDefault");
            }
        }
    }
}
