using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.Shell;

using NationalInstruments.Controls.Shell;

namespace NationalInstruments.CBSCommon.Controls
{
    public static class CommandContextHelpers
    {
        /// <summary>
        /// An empty tab name makes the tab key equal the plain content keyword, which selects the
        /// shared content.
        /// </summary>
        public const string AllTabs = "";

        /// <summary>
        /// Gets rootCommandContent for a specific tab, if the currently active tab doesn't have any commands the command content for the default view will returned
        /// </summary>
        public static RootCommandContent GetContent(this CommandVisualFactoryContext manager, string contentKeyword, string tabName)
        {
            // Tab content is keyed by concatenating the keyword and the tab name;
            // AddContentBuilder must build UniqueId the same way.
            var tabContentKeyword = contentKeyword + tabName;
            return GetTabAndDefaultContent(manager, tabContentKeyword, contentKeyword);
        }

        /// <summary>
        /// Adds a content builder
        /// </summary>
        public static IDisposable AddContentBuilder(ICommandPresentationContext context, string contentKeyword, string tabName)
        {
            var command = new ShellRelayCommand()
            {
                UniqueId = contentKeyword + tabName
            };

            return context.AddRootContentBuilder(new RootCommandContentBuilder()
            {
                Command = command
            });
        }

        /// <summary>
        /// retrives the command content for both the specific tab and the default
        /// </summary>
        private static RootCommandContent GetTabAndDefaultContent(CommandVisualFactoryContext manager, string tabId, string defaultId)
        {
            var tabCommandContent = manager.CommandContents.OfType<RootCommandContent>().FirstOrDefault(i => i.Command.UniqueId == tabId);
            var defaultCommandContent = manager.CommandContents.OfType<RootCommandContent>().FirstOrDefault(i => i.Command.UniqueId == defaultId);

            //bail out if there is no default tab
            if (defaultCommandContent == null
                || tabId == defaultId)
            {
                return tabCommandContent;
            }

            //if there is no command content for the clicked tab return the default content
            if (tabCommandContent == null)
            {
                return defaultCommandContent;
            }

            //merge the command contents
            var newCommands = defaultCommandContent.Content.ToList();
            newCommands.AddRange(tabCommandContent.Content);
            return new RootCommandContent(tabCommandContent.Command, newCommands);
        }
    }
}
