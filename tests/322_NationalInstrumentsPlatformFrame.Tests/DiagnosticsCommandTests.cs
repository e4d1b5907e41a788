/*
 * Composes the diagnostics menu providers, a test feature set and a document manager into one
 * host, wraps the host in a document edit site and drives the menu commands that the site's
 * command content manager collects. The helpers build the site, make command parameters scoped to
 * that site, and look up a menu command by its unique id. The crash test uses the hedges content
 * alone, without a site. Toggling commands are run twice, or switched back in a finally block, so
 * each test ends with the option where it began; the shuffling option is static, so later tests
 * see it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.Diagnostics.TaskShuffler;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.PlatformFramework.Diagnostics.Hedges;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>The application's feature set of the tests: it lets every command run.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class DiagnosticsTestFeatureSet : IApplicationFeatureSet
    {
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "Test";

        public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>
    /// The diagnostics menu as the shell composes it: the exported providers bound to the application window push their
    /// commands under the Diagnostics menu, and the commands run in the window's edit site.
    /// </summary>
    public class DiagnosticsCommandTests
    {
        /// <summary>
        /// Only the listed types are composed, so the menu holds just what these providers push.
        /// DocumentManager is included because the starve test casts the shared IDocumentManager
        /// export back to this type.
        /// </summary>
        private static DocumentEditSite CreateSite()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(DiagnosticsTestFeatureSet),
                typeof(DocumentManager),
                typeof(DiagnosticPushCommandContentProvider),
                typeof(HtmlDiagnosticsContentProvider),
                typeof(DiagnosticsConfigurationPaneToolWindowType),
                typeof(HedgesMenuContent)));
            return new DocumentEditSite(host);
        }

        /// <summary>
        /// Creates a T and attaches a selection parameter bound to an empty selection, the site's
        /// host and the site. A command executed or queried with it therefore acts on this site
        /// with nothing selected.
        /// </summary>
        private static T ParameterIn<T>(DocumentEditSite site) where T : BaseCommandParameter, new()
        {
            var parameter = new T();
            var scoped = new SelectionCommandParameter();
            scoped.Attach(Enumerable.Empty<IViewModel>(), site.Host, site);
            parameter.AttachService(scoped);
            return parameter;
        }

        /// <summary>
        /// Single throws if no menu command has this id or if more than one does, so each lookup
        /// also checks that the id is pushed exactly once.
        /// </summary>
        private static ICommandEx MenuCommand(DocumentEditSite site, string uniqueId)
        {
            return site.CommandContentManager.MenuCommands.Single(command => command.UniqueId == uniqueId);
        }

        [Fact]
        public void TheDiagnosticsMenuIsPushedToTheWindowAndItsCommandsRunInTheSite()
        {
            var site = CreateSite();
            // The list is a snapshot of the menu commands as the site composed them.
            var menu = site.CommandContentManager.MenuCommands.ToList();

            Assert.Contains(DiagnosticPushCommandContentProvider.GCCollectCommand, menu);
            Assert.Contains(menu, command => command.UniqueId == "NI.Diagnostics:StarveLowPriority");
            Assert.Contains(menu, command => command is ToolWindowCommand && command.UniqueId == DiagnosticsConfigurationPaneToolWindowType.WindowIdValue);
            Assert.Contains(HedgesSpecialButton.ThrowExceptionCommand, menu);
            // Every command whose id begins with the diagnostics prefix must hang directly under
            // the Diagnostics menu. The ordinal comparison keeps the prefix match independent of
            // the current culture.
            Assert.All(menu.Where(command => command.UniqueId.StartsWith("NI.Diagnostics:", StringComparison.Ordinal)),
                command => Assert.Same(MenuPathCommands.DiagnosticsMenu, command.MenuParent));
            // The hierarchy runs from the top menu down to the command itself: the report-error
            // command sits under the hedges menu, which sits under the Diagnostics menu.
            Assert.Equal(new ICommandEx[] { MenuPathCommands.DiagnosticsMenu, HedgesSpecialButton.HedgesMenu, HedgesSpecialButton.ReportErrorCommand },
                site.CommandContentManager.GetCommandHierarchy(HedgesSpecialButton.ReportErrorCommand));

            // Enable Shuffling: flips the option the core's task shuffler reads (and the diagnostics window's check box shows).
            var shuffling = ScheduledUIActivityShufflerOptions.IsShufflingEnabled;
            var toggle = MenuCommand(site, "NI.Diagnostics:EnableScheduledActivityShuffling");
            // The first run inverts the static option and the second restores it, so the test
            // leaves shuffling as it found it.
            toggle.Execute(ParameterIn<BaseCommandParameter>(site), null);
            Assert.Equal(!shuffling, ScheduledUIActivityShufflerOptions.IsShufflingEnabled);
            toggle.Execute(ParameterIn<BaseCommandParameter>(site), null);
            Assert.Equal(shuffling, ScheduledUIActivityShufflerOptions.IsShufflingEnabled);
        }

        [Fact]
        public void StarvingLowPriorityWorkIsOneCommandPerProviderThatTogglesAndShowsItsState()
        {
            var site = CreateSite();
            // The cast holds because CreateSite composes DocumentManager as the IDocumentManager
            // export. The next test covers the same command with no active project.
            var documentManager = (DocumentManager)site.Host.GetSharedExportedValue<IDocumentManager>();
            documentManager.ActiveProject = new Project(site.Host, null, null);
            var starve = MenuCommand(site, "NI.Diagnostics:StarveLowPriority");

            // The application's content is built again for the same provider: the same command is pushed.
            var provider = site.Host.GetExports<IPushCommandContent>().Select(export => export.Value).OfType<DiagnosticPushCommandContentProvider>().Single();
            var builder = new CommandContentBuilder(null, null);
            provider.CreateApplicationContent(builder);
            Assert.Contains(starve, builder.CommandContents.Select(content => content.Command));

            // CanExecute writes the command's current state into the checkable parameter's
            // IsChecked, so a fresh parameter is made for each reading.
            var state = ParameterIn<CheckableCommandParameter>(site);
            Assert.True(starve.CanExecute(state, null));
            Assert.False(state.IsChecked);

            // Each Execute flips the state: unchecked at first, checked after the first run,
            // unchecked again after the second, which also leaves it off for other tests.
            starve.Execute(ParameterIn<BaseCommandParameter>(site), null);
            state = ParameterIn<CheckableCommandParameter>(site);
            starve.CanExecute(state, null);
            Assert.True(state.IsChecked);

            starve.Execute(ParameterIn<BaseCommandParameter>(site), null);
            state = ParameterIn<CheckableCommandParameter>(site);
            starve.CanExecute(state, null);
            Assert.False(state.IsChecked);
        }

        [Fact]
        public void TheStarveCommandShowsItsStateWhileNoProjectIsOpen()
        {
            var site = CreateSite();
            var starve = MenuCommand(site, "NI.Diagnostics:StarveLowPriority");

            // No active project is set on the document manager here, yet the command is still
            // enabled and reports unchecked.
            var state = ParameterIn<CheckableCommandParameter>(site);
            Assert.True(starve.CanExecute(state, null));
            Assert.False(state.IsChecked);
        }

        [Fact]
        public void CommandWeightsAreAddedToTitlesOnceWhileTheyAreShown()
        {
            var site = CreateSite();
            // This provider is built directly, not taken from the host. The weight display it
            // reads is switched on through the composed menu command below, so that setting is not
            // held per provider instance.
            var provider = new DiagnosticPushCommandContentProvider();
            var save = new ShellRelayCommand { LabelTitle = "Save", Weight = 2, UniqueId = "Test.Save" };
            var untitled = new ShellRelayCommand { UniqueId = "Test.Untitled" };
            var handled = false;

            // While weights are off, CanExecuteCommand returns true and leaves the title as it
            // was.
            Assert.True(provider.CanExecuteCommand(save, null, null, site, ref handled));
            Assert.Equal("Save", save.LabelTitle);

            var weights = MenuCommand(site, "NI.Diagnostics:ShowCommandWeights");
            weights.Execute(ParameterIn<BaseCommandParameter>(site), null);
            try
            {
                // It is called twice on purpose, because the weight suffix must be added only
                // once: title Save with weight 2 gives "Save 2~wt". A command with no title keeps
                // a null title, and handled stays false so other handlers still see the command.
                provider.CanExecuteCommand(save, null, null, site, ref handled);
                provider.CanExecuteCommand(save, null, null, site, ref handled);
                provider.CanExecuteCommand(untitled, null, null, site, ref handled);
                Assert.Equal("Save 2~wt", save.LabelTitle);
                Assert.Null(untitled.LabelTitle);
                Assert.False(handled);
            }
            finally
            {
                // The second Execute is in finally so the weights option is switched back off even
                // when an assertion above fails.
                weights.Execute(ParameterIn<BaseCommandParameter>(site), null);
            }
        }

        [Fact]
        public void TheCrashMenuFailsInTheWayItsCommandNamesAndLeavesOtherCommandsAlone()
        {
            // The hedges content is used alone, with null for every argument, because these
            // commands are handled without a host or site.
            var hedges = new HedgesMenuContent();
            var handled = false;

            // Each crash command throws the exception its name states. Assert.Throws demands the
            // exact type, so the plain-exception command must throw System.Exception itself and
            // not a subclass.
            Assert.Throws<NullReferenceException>(() => hedges.ExecuteCommand(HedgesSpecialButton.DereferenceNullCommand, null, null, null, ref handled));
            Assert.Throws<IndexOutOfRangeException>(() => hedges.ExecuteCommand(HedgesSpecialButton.AccessArrayOutOfBoundsCommand, null, null, null, ref handled));
            Assert.Throws<Exception>(() => hedges.ExecuteCommand(HedgesSpecialButton.ThrowExceptionCommand, null, null, null, ref handled));

            // Commands the hedges content does not act on, including the hedges menu itself, pass
            // through without throwing and without setting handled.
            hedges.ExecuteCommand(DiagnosticPushCommandContentProvider.GCCollectCommand, null, null, null, ref handled);
            hedges.ExecuteCommand(HedgesSpecialButton.HedgesMenu, null, null, null, ref handled);
            Assert.False(handled);
        }
    }
}
