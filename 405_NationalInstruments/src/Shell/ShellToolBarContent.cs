using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the tool bar content builders. A tool bar's commands are
    // added in its left and right groups (ShellToolBar.LeftGroupCommand, RightGroupCommand); commands added outside
    // both go to the left one. The builder's subclass makes the content, which finds the visuals of its commands (a
    // tool window's tool bar asks its window).

    /// <summary>A tool bar of the shell: its commands stand in a left and a right group.</summary>
    public partial class ShellToolBar : Control
    {
        /// <summary>The group of the commands on the tool bar's left.</summary>
        public static readonly ICommandEx LeftGroupCommand = new ShellRelayCommand { UniqueId = "NI.ShellToolBar:LeftGroup", Weight = 0 };

        /// <summary>The group of the commands on the tool bar's right.</summary>
        public static readonly ICommandEx RightGroupCommand = new ShellRelayCommand { UniqueId = "NI.ShellToolBar:RightGroup", Weight = 1 };
    }

    /// <summary>Builds a tool bar's content from the commands added to its root: its left and right groups.</summary>
    public abstract class ShellToolBarContentBuilder : RootCommandContentBuilder
    {
        /// <summary>Creates the tool bar's content.</summary>
        /// <param name="leftAndRightGroups">The left group, then the right one (those that hold commands).</param>
        /// <returns>The content.</returns>
        protected abstract ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups);

        /// <inheritdoc />
        protected internal override RootCommandContent CreateContent(IEnumerable<CommandContent> content)
        {
            var contents = content.ToList();
            var left = contents.OfType<VisualLayoutCommandContent>().FirstOrDefault(group => CommandVisualFactoryContext.SameCommand(group.Command, ShellToolBar.LeftGroupCommand));
            var right = contents.OfType<VisualLayoutCommandContent>().FirstOrDefault(group => CommandVisualFactoryContext.SameCommand(group.Command, ShellToolBar.RightGroupCommand));
            var ungrouped = contents.Where(item => item != left && item != right).ToList();
            if (ungrouped.Any())
            {
                // The commands added outside the groups join the left group, after its own.
                left = new VisualLayoutCommandContent(ShellToolBar.LeftGroupCommand, left?.LayoutFactory, (left?.Content ?? Enumerable.Empty<CommandContent>()).Concat(ungrouped));
            }
            return CreateShellToolBarContent(new[] { left, right }.Where(group => group != null && group.Content.Any()).ToList());
        }
    }

    /// <summary>The content of a tool bar: its groups, and the locator of its commands' visuals.</summary>
    public class ShellToolBarContent : RootCommandContent, ICommandSourceLocator
    {
        /// <summary>Initializes a new instance of the <see cref="ShellToolBarContent"/> class.</summary>
        /// <param name="groups">The tool bar's groups.</param>
        public ShellToolBarContent(IEnumerable<VisualLayoutCommandContent> groups)
            : base(null, groups)
        {
        }

        /// <summary>Gets the commands of the tool bar's groups and of the groups within them.</summary>
        /// <returns>The commands, in display order.</returns>
        public IEnumerable<ICommandEx> GetAllCommands()
        {
            return GetCommands(Content).ToList();
        }

        /// <summary>Finds the visual of a command. The content itself holds no visuals: a tool window's tool bar
        /// content overrides this to ask its window.</summary>
        /// <param name="command">The command.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="show">Whether the visual is to be shown.</param>
        /// <returns>The command source, or null.</returns>
        public virtual ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
        {
            return null;
        }

        private static IEnumerable<ICommandEx> GetCommands(IEnumerable<CommandContent> contents)
        {
            foreach (var content in contents)
            {
                var group = content as VisualLayoutCommandContent;
                if (group != null)
                {
                    foreach (var command in GetCommands(group.Content))
                    {
                        yield return command;
                    }
                }
                else
                {
                    yield return content.Command;
                }
            }
        }
    }

    /// <summary>The content of the active document's tool bar.</summary>
    public class DocumentToolBarContent : ShellToolBarContent
    {
        /// <summary>Initializes a new instance of the <see cref="DocumentToolBarContent"/> class.</summary>
        /// <param name="groups">The tool bar's groups.</param>
        public DocumentToolBarContent(IEnumerable<VisualLayoutCommandContent> groups)
            : base(groups)
        {
        }
    }

    /// <summary>The shell's command content scopes.</summary>
    public static partial class ShellCommands
    {
        /// <summary>Adds content to the active document's tool bar until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the document tool bar.</returns>
        public static IDisposable AddDocumentToolBarContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new DocumentToolBarContentBuilder());
        }

        private sealed class DocumentToolBarContentBuilder : ShellToolBarContentBuilder
        {
            protected override ShellToolBarContent CreateShellToolBarContent(IEnumerable<VisualLayoutCommandContent> leftAndRightGroups)
            {
                return new DocumentToolBarContent(leftAndRightGroups);
            }
        }
    }
}
