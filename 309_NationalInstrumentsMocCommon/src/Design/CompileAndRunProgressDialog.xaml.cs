/*
 * Shows a modal window naming the definition the compiler is working on during a compile-and-run.
 * The constructor sets the first message and caption from the file name, starts the spinner and
 * subscribes to the progress token. ShowModal starts a 100 ms UI-dispatcher timer before the
 * window opens. OnProgressReceived records, under _lock, the latest task whose definition is new
 * for its phase and keeps per-task and per-name counts. On each tick UpdateProgress reads that
 * task under the same lock and rewrites the message. OnDialogClosed unsubscribes and disposes the
 * timer.
 */
using NationalInstruments.Compiler;
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Core.Platform;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// An asynchronous progress dialog
    /// </summary>
    public partial class CompileAndRunProgressDialog : BaseWindow
    {
        /// <summary>
        ///  Instance Caption
        /// </summary>
        public string Caption
        {
            // Backed by CaptionProperty, so bindings in the window see changes and an unset
            // caption reads as the registered default, an empty string.
            get => GetValue(CaptionProperty) as string;
            set => SetValue(CaptionProperty, value);
        }

        /// <summary>
        ///  Instance MessageBoxText
        /// </summary>
        public string MessageBoxText
        {
            get => _messageBoxText;
            set
            {
                // Each assignment rebuilds the inlines of _textBlock from the new text before the
                // string is stored, so the shown text and the stored value stay in step.
                UIHelpers.ParseTextInlines(_textBlock, value);
                _messageBoxText = value;
            }
        }

        /// <summary>
        /// Source names already reported for the back-end phase and for the analysis phases; Add
        /// returns false on a repeat, so only the first update per definition per phase moves
        /// _latestProgress.
        /// </summary>
        private readonly HashSet<QualifiedName> _uniqueCompileUpdates = new HashSet<QualifiedName>();
        private readonly HashSet<QualifiedName> _uniqueAnalyzeUpdates = new HashSet<QualifiedName>();
        private string _messageBoxText;
        private readonly object _lock = new object();
        private readonly ProgressToken _progressToken;
        private readonly ICompositionHost _host;
        /// <summary>
        /// Update counts keyed by task description, then by definition; _progressUpdatesByName
        /// holds the same counts keyed the other way round.
        /// </summary>
        private readonly Dictionary<string, Dictionary<CompilableDefinitionName, int>> _progressUpdatesByTask =
                new Dictionary<string, Dictionary<CompilableDefinitionName, int>>();
        private readonly Dictionary<CompilableDefinitionName, Dictionary<string, int>> _progressUpdatesByName = new Dictionary<CompilableDefinitionName, Dictionary<string, int>>();
        /// <summary>
        /// Shared between the event handler and the timer callback, so it is read and written only
        /// under _lock.
        /// </summary>
        private ProgressTaskId _latestProgress;
        private PlatformDispatcherTimer _timer;
        private int _numberOfUpdates;

        /// <summary>
        /// Initialize Instance of a <see cref="CompileAndRunProgressDialog"/>
        /// </summary>
        /// <param name="host"></param>
        /// <param name="fileName"></param>
        /// <param name="progressToken"></param>
        public CompileAndRunProgressDialog(ICompositionHost host, string fileName, ProgressToken progressToken)
        {
            InitializeComponent();
            MessageBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RunProgressReporter_CompilingProgressMessageFormat, fileName);
            Caption = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.RunProgressReporter_PreparingToRunFormat, fileName);
            _busyImageControl.Source = RenderData.NineGridToImage(NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NIMessageBoxWindow), "Resources/Images/Waiting_32.xml")), new Size(32, 32));
            _busyImageControl.IsSpinning = true;
            _host = host;
            _progressToken = progressToken;
            // The subscription made here is removed in OnDialogClosed.
            _progressToken.Progressed += OnProgressReceived;
        }

        /// <inheritdoc />
        public override void ShowModal(DependencyObject reference, DialogCloseHandler closeHandler, object userState, ICompositionHost host)
        {
            // The timer is created here rather than in the constructor, so it runs only while the
            // window is shown and the UI refreshes at most every 100 ms however often progress
            // arrives.
            _timer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(100), PlatformDispatcher.UIDispatcher, PlatformDispatcherPriority.Normal, UpdateProgress);
            _timer.StartTimer();
            base.ShowModal(reference, closeHandler, userState, host);
        }

        /// <inheritdoc />
        protected override void InitializeSize()
        {
            base.InitializeSize();       
            // Set after the base sizing so later message changes do not resize the window.
            SizeToContent = SizeToContent.Manual;
        }

        private void OnCloseButtonClicked(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnProgressReceived(object sender, ProgressTokenEventArgs args)
        {
            // Only Update events are counted; every other progress type is ignored.
            if (args.ProgressType != ProgressType.Update)
                return;

            lock (_lock)
            {
                // The uniqueness sets key on the source name, while the count dictionaries key on
                // the full definition name.
                QualifiedName currentDefinition = args.TaskId.CompilableDefinitionNameForTaskItem.SourceName;

                // Example: two back-end updates for the same source name set _latestProgress only
                // on the first; the second still adds to the counts.
                if (IsCompileTask(args.TaskId) && _uniqueCompileUpdates.Add(currentDefinition))
                {
                    _latestProgress = args.TaskId;
                }
                else if (IsAnalyzeTask(args.TaskId) && _uniqueAnalyzeUpdates.Add(currentDefinition))
                {
                    _latestProgress = args.TaskId;
                }

                ++_numberOfUpdates;

                if (!_progressUpdatesByTask.TryGetValue(args.TaskId.TaskDescription, out var val))
                {
                    val = new Dictionary<CompilableDefinitionName, int>();
                    _progressUpdatesByTask[args.TaskId.TaskDescription] = val;
                }

                // TryGetValue leaves 0 on a miss, so the first update for a pair stores 1.
                val.TryGetValue(args.TaskId.CompilableDefinitionNameForTaskItem, out var numThisMessage);
                val[args.TaskId.CompilableDefinitionNameForTaskItem] = numThisMessage + 1;


                if (!_progressUpdatesByName.TryGetValue(args.TaskId.CompilableDefinitionNameForTaskItem, out var val2))
                {
                    val2 = new Dictionary<string, int>();
                    _progressUpdatesByName[args.TaskId.CompilableDefinitionNameForTaskItem] = val2;
                }


                numThisMessage = 0;
                val2.TryGetValue(args.TaskId.TaskDescription, out numThisMessage);
                val2[args.TaskId.TaskDescription] = numThisMessage + 1;
            }
        }

        private void UpdateProgress(object sender, EventArgs e)
        {
            ProgressTaskId progress;
            // The task is copied under the lock, and the formatting and text update run outside
            // it.
            lock (_lock)
            {
                progress = _latestProgress;
            }

            // Until a qualifying update arrives, the message set by the constructor stays.
            if (progress.IsInvalid()) return;

            if (IsCompileTask(progress))
            {
                // Only the last segment of the definition's source name is shown.
                MessageBoxText = string.Format(System.Globalization.CultureInfo.InvariantCulture, LocalizedStrings.RunProgressReporter_CompilingProgressMessageFormat, progress.CompilableDefinitionNameForTaskItem.SourceName.Last);
            }
            else if (IsAnalyzeTask(progress))
            {
                MessageBoxText = string.Format(System.Globalization.CultureInfo.InvariantCulture, LocalizedStrings.RunProgressReporter_AnalyzingProgressMessageFormat, progress.CompilableDefinitionNameForTaskItem.SourceName.Last);
            }
        }

        /// <summary>
        /// Three front-end activities count as analysis; only the back-end activity counts as
        /// compiling, and tasks with any other description leave the message unchanged.
        /// </summary>
        private static bool IsAnalyzeTask(ProgressTaskId progressTask) =>
            progressTask.TaskDescription == CompilerServiceHelper.WaitForTrustedActivityName
            || progressTask.TaskDescription == CompilerServiceHelper.FrontEndCompileActivityName
            || progressTask.TaskDescription == CompilerServiceHelper.SemanticAnalysisActivityName;

        private static bool IsCompileTask(ProgressTaskId progressTask) =>
            progressTask.TaskDescription == CompilerServiceHelper.BackEndCompileActivityName;

        private void OnDialogClosed(object sender, EventArgs e)
        {
            // Unsubscribing first stops further handler calls after close; the null check makes a
            // repeat call return early once the timer is gone.
            _progressToken.Progressed -= OnProgressReceived;
            if (_timer == null)
                return;

            _timer.StopTimer();
            _timer.Dispose();
            _timer = null;
        }


        /// <summary>
        ///  Instance CaptionProperty
        /// </summary>
        public static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(CompileAndRunProgressDialog), new UIPropertyMetadata(string.Empty));
    }
}
