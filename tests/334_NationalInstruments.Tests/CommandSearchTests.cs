using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Command;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The command search of the unified search: the menu commands that the exported command content pushes into the
    /// edit site's window are found by the words of their menu path, as the window's menus label and show them.
    /// </summary>
    public class CommandSearchTests
    {
        private static readonly Guid UnifiedSearchClient = new Guid("{C4421260-2122-48A1-B7A8-3910667D2D0A}");

        [Fact]
        public async Task AVisibleMenuCommandIsFoundByTheWordsOfItsMenuPath()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(Session),
                typeof(CommandSearchPlugin),
                typeof(CommandActionPlugin),
                typeof(EditMenuContent),
                typeof(PoolActivityManager)));
            var site = new DocumentEditSite(host);
            site.CommandContentManager.RegisterCommandSourceLocator(new MenuLocator());
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(UnifiedSearchClient);
            Assert.Equal("Menu/Toolbar", session.CategoryInfoList.Single().DisplayName);

            async Task<IList<IHit>> SearchAsync(string text)
            {
                var query = new Query(text, CommandSearchPlugin.CommandCategoryId);
                query.QueryOptions[QueryOptionKey.SearchEditSite] = site;
                var list = (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(CommandSearchPlugin.CommandCategoryId);
                return list.ToList();
            }

            // Each word is found in some part of the path; the title joins the parts' labels without access keys.
            var hit = (await SearchAsync("edit sel")).Single();
            Assert.Equal("Edit->Select All", hit.Title);
            Assert.Same(EditMenuContent.SelectAll, hit.Target);
            Assert.Equal("Edit->Select All", session.GetHitSummary(CommandSearchPlugin.CommandCategoryId, hit).Title);

            // A word no part holds, a hidden command and a separator are not found.
            Assert.Empty(await SearchAsync("edit copy"));
            Assert.Empty(await SearchAsync("secret"));
            Assert.Equal(new[] { "Edit->Select All" }, (await SearchAsync("edit")).Select(h => h.Title).ToArray());

            // Without the edit site the search has no commands.
            var bare = (await session.SearchAsync(new Query("edit", CommandSearchPlugin.CommandCategoryId), CancellationToken.None)).TryGetHitList(CommandSearchPlugin.CommandCategoryId);
            Assert.Empty(bare);
        }

        /// <summary>Pushes the Edit menu into the application window: Select All, a hidden command and a separator.</summary>
        [ExportPushCommandContent]
        public sealed class EditMenuContent : PushCommandContent
        {
            public static readonly ShellRelayCommand Edit = new ShellRelayCommand { UniqueId = "Test.Edit", LabelTitle = "_Edit" };
            public static readonly ShellRelayCommand SelectAll = new ShellRelayCommand { UniqueId = "Test.SelectAll", LabelTitle = "Select _All", MenuParent = Edit };
            public static readonly ShellRelayCommand Secret = new ShellRelayCommand { UniqueId = "Test.Secret", LabelTitle = "Secret", MenuParent = Edit };

            public override void CreateApplicationContent(ICommandPresentationContext context)
            {
                context.Add(SelectAll);
                context.Add(Secret);
                context.Add(CommandHelpers.SeparatorItem);
            }
        }

        /// <summary>The window's menus: each command shows in an item labelled with its title; the secret one is hidden.</summary>
        private sealed class MenuLocator : ICommandSourceLocator
        {
            public ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show)
            {
                var parameter = new BaseCommandParameter { LabelTitle = command.LabelTitle, Visible = command != EditMenuContent.Secret };
                return new MenuItemSource { CommandParameter = parameter };
            }
        }

        private sealed class MenuItemSource : ICommandSourceEx
        {
            public ICommand Command { get; set; }

            public object CommandParameter { get; set; }

            public IInputElement CommandTarget { get; set; }
        }

        /// <summary>
        /// The host's scheduler for the tests: activities run on the thread pool, and the test thread counts as the UI
        /// thread (the host's activity manager needs dispatcher hooks that Mono lacks).
        /// </summary>
        [Export(typeof(IScheduledActivityManager))]
        [PartCreationPolicy(CreationPolicy.Shared)]
        public sealed class PoolActivityManager : IScheduledActivityManager
        {
            public IEnumerable<ScheduledActivity> Activities => Enumerable.Empty<ScheduledActivity>();

            public bool Deferring => false;

            public bool IsShuttingDown => false;

            public bool IsUIThread => true;

            public event EventHandler<DeferringChangedEventArgs> DeferringChanged
            {
                add { }
                remove { }
            }

            public Task RunActivityAsync(ScheduledActivity activity) => Task.Run(async () =>
            {
                typeof(ScheduledActivity).GetMethod("OnActivityBegin", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(activity, new object[] { null, CancellationToken.None, true });
                while (!await activity.DoWorkAsync())
                {
                }

                var fault = (Exception)typeof(ScheduledActivity).GetField("_recordedException", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(activity);
                if (fault != null)
                {
                    ExceptionDispatchInfo.Capture(fault).Throw();
                }
            });

            public bool Enqueue(ScheduledActivity activity) => throw new NotSupportedException();

            public Task<TResult> RunActivityAsync<TResult>(ScheduledActivity<TResult> activity) => throw new NotSupportedException();

            public Task ForkActivityAsync(ScheduledActivity activity) => throw new NotSupportedException();

            public Task YieldWithPriorityAsync(AsyncTaskPriority priority, bool alwaysYield) => throw new NotSupportedException();

            public Task YieldToUserInputAsync(AsyncTaskPriority priority) => throw new NotSupportedException();

            public bool IncreaseActivityPriority(ScheduledActivity activity, AsyncTaskPriority priority) => throw new NotSupportedException();

            public void FlushActivities() => throw new NotSupportedException();

            public void FlushActivities(CancellationToken token) => throw new NotSupportedException();

            public void Shutdown() => throw new NotSupportedException();
        }
    }
}
