using System;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Composition;

namespace NationalInstruments.NativeTarget.VI.Design
{
    /// <summary>
    /// Warm Up Activity to Initialize Native and VI related assemblies.
    /// </summary>
    [Export(typeof(IApplicationWarmUp))]
    [PartMetadata("ExportIdentifier", NativeCompilerWarmupTask.ExportIdentifierKey)]
    public class NativeCompilerWarmupTask : IApplicationWarmUp
    {
        #region Private Variables

        /// <summary>
        /// Static, so only the first CreateWarmUpActivity call in the process returns an activity;
        /// later calls get null.
        /// </summary>
        private static bool _executed;

        /// <summary>
        /// Bootstrapper identifier. 
        /// </summary>
        public const string ExportIdentifierKey = "{4CCAC527-98E4-4A10-9EA2-511A2AED9371}";

        #endregion

        #region Public members
        

        /// <summary>
        ///  Creates the schedule activity to be run.
        /// </summary>
        /// <param name="host">Composition Host.</param>
        /// <returns>Schedule activity.</returns>
        public ScheduledActivity CreateWarmUpActivity(ICompositionHost host)
        {
            if (!_executed)
            {
                _executed = true;
                // Uses the imported Host property, not the host argument.
                return new VIWarmUpActivity(Host);
            }

            return null;
        }

        #endregion

        #region Private members

        [Import]
        public ICompositionHost Host { get; set; }

        #endregion /* Private members */

        #region VI Warm Up Activity

        /// <summary> 
        /// Scheduled Activity for VI warmup 
        /// </summary> 
        private sealed class VIWarmUpActivity : ScheduledActivity 
        { 
            private ICompositionHost _host; 

            /// <summary> 
            /// Initializes a new instance of the <see cref="VIWarmUpActivity"/> class.
            /// </summary> 
            public VIWarmUpActivity(ICompositionHost host)
                :
                    base(ActivityResourceAffinities.ThreadConsumingBackground,
                    AsyncTaskPriority.Normal,
                CancellationToken.None, "VI Warm-up")
            { 
                // Clone the host and add application feature set.
                _host = host.CreateClone();
                // The clone gets its own copy of the feature set so warm-up does not share the
                // application's.
                IApplicationFeatureSet features = host.GetSharedExportedValue<IApplicationFeatureSet>().Clone();
                ShellApplication.SetupHost(_host, features);

            }

            /// <summary>
            /// Check if the activity is valid.
            /// </summary>
            public override bool IsValid()
            {
                // Always valid; the activity has no state that can go stale.
                return true;
            }
        
            /// <summary>
            /// On Do Work Async Override 
            /// </summary>
            protected override async Task<bool> OnDoWorkAsync()
            {
                Window window = null;
                try 
                {
                    // Warm up the FFRT as quickly as possible since that's the most expensive thing.
                    // Note: On domain creation, this call is being made for the LV2Primitives and the native functions.
                    var ffrtTask =
                        _host.GetSharedExportedValue<ScheduledActivityManager>().
                        RunBackgroundActivityAsync("Init FFRT", () =>
                        {
                           try
                           {
                            // Reading the instances forces the native libraries to load; the
                            // values themselves are not used.
                            object tmp = NativeCompilerLibrary.Instance.NativeInstance;
                            object tmp2 = NativeExecutionLibrary.Instance.NativeInstance;

                           }catch(Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                            {

                           }
                        });

                    // Window to hide the UI.
                    window = new Window
                    {
                        AllowsTransparency = true,
                        Opacity = 0.0,
                        ShowActivated = false,
                        ShowInTaskbar = false,
                        Visibility = Visibility.Hidden,
                        WindowStyle = WindowStyle.None
                    };

                    // Create the VI.
                    var docManager = _host.GetSharedExportedValue<IDocumentManager>();
                    // A blank VI gives the compiler and editor something real to initialize
                    // against.
                    VIDocument vi = await docManager.CreateNewVIAsync();

                    // Kick off a background compile for the VI.
                    var foregroundLowPriorityToken = CompileCancellationToken.CreateNewSource();
                    ProgressToken progressToken = new ProgressToken();
                    vi.Envoy.GetCompilerService().CompileAsync(null, vi.Envoy,
                        foregroundLowPriorityToken.Token, progressToken);

                    // Waits for the compile so the UI warm-up below does not compete with it.
                    await progressToken.WaitAsync(foregroundLowPriorityToken.Token);
                                        
                    //Create the VI Panel and VI Block Diagram to initialize the UI elements.
                    VIPanelControl panel = new VIPanelControl();
                    window.Content = panel;
                    // Applying templates while hosted in the hidden window loads the control
                    // styles without showing anything.
                    window.ApplyTemplate();
                    panel.ApplyTemplate();

                    VIDiagramControl diagram = new VIDiagramControl();
                    window.Content = diagram;
                    diagram.ApplyTemplate();

                    // Awaited last so the native load overlaps the compile and UI work.
                    await ffrtTask;

                }catch(Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {

                }
                finally
                {
                    // The cloned host is owned by this activity and released even if warm-up
                    // fails.
                    window?.Close();
                    _host.Dispose();
                }

                // Reports success even when an exception was swallowed.
                return true;
            }
        }

        #endregion /* VI Warm Up Activity */
    }
}
