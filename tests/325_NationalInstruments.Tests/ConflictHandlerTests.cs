/*
 * The Handler subclass initializes the conflict handler's presenter service with only a Target
 * fake, and its dialog helper with a Dialogs fake that records each dialog shown. Target serves as
 * its own information and status objects, and exposes the two pre-deploy checks as settable
 * properties. Pre-deploy tests switch checks off and expect Cancel and the matching recorded
 * dialog. The post-deploy test passes Executable fakes that differ only in whether a top-level run
 * is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// The remote target's run preparation: what it answers before a deploy (the target's own refusals
    /// show their dialog and stop the run) and after it (a run already in progress stops the new one).
    /// </summary>
    public class ConflictHandlerTests
    {
        private sealed class Target : IRemoteNativeTargetInformationService, IRemoteNativeTargetInformation, IRemoteNativeTargetStatus
        {
            /// <summary>
            /// Both checks default to true, so a plain new Target passes everything before the
            /// deploy.
            /// </summary>
            public bool IsConnectionPermitted { get; set; } = true;
            public bool IsUniquelyIdentifiable { get; set; } = true;
            /// <summary>
            /// Returning itself means the handler reads information and status from this one
            /// object.
            /// </summary>
            public IRemoteNativeTargetInformation TargetInformation => this;
            public IRemoteNativeTargetStatus TargetStatus => this;
            public bool IsRestartInProgress => false;
            public TargetOperatingSystem OperatingSystem => TargetOperatingSystem.Unknown;
            public TargetProcessor Processor => TargetProcessor.Unknown;
            public IEnumerable<string> Addresses => new[] { "localhost" };
            public int ProtocolPort => 0;
            public string ModelName => "Target";
            public bool IsSecure => false;
            public string Password => null;
            public string UserName => null;
            public string AliasName => "Target";
            public bool IsValidTargetProcessor(TargetProcessor processor) => false;
        }

        private sealed class Dialogs : IConnectionStateDialogHelper
        {
            public List<string> Shown { get; } = new List<string>();
            /// <summary>
            /// Each dialog appends a label and completes at once, so the tests can check both which
            /// dialogs were shown and how many.
            /// </summary>
            public Task ShowConnectionNotPermittedDialogAsync() { Shown.Add("not permitted"); return Task.CompletedTask; }
            public Task ShowHostNameIsDuplicateDialogAsync() { Shown.Add("duplicate"); return Task.CompletedTask; }
        }

        private sealed class Handler : RemoteNativeTargetConflictHandlerService
        {
            public Handler(Target target, Dialogs dialogs)
            {
                // Only the target argument is supplied; the constructor wires both services before
                // any test calls the handler.
                InitializePresenterService(null, target, null, null, null);
                InitializeConnectionDialogHelper(dialogs);
            }
        }

        private sealed class Executable : ITopLevelExecutable
        {
            /// <summary>
            /// The only member the post-deploy check is given a reason to vary; everything else is
            /// fixed.
            /// </summary>
            public bool IsRunInProgressAsTopLevel { get; set; }
            public CompilableDefinitionName CompiledName => default(CompilableDefinitionName);
            public string RuntimeName => "Main";
            public IExecutionTarget ExecutionTarget => null;
            public IRuntimeExecutionTarget RuntimeExecutionTarget => null;
            public DateTime CreatedDate => DateTime.MinValue;
            public bool MatchesUnmodifiedSource => true;
            public bool IsInitialized => true;
            public ISimpleExecutionState CurrentSimpleExecutionState => null;
#pragma warning disable 67 // The test executable never changes state or reports.
            public event PropertyChangedEventHandler PropertyChanged;
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanged;
            public event EventHandler<CurrentStateChangedEventArgs<ISimpleExecutionState>> CurrentSimpleExecutionStateChanging;
            public event EventHandler<ExecutionFramework.ErrorReportedEventArgs> ErrorReported;
#pragma warning restore 67
        }

        [Fact]
        public async Task ATargetThatRefusesConnections_ShowsItsDialogOnce_AndCancelsTheRun()
        {
            var dialogs = new Dialogs();
            // Both checks fail, yet only "not permitted" is shown: the connection check stops the
            // run before the duplicate-name dialog.
            var handler = new Handler(new Target { IsConnectionPermitted = false, IsUniquelyIdentifiable = false }, dialogs);

            Assert.Equal(InteractiveRunPreparationResult.Cancel, await handler.PreDeployActionAsync(null));
            Assert.Equal(new[] { "not permitted" }, dialogs.Shown);
        }

        [Fact]
        public async Task ATargetWhoseHostNameIsDuplicated_ShowsThatDialog_AndCancelsTheRun()
        {
            var dialogs = new Dialogs();
            // Only uniqueness fails here, so the duplicate-name dialog is the one shown.
            var handler = new Handler(new Target { IsUniquelyIdentifiable = false }, dialogs);

            Assert.Equal(InteractiveRunPreparationResult.Cancel, await handler.PreDeployActionAsync(null));
            Assert.Equal(new[] { "duplicate" }, dialogs.Shown);
        }

        [Fact]
        public async Task AfterTheDeploy_ARunAlreadyInProgressCancelsTheNewRun_ElseItProceeds()
        {
            // A default Target passes the pre-deploy checks, so the post-deploy answer depends on
            // the executable alone.
            var handler = new Handler(new Target(), new Dialogs());

            Assert.Equal(InteractiveRunPreparationResult.Cancel,
                await handler.PostDeployActionAsync(new Executable { IsRunInProgressAsTopLevel = true }));
            Assert.Equal(InteractiveRunPreparationResult.Proceed,
                await handler.PostDeployActionAsync(new Executable()));
        }
    }
}
