/*
 * Drives the combo box used to pick a running built application to debug. Binding to the view
 * wires the dropdown events and shows a single prompt choice. Opening the dropdown clears the list
 * and starts an async query of the debug service locator; if the query is still running after 300
 * ms, a "finding" placeholder is shown. The query then replaces the list with one entry per
 * application found, or with one non-selectable notification entry when the address is missing,
 * nothing is found, or the query fails. Closing the dropdown with nothing selected restores the
 * prompt.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.Design;
using NationalInstruments.FuseControls;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.RemoteNativeTarget.Design;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using TimeSpan = System.TimeSpan;
using PlatformVisual = NationalInstruments.Core.PlatformVisual;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    internal class BuiltApplicationProcessSelectorViewModel : ViewModelBase
    {

        /// <summary>
        /// These values identify the placeholder and notification choices, while a real choice
        /// carries a RunningApplication as its value.
        /// </summary>
        private enum ChoicesState
        {
            EmptySelection,
            PromptForSelection,
            FindingApplications,
            NoApplicationsFound,
            ErrorFindingApplications,
        }

        /// <summary>
        /// Shown at bind time and again after the dropdown closes with nothing selected; its single
        /// item uses the italic, dimmed template.
        /// </summary>
        private static readonly IEnumerable<ChoiceCommandParameterChoice> SelectChoiceList = new List<ChoiceCommandParameterChoice>
        {
            new ChoiceCommandParameterChoice(ChoicesState.PromptForSelection, PlatformImage.NullImage, LocalizedStrings.RunningApplicationDefaultChoice)
            {
                TemplateName = "ChoiceItalicDimmedTemplate"
            }
        };

        /// <summary>
        /// Swapped in when the dropdown opens so earlier results are not shown while a new search
        /// runs; its single item is hidden.
        /// </summary>
        private static readonly IEnumerable<ChoiceCommandParameterChoice> EmptyChoiceList = new List<ChoiceCommandParameterChoice>
        {
            new ChoiceCommandParameterChoice(ChoicesState.EmptySelection, PlatformImage.NullImage, string.Empty, false)
            {
                Visible = false
            }
        };

        /// <summary>
        /// Shared placeholder; IsHitTestVisible is false so the user cannot pick it.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice FindingAppChoice = new ChoiceCommandParameterChoice(ChoicesState.FindingApplications, PlatformImage.NullImage, LocalizedStrings.AttachDebuggingFindingApplications)
        {
            TemplateName = FindApplicationItemTemplate,
            IsHitTestVisible = false
        };

        private static readonly ChoiceCommandParameterChoice NoRunningApplicationChoice = new ChoiceCommandParameterChoice(ChoicesState.NoApplicationsFound, PlatformImage.NullImage, LocalizedStrings.AttachDebuggingNoApplicationsFound)
        {
            TemplateName = NotificationItemTemplate,
            IsHitTestVisible = false
        };

        private const string FindApplicationItemTemplate = "FindingApplicationChoiceItemTemplate";
        private const string NotificationItemTemplate = "NotificationChoiceItemTemplate";

        public BuiltApplicationProcessSelectorControl View => base.View.AsType<BuiltApplicationProcessSelectorControl>();

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);

            view.DataContext = this;
            View.DropDownOpened += OnDropDownOpened;
            View.DropDownClosed += OnDropDownClosed;

            // The CommandParameter is expected to be a ChoiceCommandParameter; if it is not, the
            // cast yields null and the next line throws.
            var choiceCommandParameter = View.CommandParameter as ChoiceCommandParameter;
            choiceCommandParameter.Choices = SelectChoiceList;
            // Selecting the prompt makes the combo box display it before any search has run.
            choiceCommandParameter.SelectedChoice = choiceCommandParameter.Choices.First();
        }

        private void OnDropDownOpened(object sender, EventArgs e)
        {
            var choiceCommandParameter = View.CommandParameter as ChoiceCommandParameter;
            choiceCommandParameter.Choices = EmptyChoiceList;
            // The search task is created first so the delayed placeholder step can check whether
            // it has already finished.
            var searchTask = PopulateChoicesAsync(View.GetHost(), choiceCommandParameter);
            // Not awaited, so the event handler returns at once while both tasks continue.
            AsyncHelpers.IgnoreAwait(SetFindingAppAfterDelayAsync(searchTask, choiceCommandParameter));
        }

        private void OnDropDownClosed(object sender, EventArgs e)
        {
            var choiceCommandParameter = View.CommandParameter as ChoiceCommandParameter;
            // When the dropdown closes, reset to an empty selection when there is no choice
            // that has been selected.
            if (choiceCommandParameter.SelectedChoice == null)
            {
                choiceCommandParameter.Choices = SelectChoiceList;
                // SelectedItem is set on the view as well, so the displayed item matches the
                // restored prompt list.
                View.SelectedItem = SelectChoiceList.First();
            }
        }

        private async Task SetFindingAppAfterDelayAsync(Task populateRunningAppTask, ChoiceCommandParameter choiceParameter)
        {
            // Impose an arbitrary delay before indicating that we are searching for applications. If
            // we have cached any results or the query execution finished before this delay, then
            // simply update the UI with after the delay (we don't need to give the user any indication
            // previous results are outdated).
            await Task.Delay(TimeSpan.FromMilliseconds(300));
            // If the search finished within the 300 ms, its results are left in place and the
            // placeholder is never shown.
            if (!populateRunningAppTask.IsCompleted)
            {
                choiceParameter.Choices = new List<ChoiceCommandParameterChoice> { FindingAppChoice };
            }
        }

        /// <summary>
        /// The list is built locally and assigned once at the end, so the user sees only the
        /// placeholder or the final result, never a partial list.
        /// </summary>
        private static async Task PopulateChoicesAsync(ICompositionHost host, ChoiceCommandParameter choiceParameter)
        {
            var choices = new List<ChoiceCommandParameterChoice>();
            // A null address produces a single error entry and no query is made.
            var serviceLocatorIPAddress = await AttachDebuggingContentProvider.GetIPAddressAsync(choiceParameter);
            if (serviceLocatorIPAddress == null)
            {
                var errorChoice = new ChoiceCommandParameterChoice(ChoicesState.ErrorFindingApplications, PlatformImage.NullImage, LocalizedStrings.AttachDebuggingErrorEmptyRemoteAddress)
                {
                    TemplateName = NotificationItemTemplate,
                    IsHitTestVisible = false
                };
                choices.Add(errorChoice);
            }
            else
            {
                try
                {
                    var builtApplicationDebugServiceLocator = host.GetHttpServiceLocator(serviceLocatorIPAddress);
                    // The query uses a non-cancellable token, so closing the dropdown does not
                    // stop it.
                    var debugServices = await BuiltApplicationDebugServiceLocatorExtensions
                        .QueryRemoteDebugServicesAsync(builtApplicationDebugServiceLocator,
                            CompileCancellationToken.NonCancellableToken);
                    foreach (var debugService in debugServices)
                    {
                        // Only for a local address are entries checked against the OS process
                        // table; entries whose process has exited are skipped. Remote entries are
                        // listed as returned.
                        if (serviceLocatorIPAddress.IsLocalAddress()
                            && !IsLocalProcessAlive(debugService))
                        {
                            continue;
                        }

                        // The RunningApplication itself is the choice value, labelled with its
                        // name and id, for example "MyApp (1234)".
                        choices.Add(new ChoiceCommandParameterChoice(debugService, PlatformImage.NullImage,
                            $"{debugService.ProcessName} ({debugService.ProcessId})"));
                    }

                    // This also covers the case where every returned entry was dropped because its
                    // local process had exited.
                    if (choices.IsEmpty())
                    {
                        choices.Add(NoRunningApplicationChoice);
                    }
                }
                catch (HttpServiceLocatorException)
                {
                    // A loopback address is shown with the localized localhost text rather than as
                    // 127.0.0.1.
                    var address = IPAddress.IsLoopback(serviceLocatorIPAddress) ? LocalizedStrings.Localhost : serviceLocatorIPAddress.ToString();
                    var errorChoice = new ChoiceCommandParameterChoice(ChoicesState.ErrorFindingApplications, PlatformImage.NullImage, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AttachDebuggingErrorQueryApplications, address))
                    {
                        TemplateName = NotificationItemTemplate,
                        IsHitTestVisible = false
                    };
                    choices.Add(errorChoice);
                }
            }
            // This assignment replaces whatever is currently shown, including the "finding"
            // placeholder.
            choiceParameter.Choices = choices;
        }

        private static bool IsLocalProcessAlive(RunningApplication application)
        {
            try
            {
                // The process id is narrowed to int for the lookup, and the Process handle is
                // disposed once HasExited has been read.
                using (var process = System.Diagnostics.Process.GetProcessById((int)application.ProcessId))
                {
                    return !process.HasExited;
                }
            }
            catch (System.ArgumentException)
            {
                // GetProcessById throws ArgumentException when no process has that id, which
                // counts as not alive. Other exceptions are not caught here.
                return false;
            }
        }
    }
}
