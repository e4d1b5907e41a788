using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new (declared in no part; <see cref="DriverNotInstalledCommandContentProvider"/> calls it): the scopes in which
    /// a push command content adds commands to the messages pane (the pane that lists the errors and warnings of the
    /// documents): the pane's content, and in it a group of commands that stands beside each message its filter accepts.
    /// They are built as the configuration pane's scopes are (a root content of the pane's command, groups in it).
    /// </summary>
    public static class MessagesPaneContentBuilderHelpers
    {
        /// <summary>The root command of the messages pane's content.</summary>
        public static readonly ICommandEx MessagesPaneContentCommand = new ShellRelayCommand { UniqueId = "NI.MessagesPane:Content" };

        /// <summary>Adds content to the messages pane until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the pane's content.</returns>
        public static IDisposable AddMessagesPaneContent(ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = MessagesPaneContentCommand });
        }

        /// <summary>Adds a group of commands for the messages that <paramref name="canCreateCommandsForMessage"/> accepts
        /// until the result is disposed.</summary>
        /// <param name="context">The context (in the messages pane's content).</param>
        /// <param name="canCreateCommandsForMessage">Whether the group's commands stand beside a message.</param>
        /// <returns>The scope of the group.</returns>
        public static IDisposable AddGroupForMessage(ICommandPresentationContext context, Func<IMessage, bool> canCreateCommandsForMessage)
        {
            return context.AddGroup(new MessageGroupCommand(canCreateCommandsForMessage));
        }

        /// <summary>The group of commands that stands beside each message its filter accepts.</summary>
        public sealed class MessageGroupCommand : ShellRelayCommand
        {
            /// <summary>Creates the group for the messages that <paramref name="appliesTo"/> accepts.</summary>
            /// <param name="appliesTo">Whether the group's commands stand beside a message.</param>
            public MessageGroupCommand(Func<IMessage, bool> appliesTo)
            {
                AppliesTo = appliesTo;
                UniqueId = "NI.MessagesPane:MessageGroup";
            }

            /// <summary>Gets whether the group's commands stand beside a message.</summary>
            public Func<IMessage, bool> AppliesTo { get; }
        }
    }
}
