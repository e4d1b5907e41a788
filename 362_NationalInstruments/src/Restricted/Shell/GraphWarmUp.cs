using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SkinProviders;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// Applies an arbitrary skin/theme to a blank Graph during application start up.
    /// The resulting caching improves the first-time load performance of some features
    /// that require the instantiation of a Graph.
    /// </summary>
    [Export(typeof(IApplicationWarmUp))]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class GraphWarmUp : IApplicationWarmUp
    {
        /// <summary>
        /// Identifier of this export.
        /// </summary>
        public const string ExportIdentifierKey = "{BE3DFEAA-EF40-424A-9644-9AC8DDFA540C}";
        /// <summary>
        /// The flag is static, so the warm-up is created at most once per process, even if
        /// CreateWarmUpActivity is called on several instances or hosts.
        /// </summary>
        private static bool _executed;

        /// <summary>
        /// <see cref="IApplicationWarmUp.CreateWarmUpActivity(ICompositionHost)"/>
        /// </summary>
        public ScheduledActivity CreateWarmUpActivity(ICompositionHost host)
        {
            if (!_executed)
            {
                _executed = true;
                foreach (System.Lazy<ISkinProvider, ISkinProviderInfo> skin in host.GetExports<ISkinProvider, ISkinProviderInfo>())
                {
                    // Only the default skin is warmed up. If no provider has that skin name, the
                    // method returns null and nothing is scheduled.
                    if (skin.Metadata.SkinName == SkinHelpers.DefaultSkinName)
                    {
                        //If we havent warmed up for this skin, warm it up
                        // Note that this will warm up for the default skin by default
                        return new GraphWarmUpActivity(skin.Value);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Used to warm up a non-visible graph so that first-time GV features appear to be more responsive.
        /// </summary>
        private sealed class GraphWarmUpActivity : ScheduledActivity
        {
            /// <summary>
             /// 42 seconds.
             /// </summary>
            private const int TimeoutMilliseconds = 42 * 1000;

            private readonly Uri _skinPath;

            private Thread _backgroundThread;

            private bool _sizeChanged;
            private bool _rendered;
            private bool _loaded;

            /// <summary>
            /// Initializes a new instance of the GraphWarmUpActivity class.
            /// </summary>
            /// <param name="skinProvider">skin provider for from which resources will be loaded</param>
            public GraphWarmUpActivity(ISkinProvider skinProvider)
                : base(ActivityResourceAffinities.None, AsyncTaskPriority.Low, new CancellationTokenSource(TimeoutMilliseconds).Token, string.Empty)
            {
                string skinPath = skinProvider.SkinPathFromType(typeof(NationalInstruments.Controls.Graph), false);
                _skinPath = new Uri(skinPath, UriKind.Relative);
            }

            /// <summary>
            ///  <see cref="ScheduledActivity.IsValid"/>
            /// </summary>
            public override bool IsValid()
            {
                return true;
            }

            /// <summary>
            ///  <see cref="ScheduledActivity.OnComplete"/>
            /// </summary>
            protected override void OnComplete()
            {
                base.OnComplete();

                if (_backgroundThread != null)
                {
                    // The background thread is joined here so the activity does not finish while
                    // the warm-up thread is still running its dispatcher.
                    _backgroundThread.Join();
                }
            }

            /// <summary>
            ///  <see cref="ScheduledActivity.OnDoWorkAsync"/>
            /// </summary>
            protected override Task<bool> OnDoWorkAsync()
            {
                var tcs = RunAsync<bool>(
                    () =>
                    {
                        if (CancellationToken.IsCancellationRequested)
                        {
                            // If the token was cancelled before the thread started, the thread
                            // stops at once. This still counts as success, so a timeout does not
                            // show up as a failure.
                            return true;
                        }

                        // Each thread has its own context. The dispatcher context lets WPF
                        // callbacks created on this thread run on this thread's own dispatcher.
                        SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
                        Window window = CreateWindow();
                        Graph graph = CreateGraphWithRenderable(window);

                        // Applying the templates at the window level to avoid any styles loading during the creation of the window. This saves about 1s during the warmup.
                        window.Content = graph;

                        // If cancellation happened while the window was being built, the thread
                        // throws here before Dispatcher.Run. RunAsync turns the exception into a
                        // faulted task.
                        CancellationToken.ThrowIfCancellationRequested();

                        // The dispatcher loop blocks the thread. It stops when the window closes
                        // or when the token is cancelled.
                        Dispatcher warmUpDispatcher = Dispatcher.CurrentDispatcher;
                        using (CancellationTokenRegistration registration = CancellationToken.Register(() => warmUpDispatcher.BeginInvoke(new Action(Dispatcher.ExitAllFrames))))
                        {
                            window.Show();
                            Dispatcher.Run();
                            return true;
                        }
                    },
                    ApartmentState.STA,
                    out _backgroundThread);

                return tcs.Task;
            }

            /// <summary> Executes an action sychronously on a separate thread.</summary>
            /// <typeparam name="T">Return type for <paramref name="operation"/>.</typeparam>
            /// <param name="operation">Operation to execute.</param>
            /// <param name="apartmentState">Thread apartment state.</param>
            /// <param name="thread">Resulting new thread.</param>
            /// <returns><see cref="T:System.Threading.Tasks.Task`1">task</see> with the result of the specified operation.</returns>
            private static TaskCompletionSource<T> RunAsync<T>(Func<T> operation, ApartmentState apartmentState, out Thread thread)
            {
                TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();
                thread = new Thread(
                    () =>
                    {
                        try
                        {
                            T result = operation();
                            // TrySet is used so that a result already set on the completion source
                            // cannot cause an exception on this thread.
                            tcs.TrySetResult(result);
                        }
                        catch (Exception ex)
                        {
                            tcs.TrySetException(ex);
                        }
                    })
                { IsBackground = true };
                thread.SetApartmentState(apartmentState);
                thread.Start();
                return tcs;
            }

            /// <summary>
            /// Creates a window for the warmup graph control.
            /// </summary>
            /// <returns>A window for warmup graph controlx</returns>
            private Window CreateWindow()
            {
                var window = new Window
                {
                    AllowsTransparency = true,
                    Opacity = 0,
                    ShowActivated = false,
                    ShowInTaskbar = false,
                    Visibility = Visibility.Hidden,
                    WindowStyle = WindowStyle.None,
                };
                window.Closed += (o, e) => Dispatcher.ExitAllFrames();

                // When the skin dictionary is merged at window level, the graph's templates come
                // from the chosen skin.
                ResourceDictionary warmUpSkin = new ResourceDictionary { Source = _skinPath };

                window.Resources.MergedDictionaries.Add(warmUpSkin);
                return window;
            }

            /// <summary>
            /// Creates a warmup graph control.
            /// </summary>
            /// <param name="window">Window.</param>
            /// <returns>A warmup graph control</returns>
            private Graph CreateGraphWithRenderable(Window window)
            {
                Graph graph = new Graph();
                // Asking for both default axes creates them, so the axis templates are part of
                // what gets warmed up.
                ((IQueryableGraph)graph).GetDefaultAxis(Orientation.Horizontal);
                ((IQueryableGraph)graph).GetDefaultAxis(Orientation.Vertical);

                // Closing the window is posted at idle priority, after the unload has finished.
                // Closing then stops the dispatcher through the Closed handler.
                graph.Unloaded += (o, e) => Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(window.Close));
                graph.Loaded += (o, e) => UnloadGraph(window, ref _loaded);
                graph.SizeChanged += (o, e) => UnloadGraph(window, ref _sizeChanged);

                var renderable = new Renderable();
                renderable.Rendered += (o, e) => UnloadGraph(window, ref _rendered);

                graph.Children.Add(renderable);
                return graph;
            }

            /// <summary>
            /// Sets the content of the window with warmup graph control to null.
            /// </summary>
            /// <param name="w">Window.</param>
            /// <param name="fieldToSet">Dependent bool variable that had been changed when event fired.</param>
            private void UnloadGraph(Window w, ref bool fieldToSet)
            {
                // The graph is removed only when all three events have fired. The order they fire
                // in does not matter, and each event only sets its own flag.
                fieldToSet = true;
                if (_loaded && _rendered && _sizeChanged)
                {
                    w.Content = null;
                }
            }

            /// <summary>
            /// Minimal renderable that raises an event when it is asked to render.
            /// </summary>
            private sealed class Renderable : IRenderable
            {
                /// <summary>
                /// Raised when an element's <see cref="Render" /> is invalidated.
                /// </summary>
                public event EventHandler<RenderInvalidatedEventArgs> Invalidated
                {
                    // Invalidation is never raised, so there are no subscribers to keep track of.
                    add { }
                    remove { }
                }

                /// <summary>
                /// Raised when an IRenderable is rendered (and UnsubscribeOnRendered is true).
                /// </summary>
                public event EventHandler Rendered;

                /// <summary>
                /// Gets which levels of the element tree require notification if its rendering is invalidated.
                /// </summary>
                public SupportedRenderModes SupportedRenderModes
                {
                    get { return SupportedRenderModes.All; }
                }

                /// <summary>
                /// Renders the element.
                /// </summary>
                /// <param name="renderArgs">Info describing what needs to be rendered and where to render it.</param>
                public void Render(RenderArgs renderArgs)
                {
                    Rendered?.Invoke(this, EventArgs.Empty);
                    // Subscribers are cleared after the first render, so the warm-up hears about
                    // the first render only.
                    Rendered = null;
                }
            }
        }
    }
}
