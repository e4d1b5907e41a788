using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.VI;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Shared part, so one instance and one result field serve every caller; the lock below
    /// serialises prompts so the single event and result are never overwritten mid-cycle.
    /// </summary>
    [Export(typeof(IPasswordPrompt))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class InteractivePasswordPrompter : IPasswordPrompt, IDisposable
    {
        /// <summary>
        /// Defaults to off under test code so automated runs never block on a modal dialog; an off
        /// prompter reports every file as skipped.
        /// </summary>
        public bool PromptForPasswords { get; set; } = !GlobalTestingState.IsInTestCode;

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public IPasswordStore PasswordStore { get; set; }

        public ConversionUISettings UserInterfaceSettings { get; set; }

        //This parent dependency object is used to lookup the Theme/Culture of the parent process
        //For eg: Consider multiple open conversion requests from LabVIEW, Will the second
        //process pick up the theme/culture of LabVIEW? That's the case we will use the dependency object to store the parent(LabVIEW's) theme/culture
        public DependencyObject WindowParent { get; set; }

        public bool AllowSkip { get; set; }

        public PasswordPromptResult PromptForPassword(string fileName, Func<string, bool> validatePassword)
        {
            // Held for the whole prompt, so a second thread waits here until the first dialog
            // cycle has fully ended and its result has been read.
            lock (_reentrantLock)
            {
                if (PromptForPasswords)
                {
                    //Note: When multiple threads simultaneously request a password
                    //Each thread will get its own dialog
                    //Which means the user may be asked to enter the password twice if the first entered password is unsuccessful
                    _passwordPromptCompleteEvent.Reset();
                    // The dialog must run on the UI dispatcher; this worker thread then blocks
                    // until a close handler signals the event, so calling this from the UI thread
                    // itself would wait on work that cannot run.
                    PlatformDispatcher.UIDispatcher.BeginInvokeIfNecessary(
                        PlatformDispatcherPriority.Normal, () => true,
                        () => PromptForPasswordCycle(fileName, validatePassword), "PromptForPassword");
                    _passwordPromptCompleteEvent.WaitOne();
                    return _result;
                }

                // Also reached after "never prompt" or "skip all" turned prompting off, so later
                // files are skipped without a dialog.
                return PasswordPromptResult.UserSkipped;
            }
        }

        #region Private
        /// <summary>
        /// One dialog round; a wrong password schedules another round instead of signalling, so the
        /// waiting caller sees only a final outcome.
        /// </summary>
        private void PromptForPasswordCycle(string filename, Func<string, bool> validatePassword)
        {
            var dialog = new PasswordPromptDialog { FileName = filename, NoSkip = !AllowSkip };
            dialog.ShowModal(WindowParent, (who, whatResult) => CloseHandler(who, validatePassword), null);
        }

        private void CloseHandler(BaseWindow who, Func<string, bool> validatePassword)
        {
            var dialog = (PasswordPromptDialog)who;
            // Checked before the action switch, so ticking "never prompt" applies whatever button
            // closed the dialog.
            if (dialog.NeverPrompt)
            {
                PromptForPasswords = false;

                //Store the result
                if (UserInterfaceSettings != null)
                {
                    UserInterfaceSettings.SetPromptForPasswords(false, SettingsLifetime.PersistAcrossSessions);
                }
            }

            switch (dialog.UserAction)
            {
                case PasswordPromptDialogAction.Confirm:
                    var passwordIsCorrect = validatePassword(dialog.Password);
                    if (passwordIsCorrect)
                    {
                        // Stored under the wildcard key rather than this file name, so later files
                        // can reuse the password without a prompt.
                        PasswordStore.AddPassword("*", dialog.Password);
                        _result = PasswordPromptResult.CorrectPasswordEntered;
                        _passwordPromptCompleteEvent.Set();
                        return;
                    }
                    //Open dialog box again, because the user did not know the right password
                    PlatformDispatcher.UIDispatcher.BeginInvokeIfNecessary(
                        PlatformDispatcherPriority.Normal, () => true,
                        () => PromptForPasswordCycle(dialog.FileName, validatePassword), "CloseHandler");
                    return;

                case PasswordPromptDialogAction.SkipAll:
                    PromptForPasswords = false;
                    break;

                case PasswordPromptDialogAction.Cancel:
                    // Cancel stops the whole load but still reports this file as skipped below, so
                    // the waiting thread is released.
                    Host.GetSharedExportedValue<ClassicFileManager>().CancelLoading();
                    break;
            }

            _result = PasswordPromptResult.UserSkipped;
            _passwordPromptCompleteEvent.Set();
        }

        #region Dispose
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Only managed state is released; after this the event is null and a later prompt call
        /// would throw.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _passwordPromptCompleteEvent.Dispose();
                _passwordPromptCompleteEvent = null;
            }
        }
        #endregion

        private readonly object _reentrantLock = new object();
        private ManualResetEvent _passwordPromptCompleteEvent = new ManualResetEvent(false);
        private PasswordPromptResult _result = PasswordPromptResult.UserSkipped;

        #endregion
    }
}
