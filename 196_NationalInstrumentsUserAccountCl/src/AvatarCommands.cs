/*
 * Opens the support web page for the user shown in the avatar drop-down. OpenLink goes from the
 * command's parameter to its visual, up the visual tree to the enclosing AvatarDropDown, then
 * through its view model to the AccountVerifier whose credentials hold the support link.
 * SupportClick runs it with the localized default support address.
 */
using System;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.UserAccount.ClientAdapter
{
    /// <summary>
    /// UserAccount Component avatar commands.
    /// </summary>
    public static class AvatarCommands
    {
        public static void OpenLink(ICompositionHost host, string defaultLink, ICommandParameter parameter)
        {
            PlatformVisual platformVisual = PlatformVisual.NullVisual;
            if (parameter != null) 
            {
                // The parameter's payload is cast to a visual so its ancestors can be searched;
                // without a parameter the tree walk below is skipped.
                platformVisual = PlatformVisual.CastToVisual(parameter.Parameter);
            }

            AvatarDropDown avatarDropDown = null;
            if (platformVisual != PlatformVisual.NullVisual)
            {
                avatarDropDown = VisualTreeWalker.FindAncestorOfType<AvatarDropDown>(platformVisual);
            }

            AccountVerifier accountVerifier = null;
            if (avatarDropDown != null && avatarDropDown.ViewModel != null)
            {
                accountVerifier = avatarDropDown.ViewModel.AccountVerifier;
            }

            // A stored SupportMainLink wins and an empty one falls back to defaultLink, but when
            // no verifier or credentials were reached the link stays null.
            Uri link = accountVerifier?.AppCredentials == null ? null :
                       (string.IsNullOrEmpty(accountVerifier.AppCredentials.SupportMainLink) ? 
                        new Uri(defaultLink) : new Uri(accountVerifier.AppCredentials.SupportMainLink));
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, link);
        }
        
        private static void OnClickSupport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            OpenLink(host, ClientAdapter.Resource.LocalizedStrings.SupportURL, parameter);
        }

        /// <summary>
        /// Avatar - Support.
        /// </summary>
        public static readonly ICommandEx SupportClick = new ShellRelayCommand(OnClickSupport);
    }
}
