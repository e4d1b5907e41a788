using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Required by Silveright compiler for configuring FrontPanel for execution
    /// </summary>
    public class FrontPanelRuntimeOwner : UserControl, IFrontPanelRunTimePanel
    {

        /// <summary>
        /// Per instance, so each owner tracks only its own measure; other owners do not see it.
        /// </summary>
        bool _inMeasure;
        static bool _messageOnce;
        IExecutionVI _runningVI;
        private FrontPanelRunTimeSupport _runtime;


        /// <summary>
        /// Initializes a new instance of the <see cref="FrontPanelRuntimeOwner"/> class.
        /// </summary>
        public FrontPanelRuntimeOwner()
            : base()
        {
            // Each new owner clears its measure flag and the shared prompt flag, so a previous panel's abort choice does not
            // suppress the prompt here.
            _inMeasure = false;
            _messageOnce = false;
            PlatformSupport.SetFocusable(this, true);

            // Handle the measure unhandled exception here
            Loaded += new RoutedEventHandler(FrontPanelRuntimeOwnerLoaded);
            // Handler is attached on Loaded and removed on Unloaded so the application-wide event
            // does not keep calling this owner after it leaves the tree.
            Unloaded += new RoutedEventHandler(FrontPanelRuntimeOwnerUnloaded);
        }

        void FrontPanelRuntimeOwnerLoaded(object sender, RoutedEventArgs e)
        {
            Application.Current.DispatcherUnhandledException += MeasureUnhandledException;
        }

        void FrontPanelRuntimeOwnerUnloaded(object sender, RoutedEventArgs e)
        {
            Application.Current.DispatcherUnhandledException -= MeasureUnhandledException;
            // Unloading re-arms the prompt so a later load can ask again.
            _messageOnce = false;
        }

        /// <summary>
        /// The Callback that occurs when the measure is done and we have something to show
        /// </summary>
        /// <param name="availableSize">The available size.</param>
        /// <returns>Size</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Marks the window in which an unhandled exception is attributed to layout; the flag
            // is read by MeasureUnhandledException.
            _inMeasure = true;

            // The application is only flagged when it implements IAppErrorHandlerState; any other
            // application keeps its own handling during measure.
            var app = Application.Current as IAppErrorHandlerState;
            
            if(app != null)
                app.UsingOtherHandler = true;
            
            // If this throws, the reset steps below are skipped, leaving both _inMeasure and
            // UsingOtherHandler set until a later measure completes.
            Size returnVal = base.MeasureOverride(availableSize);
            
            if( app != null )
                app.UsingOtherHandler = false;

            _inMeasure = false;
            return returnVal;
        }

        /// <summary>
        /// Gets the unhandled exception.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes", Justification="global error handling")]
        void MeasureUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Exceptions raised outside measure are left untouched for other handlers.
            if (_inMeasure)
            {
                if (!_messageOnce)
                {
                    // With no running VI there is nothing to abort, so no prompt is shown, yet the
                    // exception is still marked handled below.
                    if (_runningVI != null && _runningVI.IsRunning)
                    {
                        // Most likely to much data passed up so ask the user if they want to continue 
                        // Will assume error during measure as that is the most likely cause
                        MessageBoxButton button = MessageBoxButton.OKCancel;
                        const string errorText = "Unhandled exception - OK to continue, Cancel to abort";
                        const string MessageToDisplay = "An exception was encountered - please verify that the values you are setting properties to are valid.";
                        MessageBoxResult ret = NIMessageBox.Show(MessageToDisplay, errorText, button);
                        if (ret == MessageBoxResult.Cancel)
                        {
                            // Checked again because the VI may have stopped while the modal box
                            // was open.
                            if (_runningVI != null && _runningVI.IsRunning)
                                _runningVI.Abort();
                            // Only Cancel sets this, so after an abort later measure exceptions
                            // pass through unhandled; choosing OK keeps prompting on each one.
                            _messageOnce = true;
                        }
                    }
                    e.Handled = true;
                }
                else
                {
                    // continue handling the exception
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// Adds the content.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="vi">The vi.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId="0#", Justification="TODO")]
        public void AddContent(Panel p, IExecutionVI vi)
        {
            // The VI is stored before the runtime is built so the unhandled-exception prompt can
            // abort it once content exists.
            _runningVI = vi;
            _runtime = new FrontPanelRunTimeSupport(p, vi);
            _runtime.UpdateContent(p);
            // Content is assigned last, after the runtime has processed the panel, so layout of
            // the panel starts only once support is wired.
            Content = p;
        }
    }
}
