using System;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (no part of this generation holds the configuration pane's content): the scopes that view models and
    // command providers add the configuration pane's header and body in, and the header's icon, name and type row.
    // Each scope is a root of the command contents (as the shell's pushed views are), found again by its command's id.

    /// <summary>
    /// Adds content to the configuration pane: its header (the selection's icon, name and type) and its body.
    /// </summary>
    public static class ConfigurationHeaderHelpers
    {
        private static readonly ICommandEx PaneHeaderCommand = new ShellRelayCommand { UniqueId = "NI.ConfigurationPane:Header" };
        private static readonly ICommandEx PaneContentCommand = new ShellRelayCommand { UniqueId = "NI.ConfigurationPane:Content" };
        internal static readonly ICommandEx HeaderRowCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPane:HeaderRow",
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ConfigurationPaneCommands_HeaderCommandLabel
        };

        /// <summary>Adds content to the configuration pane's header until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the header.</returns>
        public static IDisposable AddConfigurationPaneHeaderContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = PaneHeaderCommand });
        }

        /// <summary>Adds content to the header of one tab of the configuration pane (the tab's command is the group of
        /// its content) until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <param name="tabCommand">The tab's command.</param>
        /// <returns>The scope of the tab's header.</returns>
        public static IDisposable AddConfigurationPaneHeaderContent(this ICommandPresentationContext context, ICommandEx tabCommand)
        {
            var header = context.AddConfigurationPaneHeaderContent();
            var tab = context.AddGroup(tabCommand);
            return new DisposeAction(() =>
            {
                tab.Dispose();
                header.Dispose();
            });
        }

        /// <summary>The group shown at the top of the configuration pane's body (341's soft front panel commands).</summary>
        public static readonly ICommandEx TopPanelGroupCommand = new Controls.Shell.ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:TopPanelGroupCommand",
            Weight = 0
        };

        /// <summary>Adds content to the group at the top of the configuration pane's body until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the group.</returns>
        public static IDisposable AddTopPanelGroup(this ICommandPresentationContext context)
        {
            return context.AddGroup(TopPanelGroupCommand);
        }

        /// <summary>Adds content to the configuration pane's body until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <returns>The scope of the body.</returns>
        public static IDisposable AddConfigurationPaneContent(this ICommandPresentationContext context)
        {
            return context.AddRootContentBuilder(new RootCommandContentBuilder { Command = PaneContentCommand });
        }

        /// <summary>Adds content to one tab of the configuration pane's body (the tab's command is the group of its
        /// content) until the result is disposed.</summary>
        /// <param name="context">The context.</param>
        /// <param name="tabCommand">The tab's command.</param>
        /// <returns>The scope of the tab's content.</returns>
        public static IDisposable AddConfigurationPaneContent(this ICommandPresentationContext context, ICommandEx tabCommand)
        {
            var body = context.AddConfigurationPaneContent();
            var tab = context.AddGroup(tabCommand);
            return new DisposeAction(() =>
            {
                tab.Dispose();
                body.Dispose();
            });
        }

        /// <summary>Gets the content added to the configuration pane's body in a context (every tab's group, in order).</summary>
        /// <param name="context">The context.</param>
        /// <returns>The body's content.</returns>
        public static System.Collections.Generic.IEnumerable<CommandContent> GetConfigurationPaneContent(CommandVisualFactoryContext context)
        {
            return context?.CommandContents.OfType<RootCommandContent>()
                .Where(root => CommandVisualFactoryContext.SameCommand(root.Command, PaneContentCommand))
                .SelectMany(root => root.Content) ?? Enumerable.Empty<CommandContent>();
        }

        /// <summary>Gets the content of one tab of the configuration pane's body in a context, or null when nothing was
        /// added to that tab.</summary>
        /// <param name="context">The context.</param>
        /// <param name="tabCommand">The tab's command.</param>
        /// <returns>The tab's group.</returns>
        public static VisualLayoutCommandContent GetConfigurationPaneContent(CommandVisualFactoryContext context, ICommandEx tabCommand)
        {
            return context?.CommandContents.OfType<RootCommandContent>()
                .Where(root => CommandVisualFactoryContext.SameCommand(root.Command, PaneContentCommand))
                .SelectMany(root => root.Content.OfType<VisualLayoutCommandContent>())
                .FirstOrDefault(group => CommandVisualFactoryContext.SameCommand(group.Command, tabCommand));
        }

        /// <summary>
        /// Adds the command that shows the icon in the header being built (the first cell of a header layout, as
        /// <see cref="AddConfigurationHeaderContent"/> places it).
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="iconCommand">The command that shows the icon.</param>
        public static void AddHeaderIconCommand(this ICommandPresentationContext context, ICommandEx iconCommand)
        {
            context.Add(iconCommand);
        }

        /// <summary>
        /// Adds the header's row: the icon, the name (an editable box) above and the type (read only) below; a null
        /// name or type command leaves its place out.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="iconCommand">The command that shows the icon.</param>
        /// <param name="topCommand">The command of the name, or null.</param>
        /// <param name="bottomCommand">The command of the type, or null.</param>
        public static void AddConfigurationHeaderContent(this ICommandPresentationContext context, ICommandEx iconCommand, ICommandEx topCommand, ICommandEx bottomCommand = null)
        {
            using (context.AddGroup(HeaderRowCommand))
            {
                context.Add(iconCommand);
                if (topCommand != null)
                {
                    context.Add(topCommand, new TextBoxFactory { CreateLabel = false });
                }
                if (bottomCommand != null)
                {
                    context.Add(bottomCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });
                }
            }
        }

        /// <summary>
        /// Adds the standard header row of the selection (309's literals, 238's stream constant): its icon, its instance
        /// name (<see cref="ElementViewModel.HeaderInstanceNameCommand"/>) and its type name
        /// (<see cref="ElementViewModel.TypeNameCommand"/>), laid out as the three-command form lays them.
        /// </summary>
        /// <param name="context">The context.</param>
        public static void AddConfigurationHeaderContent(this ICommandPresentationContext context)
        {
            context.AddConfigurationHeaderContent(ElementViewModel.IconCommand, ElementViewModel.HeaderInstanceNameCommand, ElementViewModel.TypeNameCommand);
        }

        /// <summary>
        /// Adds a header row of the document's own (a document's configuration pane header): as
        /// <see cref="AddConfigurationHeaderContent"/>, grouped under the document's header command.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="iconCommand">The command that shows the icon.</param>
        /// <param name="topCommand">The command of the name, or null.</param>
        /// <param name="bottomCommand">The command of the type, or null.</param>
        /// <param name="headerCommand">The group command of the header row (null: the standard one).</param>
        public static void AddConfigurationCustomHeaderContent(this ICommandPresentationContext context, ICommandEx iconCommand, ICommandEx topCommand,
            ICommandEx bottomCommand, ICommandEx headerCommand)
        {
            using (context.AddGroup(headerCommand ?? HeaderRowCommand))
            {
                context.Add(iconCommand);
                if (topCommand != null)
                {
                    context.Add(topCommand, new TextBoxFactory { CreateLabel = false });
                }
                if (bottomCommand != null)
                {
                    context.Add(bottomCommand, new TextBoxFactory { CreateLabel = false, IsReadOnly = true });
                }
            }
        }
    }
}
