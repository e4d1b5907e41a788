using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.Diagnostics;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core.Diagnostics.TaskShuffler;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary> Provides diagnostic push command content. </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public class DiagnosticPushCommandContentProvider : PushCommandContent
    {
        /// <summary> A static string of what command group these items will exist. </summary>
        private static readonly string _uniqueIdPrefix = "NI.Diagnostics:";

        /// <summary> Command that forces garbage collection. </summary>
        public static readonly ICommandEx GCCollectCommand =
            new ShellRelayCommand(OnGarbageCollect)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Do A GC",
                UniqueId = _uniqueIdPrefix + "GCCollectCommand"
            };

        /// <summary> Command that currently does nothing when executed. </summary>
        public static readonly ICommandEx ForceDisposeAllCommand =
            new ShellRelayCommand(OnForceDisposeAll)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Force Dispose All",
                UniqueId = _uniqueIdPrefix + "ForceDisposeAllCommand"
            };

        /// <summary> Command that writes a dump of the process to a file chosen by the user. </summary>
        public static readonly ICommandEx CreateDumpCommand = new ShellRelayCommand(OnCreateDump)
        {
            MenuParent = MenuPathCommands.DiagnosticsMenu,
            LabelTitle = "Create Dump",
            UniqueId = _uniqueIdPrefix + "CreateDumpCommand"
        };

        /// <summary> Counts the can execute queries of the routed commands until the next requery. </summary>
        public static readonly ICommandEx TimeRequeryCommand = new ShellRelayCommand(OnTimeRequery)
        {
            MenuParent = MenuPathCommands.DiagnosticsMenu,
            LabelTitle = "Time Requery",
            UniqueId = _uniqueIdPrefix + "TimeRequeryCommand"
        };

        /// <summary> Time using BeginInvoke. </summary>
        public static readonly ICommandEx TimeBeginInvokeCommand =
            new ShellRelayCommand(OnTimeBeginInvoke)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Time BeginInvoke",
                UniqueId = _uniqueIdPrefix + "TimeBeginInvokeCommand"
            };

        /// <summary> Toggles showing all model properties of the selection. </summary>
        public static readonly ICommandEx ShowAllDynamicPropertiesCommand =
            new ShellRelayCommand(OnShowAllDynamicPropertiesCommand, OnCanShowAllDynamicPropertiesCommand)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Model Properties in Right Rail",
                UniqueId = _uniqueIdPrefix + "ShowAllDynamicPropertiesCommand"
            };

        /// <summary> Show weights on all menu items. </summary>
        public static readonly ICommandEx ShowCommandWeights =
            new ShellRelayCommand(OnToggleCommandWeights)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Show menu item weights",
                UniqueId = _uniqueIdPrefix + "ShowCommandWeights"
            };

        /// <summary> Toggles Shuffling ScheduledActivities for testing purposes </summary>
        public static readonly ICommandEx EnableScheduledActivityShufflingCommand =
            new ShellRelayCommand(OnToggleEnableShuffle)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "Enable Shuffling ScheduledActivities",
                UniqueId = _uniqueIdPrefix + "EnableScheduledActivityShuffling"
            };

        /// <summary>
        /// Created lazily in CreateApplicationContent and kept per instance, so the same command
        /// object is added on every later call rather than a new one each time.
        /// </summary>
        private ICommandEx _starveLowPriorityCommand;

        /// <summary>
        /// Non-null exactly while low-priority work is being starved; disposing it ends the
        /// starvation, and the checked state of the menu item is read from it.
        /// </summary>
        private IDisposable _starveLowPriority;

        /// <summary>
        /// Local wall-clock time set when Time Requery starts; the report gives the elapsed
        /// milliseconds from here to the first RequerySuggested.
        /// </summary>
        private static DateTime _startCommands;

        /// <summary>
        /// Counts of CanExecute queries per routed command name, gathered between Time Requery and
        /// the next RequerySuggested and then cleared.
        /// </summary>
        private static Dictionary<string, int> _commands = new Dictionary<string, int>();

        /// <summary>
        /// Counts of PreviewCanExecute queries per routed command name; the report lists only names
        /// that appear here.
        /// </summary>
        private static Dictionary<string, int> _previewCommands = new Dictionary<string, int>();

        /// <summary>
        /// Static toggles, so every provider instance and every window shares the same setting.
        /// </summary>
        private static bool _showDynamicProperties;
        private static bool _showCommandWeights;

        /// <summary> The imported document manager. </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary> Creates content when push commands are created. </summary>
        /// <param name="context"> Push command creation context. </param>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            // Build the starve command only once per instance, so that repeated content creation
            // reuses it.
            if (_starveLowPriorityCommand == null)
            {
                _starveLowPriorityCommand = new ShellRelayCommand(OnStarveLowPriority, OnUpdateStarveLowPriority)
                {
                    MenuParent = MenuPathCommands.DiagnosticsMenu,
                    LabelTitle = "Starve Low Priority",
                    UniqueId = _uniqueIdPrefix + "StarveLowPriority"
                };
            }

            context.Add(_starveLowPriorityCommand);
            context.Add(ForceDisposeAllCommand);
            context.Add(GCCollectCommand);
            context.Add(CreateDumpCommand);
            context.Add(TimeRequeryCommand);
            context.Add(TimeBeginInvokeCommand);
            context.Add(ShowAllDynamicPropertiesCommand);
            context.Add(ShowCommandWeights);
            context.Add(EnableScheduledActivityShufflingCommand);
            // This adds the shuffling command a second time.
            context.Add(EnableScheduledActivityShufflingCommand);

            // The first argument is a GUID string that identifies the tool window; 0.1 is passed
            // as its second argument.
            var toolWindowCommand = new ToolWindowCommand("{95D29A0E-0F6B-4F46-9A0D-586CC0DD8697}", 0.1)
                                        {
                                            MenuParent = MenuPathCommands.DiagnosticsMenu,
                                            LabelTitle = "Diagnostics Window"
                                        };
            
            context.Add(toolWindowCommand);

            // Uses the unique id of the HTML diagnostics tab command, which is the same GUID
            // string as DiagnosticsConfigurationPaneToolWindowType.WindowIdValue, so this opens
            // that tool window.
            toolWindowCommand = new ToolWindowCommand(HtmlDiagnosticsContentProvider.HtmlDiagnosticsTabCommand.UniqueId,
                                                                 0.1)
            {
                MenuParent = MenuPathCommands.DiagnosticsMenu,
                LabelTitle = "HTML Diagnostics Window"
            };
            context.Add(toolWindowCommand);
        }

        ///<summary>
        /// When exactly one element is selected and showing model properties is turned on,
        /// adds every dynamic property of its model to the configuration pane.
        ///</summary>
        ///<param name="context">The command presentation context</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            // Only a single selection is handled; with none or several selected, nothing beyond
            // the base content is added.
            if (((ICommandVisualFactoryContext)context).Selection.Count() == 1)
            {
                IViewModel viewModel = ((ICommandVisualFactoryContext)context).Selection.First();
                using (context.AddConfigurationPaneContent())
                {
                    // The group weight of 100 is applied to the diagnostics menu path when it is
                    // used as the group here.
                    using (context.AddGroup(MenuPathCommands.DiagnosticsMenu.SetWeight(100)))
                    {
                        // Checked inside the group, so the configuration pane content and group
                        // are opened even when the toggle is off.
                        if (_showDynamicProperties)
                        {
                            foreach (var kvp in viewModel.Model.GetAllProperties())
                            {
                                PropertySymbolCommand.Add(context, kvp.Key);
                            }
                        }
                    }
                }
            }
        }

        public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter,
                                               DocumentEditSite editSite, ref bool handled)
        {
            // The "~wt" suffix marks a title that has already been tagged, so repeated queries do
            // not append the weight again. Example: "Save" with weight 2 becomes "Save 2~wt" and
            // then stays that way.
            if (_showCommandWeights && !string.IsNullOrEmpty(command.LabelTitle) &&
                !command.LabelTitle.EndsWith("~wt"))
            {
                // This permanently changes the shared command's title; turning weights off does
                // not remove the suffix.
                command.LabelTitle += string.Format(" {0}{1}", command.Weight, "~wt");
            }

            // Always reports the command as executable; only the label is changed here.
            return true;
        }

        /// <summary> Handler for Starve <see cref="PrioritizedTaskSchedulerManager"/>'s
        /// low priority <see cref="IPrioritizedTaskScheduler"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private void OnStarveLowPriority(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Each execution toggles the state: the first call starts starving, and the next one
            // disposes the handle and clears it.
            if (_starveLowPriority != null)
            {
                _starveLowPriority.Dispose();
                _starveLowPriority = null;
            }
            else
            {
                _starveLowPriority = PrioritizedTaskSchedulerManager.StarveLowPriority();
            }
        }

        /// <summary> Update Handler Starving <see cref="PrioritizedTaskSchedulerManager"/>'s
        /// low priority <see cref="IPrioritizedTaskScheduler"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private bool OnUpdateStarveLowPriority(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only checkable parameters get their check state updated; the command is enabled in
            // either case.
            var comPar = parameter as ICheckableCommandParameter;
            if (comPar != null)
            {
                // ActiveProject is null while no project is open, so the linker may be null here.
                var documentManager = host.GetSharedExportedValue<IDocumentManager>();
                var linker = documentManager.ActiveProject?.Linker;
                comPar.IsChecked = _starveLowPriority != null;
            }
            return true;
        }

        /// <summary> Can exeute handler for <see cref="ShowAllDynamicPropertiesCommand"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private static bool OnCanShowAllDynamicPropertiesCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Keeps the menu check mark in step with the static toggle on every query.
            CheckableCommandParameter.SetChecked(parameter, _showDynamicProperties);
            return true;
        }

        /// <summary> Executing handler for <see cref="ShowAllDynamicPropertiesCommand"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private static void OnShowAllDynamicPropertiesCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            _showDynamicProperties = !_showDynamicProperties;
        }

        /// <summary> Executing handler for <see cref="ShowCommandWeights"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private static void OnToggleCommandWeights(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            _showCommandWeights = !_showCommandWeights;

            if (_showCommandWeights)
            {
                // Global menu titles are changed lazily in CanExecuteCommand, so menus that
                // already exist may not show the weights.
                MessageBox.Show("Command weights turned on. You must create a new window to see command weights in global menus");
            }
        }

        /// <summary> Executing handler for <see cref="EnableScheduledActivityShufflingCommand"/>.</summary>
        /// <param name="parameter"> The command parameter. </param>
        /// <param name="host"> The <see cref="ICompositionHost"/> the which the command originated.</param>
        /// <param name="site"> The <see cref="DocumentEditSite"/> which the command targets. </param>
        private static void OnToggleEnableShuffle(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This writes the same global option that the ScheduledActivityShuffleControl checkbox
            // writes.
            ScheduledUIActivityShufflerOptions.IsShufflingEnabled =
                !ScheduledUIActivityShufflerOptions.IsShufflingEnabled;

            if (ScheduledUIActivityShufflerOptions.IsShufflingEnabled)
            {
                MessageBox.Show("ScheduledActivity shuffling enabled. You must create a new project for the shuffling to take effect.");
            }
        }

        private static bool CanReplaceCallLibraryNodes(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return true;
        }

        private static IEnumerable<Envoy> GetEnvoysOfType(Project project, ITargetScopeService target, BindingKeyword modelDefinitionType, bool topLevelOnly)
        {
            Verifier.VerifyArgumentIsNotNull(target, "target");
            // modelDefinitionType.LocalName must be non-empty; an empty or null name fails here
            // before any envoys are enumerated.
            Verifier.VerifyValueIsNotNullOrEmpty(modelDefinitionType.LocalName, "typeName");

            var allEnvoys = project.AllQualifiedTargets;
            var envoysInNullTarget = new List<Envoy>();

            // Deferred iterator: the argument checks above run only when the sequence is first
            // enumerated, not when the method is called.
            foreach (var envoy in allEnvoys)
            {
                // An envoy is yielded only when its OverridingModelDefinitionType equals the
                // requested type.
                if (envoy.OverridingModelDefinitionType == modelDefinitionType)
                {
                    // Store envoys with null targets for consistency with the other API.
                    if (envoy.Target.IsNullTarget())
                        envoysInNullTarget.Add(envoy);
                    else
                    // Include only envoys that aren't null target (they are handled below).
                    if (envoy.Target == target ||
                        (!topLevelOnly && envoy.GetAncestors().OfType<ITargetScopeService>().Contains(target)))
                    {
                        // With topLevelOnly set to false, envoys that are nested anywhere under
                        // the target scope are also included.
                        yield return envoy;
                    }
                }
            }

            // Return in the order of targets - matching Project routine.
            foreach (var env in envoysInNullTarget)
            {
                // Envoys with null targets always come last, after all the envoys that matched a
                // target.
                yield return env;
            }
        }

        private static void OnTimeBeginInvoke(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var manager = host.GetSharedExportedValue<ScheduledActivityManager>();
            // Enqueued at low priority, so the time measured covers only the hop from background
            // work to the host; the delay before the activity runs is not included.
            manager.Enqueue(new BasicActivity(ActivityResourceAffinities.None,
                                              AsyncTaskPriority.Low,
                                              string.Empty,
                                              () => true,
                                              () =>
                                                  {
                                                      // Starts timing on the background activity, just
                                                      // before the marshal to the host.
                                                      var start = DateTime.UtcNow;
                                                      host.BeginInvoke(new Action(() =>
                                                          {
                                                              var end = DateTime.UtcNow;
                                                              NIMessageBox.Show(
                                                                  "Background Begin Invoke Took: " +
                                                                  (end - start).TotalMilliseconds.ToString(
                                                                      CultureInfo.InvariantCulture),
                                                                  string.Empty,
                                                                  NIMessageBoxButton.OK);
                                                          }), "OnTimeBeginInvoke");
                                                  }));
        }

        private static void OnGarbageCollect(ICommandParameter parameter,
                                             ICompositionHost host,
                                             DocumentEditSite site)
        {
            var start = DateTime.UtcNow;
            // The measured time includes only the collection call, not the message box.
            MemoryUtilities.PerformGarbageCollection();
            var end = DateTime.UtcNow;
            NIMessageBox.Show(
                "GC Took "
                + (end - start).TotalMilliseconds.ToString(CultureInfo.InvariantCulture)
                + " milliseconds.",
                string.Empty,
                NIMessageBoxButton.OK);
        }

        private static void OnForceDisposeAll(ICommandParameter parameter,
                                                ICompositionHost host,
                                                DocumentEditSite site)
        {
        }

        private static void OnCreateDump(ICommandParameter parameter,
                                        ICompositionHost host,
                                        DocumentEditSite site)
        {
            var saveFileDialog = new SaveFileDialog { Filter = "Dump Files|*.dmp" };
            // ShowDialog returns a nullable bool; cancelling or closing the dialog returns false
            // or null, and no dump is written.
            if (saveFileDialog.ShowDialog() == true)
            {
                NativeMethods.MiniDumpToFile(saveFileDialog.FileName);
            }
        }

        private static void OnTimeRequery(ICommandParameter parameter,
                                          ICompositionHost host,
                                          DocumentEditSite site)
        {
            // Handlers are attached to the root visual, so only queries that route through it are
            // counted.
            _startCommands = DateTime.Now;
            // Each execution adds the handlers again; running this twice before a requery
            // subscribes twice, and the counts double.
            CommandManager.RequerySuggested += CommandManagerOnRequerySuggested;
            CommandManager.AddPreviewCanExecuteHandler(UIHelpers.RootVisual, PreviewCanExecute);
            CommandManager.AddCanExecuteHandler(UIHelpers.RootVisual, CanExecute);
        }

        private static void CommandManagerOnRequerySuggested(object sender, EventArgs eventArgs)
        {
            var str = new StringBuilder();
            str.AppendLine("Hit Ctrl+C to copy for excel");
            str.AppendLine("Total time: " + (DateTime.Now - _startCommands).TotalMilliseconds + "ms");
            str.AppendLine("Command\tPreviewCanExecutes\tCanExecutes");
            // Commands that were only queried by CanExecute, with no preview query, are left out
            // of the report.
            foreach (var pair in _previewCommands)
            {
                int y;
                // A command with no CanExecute entry leaves y at 0.
                _commands.TryGetValue(pair.Key, out y);
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", pair.Key, pair.Value,
                                             y));
            }

            // Unhooks on the first requery, so each Time Requery produces exactly one report.
            CommandManager.RequerySuggested -= CommandManagerOnRequerySuggested;

            CommandManager.RemovePreviewCanExecuteHandler(UIHelpers.RootVisual, PreviewCanExecute);
            CommandManager.RemoveCanExecuteHandler(UIHelpers.RootVisual, CanExecute);

            // The counters are cleared before the next run, so each report starts from zero.
            _commands.Clear();
            _previewCommands.Clear();
            MessageBox.Show(str.ToString());
        }

        private static void PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var routedCommand = e.Command as RoutedCommand;
            if (routedCommand != null)
            {
                int x;
                // TryGetValue leaves x at 0 for a new name, so the first query stores 1.
                _previewCommands.TryGetValue(routedCommand.Name, out x);
                _previewCommands[routedCommand.Name] = ++x;
            }
        }

        private static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var routedCommand = e.Command as RoutedCommand;
            if (routedCommand != null)
            {
                int x;
                _commands.TryGetValue(routedCommand.Name, out x);
                // Same counting as PreviewCanExecute, keyed by RoutedCommand.Name.
                _commands[routedCommand.Name] = ++x;
            }
        }
    }
}
