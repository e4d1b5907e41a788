using System;
using System.Threading;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new: the untitled groups that lay out a few commands together inside a configuration pane group (362's
    // graph commands, 267's text code configuration, 371's module reassignment): each call makes a group of its own.
    public static partial class ConfigurationPaneCommands
    {
        private static int _genericGroupCount;

        /// <summary>
        /// Creates a new untitled group command, for a group of commands laid out together (by the layout factory it is
        /// added with).
        /// </summary>
        /// <returns>The group command, with an identity no other group has.</returns>
        public static ICommandEx CreateGenericGroupCommand()
        {
            return new ShellRelayCommand
            {
                UniqueId = "NI.ConfigurationPaneCommands:GenericGroupCommand" + Interlocked.Increment(ref _genericGroupCount)
            };
        }
    }
}
