using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (declared in no part of this generation; 246's product feature sets fill it): the tool launcher's content
    /// scope, as the menu's and the tool bar's are.
    /// </summary>
    public static class ToolLauncherContentHelpers
    {
        private static readonly ICommandEx ToolLauncherContentCommand = new ShellRelayCommand { UniqueId = "NI.Shell:ToolLauncherContent" };

        /// <summary>Adds content to the tool launcher until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the tool launcher.</returns>
        public static IDisposable AddToolLauncherContent(ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = ToolLauncherContentCommand });
        }
    }
}
