/*
 * Provides the shell commands for a real-time target in the system diagram: a connect/disconnect
 * toggle, a read-only connection-state box, and editable fields for the target address, the
 * secure-connection flag, the username and the password. The editing commands pair a can-execute
 * handler with an execute handler. The can-execute handler copies the current value from the first
 * selected system-model content into the command parameter, so the UI shows model state. The
 * execute handler writes the edited value back to the model inside a transaction. Connection
 * status always comes from the communication service queried from the content's associated envoy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;



namespace NationalInstruments.Restricted.RealTime.SystemDiagram.Design
{
    #region Real Time specific command implementations

    internal static class RealTimeCommands
    {
        /// <summary>
        /// The checked state mirrors the current connection status, and the command is always
        /// enabled. Executing it flips the connection of every selected content.
        /// </summary>
        public static readonly ICommandEx RealTimeConnectCommand = new ShellSelectionRelayCommand(handleConnectDisconnectToggle, canToggleConnectDisconnect)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("TargetConnectCommand"),
            LabelTitle = LocalizedStrings.ConnectToTargetButtonLabel,
            UIType = "toggle"
        };

        /// <summary>
        /// Execution does nothing, and the can-handler always returns false. The box stays
        /// disabled, but its text is refreshed each time availability is queried.
        /// </summary>
        public static readonly ICommandEx ConnectionStateCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, handleCanSetConnectionStateCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("ConnectionStateCommand"),
            LabelTitle = LocalizedStrings.ConnectionStateTextBoxLabel,
            UIType = "textBox"
        };

        public static readonly ICommandEx TargetAddressCommand = new ShellSelectionRelayCommand(handleTargetAddressCommand, handleCanSetTargetAddressCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("TargetAddressCommand"),
            LabelTitle = LocalizedStrings.TargetAddressTextBoxLabel,
            UIType = "textBox"
        };

        /// <summary>
        /// This checkbox and the address box can be edited only while the target is not connected.
        /// </summary>
        public static readonly ICommandEx SetSecureConnectCommand = new ShellSelectionRelayCommand(handleSecureConnectCommand, handleCanSecureConnectCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("SecureConnectCommand"),
            LabelTitle = LocalizedStrings.SecureConnectionToggleLabel,
            UIType = "checkBox"
        };

        /// <summary>
        /// Password and username are editable only while disconnected and while the secure flag is
        /// set.
        /// </summary>
        public static readonly ICommandEx SetPasswordCommand = new ShellSelectionRelayCommand(handleSetPasswordCommand, handleCanSetPasswordCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PasswordCommand"),
            LabelTitle = LocalizedStrings.SecureConnectionPasswordTextBoxLabel,
            UIType = "textBox"
        };

        public static readonly ICommandEx SetUsernameCommand = new ShellSelectionRelayCommand(handleSetUsernameCommand, HandleCanSetUserNameCommand)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("UsernameCommand"),
            LabelTitle = LocalizedStrings.SecureConnectionUserNameTextBoxLabel,
            UIType = "textBox"
        };

        private static bool handleCanSecureConnectCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Falls back to false when no selected item supplies content.
            var secureConnection = TryGetPropertyValue(selection, RemoteNativeTargetSymbols.IsSecure, false);
            // Pushes the stored flag into the parameter so the checkbox reflects the model, not
            // just the last click.
            CheckableCommandParameter.SetChecked(parameter, secureConnection);

            return IsDisconnected(selection);
        }

        /// <summary>
        /// Returns Uninitialized when there is no content or no communication service, and callers must
        /// handle that case.
        /// </summary>
        private static ClientStatus GetConnectionStatus(ISystemModelContent content)
        {
            ClientStatus clientStatus = ClientStatus.Uninitialized;
            // With null content, or with no communication service below, the initial Uninitialized
            // is what gets returned.
            if (content != null)
            {
                // Only the first communication service found is consulted.
                IRemoteNativeTargetCommunicationService? targetCommunication =
                    content.GetInternalsIfDefined().GetAssociatedEnvoy().QueryService<IRemoteNativeTargetCommunicationService>().FirstOrDefault();
                if (targetCommunication != null)
                {
                    clientStatus = targetCommunication.CommunicationManager.Status;
                }
            }
            return clientStatus;
        }

        private static bool IsDisconnected(IEnumerable<IViewModel> selection)
        {
            // Expects at least one selected item to provide system document content, and only the
            // first one decides. A null SystemModelContent gives Uninitialized, which
            // isTargetConnected maps to false, so editing stays enabled.
            return !isTargetConnected(GetConnectionStatus(selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()!.SystemModelContent));
        }

        private static void handleSecureConnectCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            // Reads false when the parameter carries no checked value.
            var secureConnection = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
            // Like every setter here, this writes only to the first selected content.
            SetPropertyValue(selection, secureConnection, RemoteNativeTargetSymbols.IsSecure);
        }

        private static bool handleCanSetPasswordCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The same enable rule serves both credentials, and only the symbol differs.
            return handleCanSetCredentialsCommand(parameter, selection, RemoteNativeTargetSymbols.Password);
        }

        private static void handleSetPasswordCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            var password = TextCommandParameter.GetText(parameter);
            SetPropertyValue(selection, password, RemoteNativeTargetSymbols.Password);
        }

        private static bool HandleCanSetUserNameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return handleCanSetCredentialsCommand(parameter, selection, RemoteNativeTargetSymbols.UserName);
        }

        private static void handleSetUsernameCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            var username = TextCommandParameter.GetText(parameter);
            SetPropertyValue(selection, username, RemoteNativeTargetSymbols.UserName);
        }

        private static bool handleCanSetCredentialsCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, DynamicPropertySymbol<string> symbol)
        {
            // Despite its name, this holds whichever credential the symbol selects, with empty
            // text when it is unset.
            string username = TryGetPropertyValue(selection, symbol, string.Empty);
            TextCommandParameter.SetText(parameter, username);

            var enabled = TryGetPropertyValue(selection, RemoteNativeTargetSymbols.IsSecure, false);
            // Enabled only when both conditions hold. For example, a disconnected target with
            // IsSecure false keeps the credential boxes disabled.
            return IsDisconnected(selection) && enabled;
        }

        private static bool handleCanSetTargetAddressCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var targetAddress = TryGetPropertyValue(selection, RemoteNativeTargetSymbols.TargetAddress, "0.0.0.0");
            TextCommandParameter.SetText(parameter, targetAddress);

            return IsDisconnected(selection);
        }

        private static void handleTargetAddressCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            var targetAddress = TextCommandParameter.GetText(parameter);
            SetPropertyValue(selection, targetAddress, RemoteNativeTargetSymbols.TargetAddress);
        }

        private static bool handleCanSetConnectionStateCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            // Null-tolerant here, so an empty selection just leaves the text unchanged.
            var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()?.SystemModelContent;
            if (content != null)
            {
                // The cast is needed because the formatter returns object.
                TextCommandParameter.SetText(parameter, (string)FormatClientStatusDescription(content));
            }
            return false;
        }

        /// <summary>
        /// IsConnected() from the status extensions sets the checked state. It is a separate test
        /// from isTargetConnected, which gates editing.
        /// </summary>
        private static bool canToggleConnectDisconnect(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()?.SystemModelContent;
            if (content != null)
            {
                CheckableCommandParameter.SetChecked(parameter, GetConnectionStatus(content).IsConnected());
            }
            // Returns true even when no content is selected, so the toggle never greys out.
            return true;
        }

        private static void handleConnectDisconnectToggle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost? host, DocumentEditSite? site)
        {
            // Unlike the property setters, this acts on every selected content, and each one is
            // toggled independently.
            foreach (IProvideSystemDocumentContent content in selection.OfType<IProvideSystemDocumentContent>())
            {
                var systemModelContent = content.SystemModelContent;
                // Contents without a model or without a communication service are skipped
                // silently.
                if (systemModelContent != null)
                {
                    var targetCommunication =
                        systemModelContent.GetInternalsIfDefined().GetAssociatedEnvoy().QueryService<IRemoteNativeTargetCommunicationService>().FirstOrDefault();
                    if (targetCommunication != null)
                    {
                        // The direction is chosen per target from its own current status, so a
                        // mixed selection gets some targets connected and others disconnected.
                        if (targetCommunication.CommunicationManager.Status.IsConnected())
                        {
                            // Fire-and-forget, so the command returns before the disconnect
                            // completes. Status updates reach the UI through the can-handlers on
                            // later queries.
                            AsyncHelpers.IgnoreAwait(targetCommunication.CommunicationManager.EnsureDisconnectedAsync());
                        }
                        else
                        {
                            AsyncHelpers.IgnoreAwait(targetCommunication.CommunicationManager.TryEnsureConnectedAsync());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uninitialized is shown with the Disconnected wording. The protocol error is appended in
        /// parentheses only for Disconnected, and only when that error is known. For example, the
        /// result reads "&lt;disconnected text&gt; (&lt;error text&gt;)".
        /// </summary>
        private static object FormatClientStatusDescription(ISystemModelContent content)
        {
            ClientStatus clientStatus = GetConnectionStatus(content);
            // Uninitialized skips to the final return and never shows an error suffix.
            if (clientStatus != ClientStatus.Uninitialized)
            {
                string description = clientStatus.GetUserVisibleStatusDescription();
                if (clientStatus == ClientStatus.Disconnected)
                {
                    IRemoteNativeTargetCommunicationService? targetCommunication =
                        content.GetInternalsIfDefined().GetAssociatedEnvoy().QueryService<IRemoteNativeTargetCommunicationService>().FirstOrDefault();
                    if (targetCommunication != null)
                    {
                        ProtocolError protocolError = targetCommunication.CommunicationManager.CurrentError;
                        // Success means no error is known, so the plain description is kept.
                        if (protocolError != ProtocolError.Success)
                        {
                            // Appends the error text in parentheses, using invariant formatting
                            // for the separator only.
                            description += string.Format(CultureInfo.InvariantCulture, " ({0})".NotLocalized(), protocolError.GetUserVisibleErrorDescription());
                        }
                    }
                }
                return description;
            }
            return ClientStatus.Disconnected.GetUserVisibleStatusDescription();
        }

        private static T TryGetPropertyValue<T>(IEnumerable<IViewModel> selection, DynamicPropertySymbol<T> property, T defaultValue)
        {
            // Kept as the result only when no content is selected.
            T value = defaultValue;
            var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()?.SystemModelContent;
            if (content != null)
            {
                // When content exists, the result is whatever TryGetValue assigns to the out
                // argument, since its Boolean result is not consulted.
                content.TryGetValue(property, out value);
            }

            // The null-forgiving operator covers reference-type T, such as the string credentials.
            return value!;
        }

        private static void SetPropertyValue<T>(IEnumerable<IViewModel> selection, T value, DynamicPropertySymbol<T> property)
        {
            // Takes the first content item only. The next line dereferences it, so a selection
            // without content is not handled here.
            var content = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()?.SystemModelContent;

            var facade = content!.FindSystemModelFacade();
            // The transaction label is built from the property's name and is not localized. The
            // value change is applied only when Commit runs.
            using (var transaction = facade.TransactionManager.BeginTransaction((string)$"Set {property.Name} sync register".NotLocalized()))
            {
                facade.SetValue(content!, property, value);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The three states listed last count as connected, which locks the address and credential
        /// fields. A failed connection, like every other status, including ones added later,
        /// returns false, so its settings can be corrected.
        /// </summary>
        private static bool isTargetConnected(ClientStatus status)
        {
            switch (status)
            {
                // ConnectFailed is named explicitly but shares the default branch, so a failed
                // attempt still permits editing.
                case ClientStatus.ConnectFailed:
                default/*Disconnected, ClientTimeout, Disconnecting*/:
                    return false;

                // A connection still being negotiated or checked already locks the settings, as
                // does a fully connected one.
                case ClientStatus.NegotiatingConnection:
                case ClientStatus.DependenciesCheck:
                case ClientStatus.ConnectedAndTransmittingNormally:
                    return true;
            }
        }

        public static bool IsTargetRegistered(Envoy envoy)
        {
            // Falls back to false when no information service is found up the envoy hierarchy,
            // because the null from ?. becomes false through ??.
            return (envoy.QueryInheritedService<IRemoteNativeTargetInformationService>().FirstOrDefault()?.TargetStatus.IsConnectionPermitted) ?? false;
        }

        /// <summary>
        /// Determines if all of the selected targets are unique
        /// </summary>
        /// <returns>true if they are all unique, false otherwise</returns>
        public static bool AreSelectedTargetsUnique(IEnumerable<IViewModel> selection)
        {
            // Compares the number of distinct owning target processes with the raw selection
            // count. For example, with three selected items and two of them on the same process, 2
            // distinct does not equal 3, so the result is false. Selected items that yield no
            // system model content also make the counts differ.
            return (from c in SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)
                    select c.FindOwningTargetProcess()
                   ).Distinct().HasExactly(selection.Count());
        }
    }
    #endregion
}
