using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 059 holds the older ribbon shell): the command content that a
    // CommandContentBuilder collects and the shell's bars, tool bars and panes show. A piece of content is a command with
    // the factory of its visual; a group holds the contents added inside it, in the order of their weights; a root is the
    // content of one root content builder (the menu bar, the title bar, a tool bar), found again by its command's id.

    /// <summary>A piece of command content as a walk through the content tree sees it: its command and the contents
    /// inside it (none for a plain command).</summary>
    public interface ICommandPresentationInfo
    {
        /// <summary>Gets the command.</summary>
        ICommandEx Command { get; }

        /// <summary>Gets the contents inside this one, in order.</summary>
        IEnumerable<ICommandPresentationInfo> Content { get; }
    }

    /// <summary>A command with the factory that makes its visual.</summary>
    public class CommandContent : ICommandPresentationInfo
    {
        /// <summary>Initializes a new instance of the <see cref="CommandContent"/> class.</summary>
        /// <param name="command">The command.</param>
        /// <param name="visualFactory">The factory of its visual, or null for the default visual of the bar that shows it.</param>
        public CommandContent(ICommandEx command, ICommandVisualFactory visualFactory)
        {
            Command = command;
            VisualFactory = visualFactory;
        }

        /// <summary>Gets the command.</summary>
        public ICommandEx Command { get; internal set; }

        /// <summary>Gets the factory of the command's visual.</summary>
        public ICommandVisualFactory VisualFactory { get; }

        /// <inheritdoc />
        IEnumerable<ICommandPresentationInfo> ICommandPresentationInfo.Content =>
            (this as VisualLayoutCommandContent)?.Content ?? Enumerable.Empty<CommandContent>();
    }

    /// <summary>A group command with the contents added inside it, laid out by a layout factory.</summary>
    public class VisualLayoutCommandContent : CommandContent
    {
        /// <summary>Initializes a new instance of the <see cref="VisualLayoutCommandContent"/> class.</summary>
        /// <param name="command">The group command.</param>
        /// <param name="layoutFactory">The layout factory of the group, or null.</param>
        /// <param name="content">The contents of the group, in display order.</param>
        public VisualLayoutCommandContent(ICommandEx command, ICommandVisualLayoutFactory layoutFactory, IEnumerable<CommandContent> content)
            : base(command, layoutFactory as ICommandVisualFactory)
        {
            LayoutFactory = layoutFactory;
            Content = (content ?? Enumerable.Empty<CommandContent>()).ToList();
        }

        /// <summary>Gets the layout factory of the group.</summary>
        public ICommandVisualLayoutFactory LayoutFactory { get; }

        /// <summary>Gets the contents of the group, in display order.</summary>
        public IEnumerable<CommandContent> Content { get; }
    }

    /// <summary>The content of a root content builder; its command identifies it.</summary>
    public class RootCommandContent : VisualLayoutCommandContent
    {
        /// <summary>Initializes a new instance of the <see cref="RootCommandContent"/> class.</summary>
        /// <param name="command">The command that identifies the root.</param>
        /// <param name="content">The contents of the root, in display order.</param>
        public RootCommandContent(ICommandEx command, IEnumerable<CommandContent> content)
            : base(command, null, content)
        {
        }
    }

    /// <summary>
    /// Builds the content of a root: the commands added between <see cref="ICommandVisualFactoryContext.AddRootContentBuilder"/>
    /// and the disposal of its result. Builders with the same command id share one root.
    /// </summary>
    public class RootCommandContentBuilder : IRootCommandContentBuilder
    {
        /// <summary>Initializes a new instance of the <see cref="RootCommandContentBuilder"/> class, identified by a
        /// command whose id is the builder type's full name until <see cref="Command"/> is set.</summary>
        public RootCommandContentBuilder()
        {
            Command = new ShellRelayCommand { UniqueId = GetType().FullName };
        }

        /// <summary>Gets or sets the command that identifies the root.</summary>
        public ICommandEx Command { get; set; }

        /// <summary>Creates the root's content from the contents added to it.</summary>
        /// <param name="content">The contents, in display order.</param>
        /// <returns>The root content.</returns>
        protected internal virtual RootCommandContent CreateContent(IEnumerable<CommandContent> content)
        {
            return new RootCommandContent(Command, content);
        }
    }
}
