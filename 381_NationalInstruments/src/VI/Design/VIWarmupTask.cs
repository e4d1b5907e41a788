/*
 * Warms up the VI editor once per process after startup. The first call to CreateWarmUpActivity
 * returns a foreground activity, and later calls return null. That activity works on a cloned
 * host. It touches the native compiler and execution libraries in the background, creates and
 * compiles a new VI, and applies templates to a VI panel and diagram in a hidden window. It then
 * waits for the native work and disposes the cloned host.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Starts the compilation of the VI view after the application has loaded.
    /// </summary>
    [Export(typeof(IApplicationWarmUp))]
    [PartMetadata("ExportIdentifier", "{4CCAC527-98E4-4A10-9EA2-511A2AED9371}")]
    public class VIWarmupTask : IApplicationWarmUp
    {
        /// <summary>
        /// Unique IApplicationWarmUp export identifier.
        /// </summary>
        public const string ExportIdentifierKey = "{4CCAC527-98E4-4A10-9EA2-511A2AED9371}";

        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Static, so the once-only guard is shared by every VIWarmupTask instance.
        /// </summary>
        private static bool _executed;

        public ScheduledActivity CreateWarmUpActivity(ICompositionHost host)
        {
            if (!_executed)
            {
                _executed = true;

                // The activity is built from the imported Host property, not from the host
                // argument.
                return new VIWarmUpActivity(Host);
            }
            return null;
        }

        private sealed class VIWarmUpActivity : ScheduledActivity
        {
            private ICompositionHost _host;
            public VIWarmUpActivity(ICompositionHost host)
                :base(ActivityResourceAffinities.Foreground, AsyncTaskPriority.Foreground, CancellationToken.None, "VI Warm-up")
            {
                // Work runs on a cloned host with its own cloned feature set, and OnDoWorkAsync
                // disposes that clone when it finishes.
                _host = host.CreateClone();
                var applicationFeatureSet = host.GetSharedExportedValue<IApplicationFeatureSet>().Clone();
                ApplicationFeatureSet.BindApplicationFeatureSetToHost(_host, applicationFeatureSet);
            }
            public override bool IsValid()
            {
                return true;
            }

            protected override async System.Threading.Tasks.Task<bool> OnDoWorkAsync()
            {
                try
                {
                    // Reading each library's NativeInstance runs on a background activity so it
                    // overlaps the foreground work below. Exceptions that ExceptionHelper allows
                    // are swallowed.
                    var ffrtTask = _host.GetSharedExportedValue<ScheduledActivityManager>().RunBackgroundActivityAsync("Init FFRT", () =>
                    {
                        try
                        {
                            var unused1 = NationalInstruments.NativeTarget.Compiler.NativeCompilerLibrary.Instance.NativeInstance;
                            var unused2 = NationalInstruments.NativeTarget.NativeExecutionLibrary.Instance.NativeInstance;
                        }
                        catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                        {
                        }
                    });
                    // A transparent, hidden, non-activated window with no taskbar entry exists
                    // only to host the controls while their templates are applied.
                    var window = new Window { Opacity = 0, ShowActivated = false, ShowInTaskbar = false, Visibility = Visibility.Hidden, AllowsTransparency = true, WindowStyle = WindowStyle.None };
                    var document = await _host.GetSharedExportedValue<IDocumentManager>().CreateNewVIAsync();
                    var compileCts = NationalInstruments.Compiler.CompileCancellationToken.CreateNewSource();
                    // The token comes from a fresh source that is never cancelled here.
                    await document.QueryRealCompilerService().CompileHierarchyAsync(compileCts.Token);
                    // The panel is applied first, then replaced as the window content by the
                    // diagram, so each control is templated inside the window.
                    var viPanel = new VIPanelControl();
                    window.Content = viPanel;
                    window.ApplyTemplate();
                    viPanel.ApplyTemplate();
                    var viDiagram = new VIDiagramControl();
                    window.Content = viDiagram;
                    viDiagram.ApplyTemplate();
                    window.Close();
                    // Awaited after the window closes, so the activity ends only once native
                    // initialization has finished or failed.
                    await ffrtTask;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                }
                finally
                {
                    _host.Dispose();
                }

                // Reports success even when an exception was swallowed above.
                return true;
            }
        }
    }
}
