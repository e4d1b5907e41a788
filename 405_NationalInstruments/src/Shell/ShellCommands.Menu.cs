using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new: the menu's content scope, as 288's data viewer document adds its Data menu (like the tool bar's scope).
    public static partial class ShellCommands
    {
        private static readonly ICommandEx MenuContentCommand = new ShellRelayCommand { UniqueId = "NI.Shell:MenuContent" };

        /// <summary>Adds content to the shell's menu until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the menu.</returns>
        public static IDisposable AddMenuContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = MenuContentCommand });
        }
    }
}
