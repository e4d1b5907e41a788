/*
 * Builds a composition host whose only application feature set is CommandTestFeatureSet, wraps a
 * DocumentEditSite and a selection in a command parameter, and checks how shell commands use them.
 * CreateSite returns the host, the site and the feature set the host shares, so a test can set
 * Refused or TakenOver on the same instance the commands consult. ParameterIn attaches a
 * SelectionCommandParameter service to a BaseCommandParameter, and the tests expect commands to
 * read the host, site and selection from that service. The relay tests cover running, taking over,
 * refusing, detaching and disposal, and the selection test covers the empty-selection and
 * multiple-selection rules in CanExecute.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>The application's feature set of the tests: it takes over or refuses the commands it is told to.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class CommandTestFeatureSet : IApplicationFeatureSet, IPushCommandContent
    {
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "Test";

        /// <summary>
        /// Compared by reference in CanExecuteCommand; while it is null, every non-null command
        /// passes.
        /// </summary>
        public ICommandEx Refused { get; set; }

        /// <summary>
        /// Compared by reference in ExecuteCommand; a match sets handled, which the relay test
        /// expects to stop the command's own handler.
        /// </summary>
        public ICommandEx TakenOver { get; set; }

        public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;

        public bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // Ignores handled and answers by reference identity alone, so setting Refused disables
            // only that one command.
            return command != Refused;
        }

        public void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // Assigns rather than combines, so any handled value passed in is overwritten with
            // false for every command other than TakenOver.
            handled = command == TakenOver;
        }
    }

    /// <summary>
    /// The shell's commands in an edit site: their parameters carry the site, the host and the selection; the feature set
    /// may refuse or take over a command; selection commands follow their multiple-selection rule.
    /// </summary>
    public class ShellCommandTests
    {
        /// <summary>
        /// A view model with no model, view or parent: the tests only need distinct instances to
        /// build selections of zero, one or two items.
        /// </summary>
        private sealed class Item : IViewModel
        {
            public object Model => null;

            public PlatformVisual View => default(PlatformVisual);

            public IViewModel ParentViewModel => null;
        }

        private sealed class TestSelectionCommand : ShellSelectionCommand
        {
            /// <summary>
            /// Left empty because the test exercises only CanExecute and the selection properties
            /// inherited from ShellSelectionCommand.
            /// </summary>
            public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
            {
            }
        }

        private static (ICompositionHost Host, DocumentEditSite Site, CommandTestFeatureSet FeatureSet) CreateSite()
        {
            // The catalog holds only CompositionHost and CommandTestFeatureSet, so the shared
            // IApplicationFeatureSet the host resolves is the test's own feature set and the cast
            // is expected to succeed.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(CommandTestFeatureSet)));
            return (host, new DocumentEditSite(host), host.GetSharedExportedValue<IApplicationFeatureSet>() as CommandTestFeatureSet);
        }

        private static BaseCommandParameter ParameterIn(DocumentEditSite site, params IViewModel[] selection)
        {
            var parameter = new BaseCommandParameter();
            var scoped = new SelectionCommandParameter();
            // The site's own Host is attached, so a predicate that compares its host argument with
            // the one from CreateSite sees them equal; with no items passed, params gives an empty
            // selection.
            scoped.Attach(selection, site.Host, site);
            parameter.AttachService(scoped);
            return parameter;
        }

        [Fact]
        public void ARelayCommandRunsItsHandlerInTheSiteOfItsParameterUnlessTheFeatureSetTakesItOver()
        {
            var (host, site, featureSet) = CreateSite();
            var runs = new List<DocumentEditSite>();
            // The second lambda is the CanExecute predicate; it passes only when the host handed
            // to it is the test's host, which shows the parameter carried that host.
            var command = new ShellRelayCommand((parameter, h, s) => runs.Add(s), (parameter, h, s) => h == host);
            var parameter = ParameterIn(site);

            Assert.True(command.CanExecute(parameter, null));
            command.Execute(parameter, null);
            Assert.Equal(new[] { site }, runs);
            // Executing is expected to be cleared again once Execute returns.
            Assert.False(parameter.Executing);

            // With the feature set taking the command over, Execute is handled there and the
            // handler does not run, so runs keeps its single entry.
            featureSet.TakenOver = command;
            command.Execute(parameter, null);
            Assert.Single(runs);

            // Refused overrides the predicate, which would still return true for this host.
            featureSet.Refused = command;
            Assert.False(command.CanExecute(parameter, null));
        }

        [Fact]
        public void ARelayCommandWithoutASiteDoesNothingAndOneInADisposedHostCannotExecute()
        {
            var (host, site, _) = CreateSite();
            var runs = 0;
            var command = new ShellRelayCommand((parameter, h, s) => ++runs);
            var detached = ParameterIn(site);
            // Detaching the selection service leaves the parameter without a site, and Execute is
            // then expected to skip the handler.
            detached.QueryService<SelectionCommandParameter>().First().Detach();

            command.Execute(detached, null);
            Assert.Equal(0, runs);

            var plain = new BaseCommandParameter();
            // Expected to report true when it attaches a SelectionCommandParameter to a parameter
            // that lacks one, handing back the same instance, and false on the second call because
            // the service is already there.
            Assert.True(ShellCommandSupport.UpdateCommandParameter(command, plain, null, false, out var updated));
            Assert.Same(plain, updated);
            Assert.Single(updated.QueryService<SelectionCommandParameter>());
            Assert.False(ShellCommandSupport.UpdateCommandParameter(command, updated, null, false, out _));

            var live = ParameterIn(site);
            // The parameter is built while the host is alive; disposing the host afterwards is
            // expected to invalidate the site and make CanExecute false.
            host.Dispose();
            Assert.False(command.CanExecute(live, null));
            Assert.False(site.IsValid);
        }

        [Fact]
        public void ASelectionCommandIsEnabledAsItsMultipleSelectionRuleAllowsAndHiddenWhenItSaysSo()
        {
            // (Executing one walks the parameter's services, which under Mono's WPF stand-ins stops at PlatformVisual;
            // the rules are in CanExecute.)
            var (_, site, _) = CreateSite();
            // first appears in both selections, so one and two differ only in their count.
            var first = new Item();
            var command = new TestSelectionCommand();
            var one = ParameterIn(site, first);
            var two = ParameterIn(site, first, new Item());

            // With default settings a two-item selection is allowed but an empty one is not, until
            // SupportsEmptySelection is set.
            Assert.True(command.CanExecute(two));
            Assert.False(command.CanExecute(ParameterIn(site)));
            command.SupportsEmptySelection = true;
            Assert.True(command.CanExecute(ParameterIn(site)));

            // Turning off multiple selection disables the two-item parameter, yet the test expects
            // the default behaviour to leave it visible.
            command.SupportsMultipleSelection = false;
            Assert.False(command.CanExecute(two));
            Assert.True(command.CanExecute(one));
            Assert.True(two.Visible);

            // HideCommand keeps the single-item case enabled but disables and hides the two-item
            // case; Visible is read from the parameter, not from the command.
            command.MultipleSelectionBehavior = MultipleSelectionSupport.HideCommand;
            Assert.False(command.CanExecute(two));
            Assert.False(two.Visible);
            Assert.True(command.CanExecute(one));
        }
    }
}
