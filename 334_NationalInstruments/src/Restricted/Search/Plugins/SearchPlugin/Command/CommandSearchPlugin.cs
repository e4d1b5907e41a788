using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins;
using NationalInstruments.Search.Plugins.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Command
{
    /// <summary>
    /// Class CommandSearchPlugin.
    /// </summary>
    [Export(typeof(global::NationalInstruments.Search.SearchBase))]
    [SearchMetadata(CommandCategoryId, typeof(LocalizedStrings), "CommandId", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.1)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CommandSearchPlugin : SearchBase
    {
        #region Const and Fields
        /// <summary>
        /// The command category identifier.
        /// </summary>
        public const string CommandCategoryId = "Command";

        /// <summary>
        /// Joins the labels of a command chain, e.g. "Edit" and "Select All" give "Edit-&gt;Select
        /// All".
        /// </summary>
        private const string CommandSeparator = "->";
        #endregion

        #region Private
        /// <summary>
        /// Lazily yields one chain per searchable menu command; a null manager yields nothing.
        /// </summary>
        private IEnumerable<CommandChain> GetMenuCommands(ICommandContentManager commandContentManager)
        {
            if (commandContentManager == null)
            {
                yield break;
            }

            //select all command that are visible, enabled menu commands.
            IEnumerable<ICommandEx> commands = commandContentManager.MenuCommands.Where(commandEx => commandEx.IsCommandSearchable(commandContentManager));
            foreach (var command in commands)
            {
                yield return new CommandChain(command, commandContentManager);
            }
        }

        /// <summary>
        /// Lazily yields one chain per searchable command in the active document toolbar; a null
        /// manager or missing toolbar content yields nothing.
        /// </summary>
        private IEnumerable<CommandChain> GetToolBarCommands(ICommandContentManager commandContentManager)
        {
            if (commandContentManager == null)
            {
                yield break;
            }
            // select all toolbar commands.
            var toolBarContent = commandContentManager.ActiveEditControlContext.GetContent<DocumentToolBarContent>();
            if (toolBarContent == null)
            {
                yield break;
            }

            IEnumerable<ICommandEx> allCommands = toolBarContent.GetAllCommands();
            IEnumerable<ICommandEx> commands = allCommands.Where(commandEx => commandEx.IsCommandSearchable(commandContentManager));
            foreach (var command in commands)
            {
                // Toolbar chains keep the toolbar content as their source locator so the hit can
                // flash the toolbar element later.
                yield return new CommandChain(command, commandContentManager, toolBarContent);
            }
        }

        #endregion Private

        #region Protected

        /// <summary>
        /// The class holding a command chain consisting of several commands that may be hidden in the menu tree.
        /// In such case only searching a part of the complete command chain is allowed and the title consists of
        /// all the individual command parts with the separator "->".
        /// A new instance cares about initializing the fields of the <see cref="Hit"/> with a label title, an image path
        /// and a target object, which is the command.
        /// </summary>
        private sealed class CommandChain
        {
            /// <summary>
            /// Used to look up each command's source when building labels, so titles depend on the
            /// current UI state.
            /// </summary>
            private readonly ICommandContentManager _commandContentManager;
            private readonly IEnumerable<ICommandEx> _commands;

            /// <summary>
            /// Recomputed on every read; commands without a labelled source contribute an empty
            /// part, giving e.g. "-&gt;Paste".
            /// </summary>
            public string LabelTitle
            {
                get
                {
                    return String.Join(CommandSeparator, _commands.Select(GetCommandLabelTitle));
                }
            }
            
            public string ImagePath
            {
                get
                {
                   // The image comes from the last command in the chain, the one that is actually
                   // run.
                   return CommandEx.SmallImageSource?.ToString(CultureInfo.InvariantCulture);
                }
            }

            public ICommandEx CommandEx
            {
                get
                {
                    // The last command of the hierarchy is the leaf; this throws if the hierarchy
                    // is empty.
                    return _commands.Last();
                }
            }

            public ICommandSourceLocator CommandSourceLocator { get; private set; }           

            private string GetCommandLabelTitle(ICommandEx commandEx)
            {
                // Passes false to the same lookup used in IsCommandVisible.
                ICommandSourceEx commandSource = _commandContentManager.FindCommandSource(commandEx, false);
                if (commandSource != null)
                {
                    if (commandSource.CommandParameter is ICommandParameter commandParameter)
                    {
                        return commandParameter.LabelTitle.StripAccessKey();
                    }
                }

                return string.Empty;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandChain"/> class.
            /// </summary>
            /// <param name="commandEx">The <see cref="ICommandEx"/>.</param>
            /// <param name="commandContentManager">The commandContentManager.</param>
            public CommandChain(ICommandEx commandEx, ICommandContentManager commandContentManager)
            {
                _commandContentManager = commandContentManager;
                _commands = commandContentManager.GetCommandHierarchy(commandEx);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="CommandChain"/> class.
            /// </summary>
            /// <param name="commandEx">The <see cref="ICommandEx"/>.</param>
            /// <param name="commandContentManager">The commandContentManager.</param>
            /// <param name="shellToolBarContent">The shellToolBarContent.</param>
            public CommandChain(ICommandEx commandEx, ICommandContentManager commandContentManager, ShellToolBarContent shellToolBarContent)
            {
                _commandContentManager = commandContentManager;
                _commands = shellToolBarContent.GetHierarchyForCommand(commandEx).CommandInfoToCommandHierarchy();
                this.CommandSourceLocator = shellToolBarContent;
            }

            /// <summary>
            /// Determines whether this instance [is match query] the specified query.
            /// </summary>
            /// <param name="query">The query.</param>
            /// <returns><c>true</c> if [is match query] the specified query; otherwise, <c>false</c>.</returns>
            public bool IsMatchQuery(string query)
            {
                // An empty query or an empty chain never matches.
                if (String.IsNullOrEmpty(query) || _commands == null || _commands.IsEmpty())
                {
                    return false;
                }

                // To support searching a part of the complete command chain, e.g. search "SelectAll" instead of "Edit->SelectAll"
                var splitQueryWords = query.Split(new [] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // Every query word must appear in some part of the chain, case-insensitively; e.g.
                // "edit sel" matches "Edit->Select All", but "edit copy" does not.
                foreach (string splitQueryWord in splitQueryWords)
                {
                    bool labelTitleCheck = false;
                    string upperSplitQueryWord = splitQueryWord.ToUpperInvariant();
                    foreach (ICommandEx commandEx in _commands)
                    {
                        string labelTitle = GetCommandLabelTitle(commandEx);
                        // Labels are looked up again for every word, so cost grows with words
                        // times chain length.
                        if (labelTitle.ToUpperInvariant().Contains(upperSplitQueryWord))
                        {
                            labelTitleCheck = true;
                            break;
                        }
                    }

                    if (!labelTitleCheck)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        #endregion Protected
        #region Import

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        // ReSharper disable once UnusedAutoPropertyAccessor.Global
        public ICompositionHost Host { get; set; }

        #endregion Import
        
        #region Implementation of SearchBase
        
        /// <summary>
        /// Searches asynchronously.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="progress">The progress to be called with interim results.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <exception cref="System.ArgumentNullException">query is null.</exception>
        public override async Task<IHitListHolder> SearchAsync(IQuery query, IProgress<IHitListHolder> progress, CancellationToken cancellationToken)
        {
            // Throws before the edit site is read, so a null query never reaches the UI activity.
            query.VerifyArgumentIsNotNull("query");
            cancellationToken.ThrowIfCancellationRequested();
            // Null when the query has no edit site option; the search then returns an empty hit
            // list.
            ICommandContentManager commandContentManager = GetCommandContentManager(query);
            HitList hits = new HitList(CommandCategoryId);

            // Search commands as a UI activity to have access to main thread. 
            await Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync("CommandSearchPlugin.SearchAsync",
                () =>
                {
                    // Both enumerations are lazy, so command lookups run here on the UI thread and
                    // not earlier.
                    var menuCommandChains = GetMenuCommands(commandContentManager);
                    var toolBarCommandChains = GetToolBarCommands(commandContentManager);

                    var combinedCommands = menuCommandChains.Concat(toolBarCommandChains);

                    foreach (var commandChain in combinedCommands)
                    {
                        if (commandChain.IsMatchQuery(query.FlatQuery))
                        {
                            var hit = new Hit()
                                          {
                                              Title = commandChain.LabelTitle,
                                              Target = commandChain.CommandEx,
                                              ImagePath = commandChain.ImagePath
                                          };
                            // Only toolbar chains have a locator; CommandActionPlugin uses this
                            // key to choose how to open the hit.
                            if (commandChain.CommandSourceLocator != null)
                            {
                            hit.Properties.Add("commandSourceLocator", commandChain.CommandSourceLocator);
                            }
                            hits.Add(hit);
                        }
                    }
                });

            HitListHolder hitListHolder = new HitListHolder(query.FlatQuery) {hits};
            // A cancellation after the UI work throws here, so progress is not reported.
            cancellationToken.ThrowIfCancellationRequested();
            progress?.Report(hitListHolder);
            return hitListHolder;
        }

        /// <summary>
        /// Returns null at any missing step instead of throwing.
        /// </summary>
        private ICommandContentManager GetCommandContentManager(IQuery query)
        {
            if (query == null)
            {
                return null;
            }

            var queryOptions = query.QueryOptions;
            if (queryOptions == null)
            {
                return null;
            }

            if (!queryOptions.TryGetValue(QueryOptionKey.SearchEditSite, out var obj))
            {
                return null;
            }

            return (obj as DocumentEditSite)?.CommandContentManager;
        }
        #endregion Implementation of SearchBase
    }

    /// <summary>
    /// A static helper class contains an extension method to ICommandEx.
    /// </summary>
    public static class CommandExExtension
    {
        /// <summary>
        /// The extension method is used to figuring out whether a command is visible and enabled.
        /// At this moment, invisible commands are not being shown in the search result list even if they are enabled.
        /// </summary>
        /// <param name="commandEx">The command to be checked if it is visible and enabled.</param>
        /// <param name="commandContentManager">The ICommandContentManager.</param>
        /// <returns>A bool value indicates if the command is visible.</returns>
        public static bool IsCommandSearchable(this ICommandEx commandEx, ICommandContentManager commandContentManager)
        {
            // Separators are never searchable, even when visible.
            return !commandEx.IsSeparator() && IsCommandVisible(commandEx, commandContentManager);
        }

        private static bool IsCommandVisible(ICommandEx commandEx, ICommandContentManager commandContentManager)
        {
            // A command with no source in the UI is treated as invisible.
            ICommandSourceEx commandSource = commandContentManager.FindCommandSource(commandEx, false);
            if (commandSource == null)
            {
                return false;
            }

            using (CommandExtensions.BeginAllowInvisible())
            {
                // We have to call this method since the return value is the only way to tell whether the command is enabled or not.
                // And after the executing of CommandHelpers.CanExecuteCommandSource, the command is become enabled without really triggering the effect of command.
                // That's why we need to use BeginAllowInvisible to switch off CanExecute event so that commands won't really change anything.
                // If we don't we will have UI freeze since a command's canExecute event trigger other unexpected commands until the UI freezes.
                CommandHelpers.CanExecuteCommandSource(commandSource);
            }

            // We now check if the commandParameter of the commandSource is visible or not, 
            // the commandSource's canExecute field is not sufficient to judge menu command's visibility.
            // The invisible property of shell toolBar command is not stored in commandEx.
            // It is stored in the commandParameter, so "BaseCommandParameter" is checked to handle this situation as well.
            if (commandSource.CommandParameter is BaseCommandParameter parameter && parameter.Visible)
            {
                return true;
            }
            
            return false;
        }
    }
}
