/*
 * Wraps one deployed package as a VI the execution and debug framework can run, and reports its
 * state through the IExecutionVI and IDebugVI members. StartRun first downloads the package binary
 * and its extra files through the target's TargetLink, unless HackExecutionDoesNotDeployFiles is
 * set. It then marks the VI running, registers it with the target and starts the program. Abort
 * reverses those steps. OnCountersRead is the hook that raises the highlight-counter event on the
 * Host dispatcher. Panel and GetDataContext return a Grid and an X3DataContext made once in the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

// In this implementation, the execution and debug VI are the same object
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// One instance serves as both the execution VI and the debug VI, so both interfaces share the
    /// same _viState and _executionTarget.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "TODO")]
    public class ExecutionAndDebugVI : IExecutionVI, IDebugVI, IDisposable, INotifyPropertyChanged
    {
        #region Private Members

        /// <summary>
        /// Used for every TargetLink call, and given this instance on StartRun and null on Abort.
        /// </summary>
        private DeployExecutionAndDebugTarget _executionTarget;
        private DeployedPackage _package;
        private X3DataContext _fakeContext;
        private FrameworkElement _fakePanel;
        /// <summary>
        /// Built once in the constructor and passed to both StartProgram and StopProgram, so both
        /// calls name the same program.
        /// </summary>
        private string _deployedProgramPath;

        #endregion

        #region MEF

        /// <summary>
        /// Filled in by MEF composition, and only read by OnCountersRead, which needs
        /// Host.Dispatcher to be set by then.
        /// </summary>
        [System.ComponentModel.Composition.Import]
        public ICompositionHost Host { get; set; }

        #endregion

        #region Construction

        /// <summary>
        /// When true, StartRun skips ValidateDeployment and starts whatever program is already at
        /// _deployedProgramPath on the target.
        /// </summary>
        public bool HackExecutionDoesNotDeployFiles { get; set; }

        public DeployedPackage DeployedPackage
        {
            get
            {
                return _package;
            }
        }

        /// <summary>
        /// Only written by the IsRunning setter, so it holds either viIdle or viRunning.
        /// </summary>
        private VIExecutionState _viState = VIExecutionState.viIdle;


        public ExecutionAndDebugVI(DeployedPackage deployedPackage, DeployExecutionAndDebugTarget target)
        {
            _executionTarget = target;
            _package = deployedPackage;

            // RootPath and the package name are joined with no separator, so RootPath must already
            // end with whatever separator the target expects. For example, a RootPath of "/apps/"
            // and a name of "Prog" give "/apps/Prog".
            var name = _package.Package.BuiltPackageIdentity.Name;
            _deployedProgramPath = _package.Package.RootPath + name;

            _fakePanel = new Grid();
            _fakeContext = new X3DataContext();
        }
        #endregion

        #region IExecutionVI Implementation

        public FrameworkElement Panel
        {
            get
            {
                return _fakePanel;
            }
        }

        public bool IsRunning
        {
            get
            {
                return _viState == VIExecutionState.viRunning;
            }
            set
            {
                // Only Running and Idle are ever stored here.
                _viState = value ? VIExecutionState.viRunning : VIExecutionState.viIdle;

                // ExecutionStopped is raised on every assignment of false, even when the VI was
                // already idle. Setting true raises nothing, and neither branch raises
                // VIExecutionStateChangedEvent or PropertyChanged.
                if (value == false)
                {
                    if (ExecutionStopped != null)
                        ExecutionStopped(this, new ExecutionStoppedEventArgs(this));
                }
            }
        }

        public Exception Exception { get { return null; } }


        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<ExecutionStoppedEventArgs> ExecutionStopped;
        public void InvokeExecutionStopped(ExecutionStoppedEventArgs e)
        {
            if (ExecutionStopped != null)
            {
                ExecutionStopped(this, e);
            }
        }

        /// <summary>
        /// The state is cleared, and ExecutionStopped raised, before the target is told to stop.
        /// Handlers therefore see an idle VI while the program may still be running on the target.
        /// </summary>
        public void Abort()
        {
            IsRunning = false;
         
            _executionTarget.SetVI(null);
            _executionTarget.TargetLink.StopProgram(_deployedProgramPath);
        }

        /// <summary>
        /// The package binary is written to the same path that StartRun later starts. Each extra
        /// file is written next to it under RootPath.
        /// </summary>
        private void ValidateDeployment()
        {
            var package = _package.Package;
            var targetProgramPath = package.RootPath;

            _executionTarget.TargetLink.DownloadFile(targetProgramPath + package.BuiltPackageIdentity.Name, package.GetBinary());

            // FileNames and FileBuffers are read as parallel lists by index, so FileBuffers needs
            // at least as many entries as FileNames. Any failed download throws out of StartRun
            // before the VI is marked running.
            for (int i = 0; i < package.FileNames.Count; i++)
            {
                _executionTarget.TargetLink.DownloadFile(targetProgramPath + package.FileNames[i], package.FileBuffers[i]);
            }
        }

        /// <summary>
        /// The order matters. Files are deployed first, then the VI is marked running and
        /// registered with the target, and only then is the program started. The editDataContext
        /// argument is not used.
        /// </summary>
        public void StartRun(IDataContext editDataContext)
        {
            if(!HackExecutionDoesNotDeployFiles)
                ValidateDeployment();

            IsRunning = true;
            _executionTarget.SetVI(this);
            // TopViName tells the target which VI inside the deployed program to run.
            _executionTarget.TargetLink.StartProgram(_deployedProgramPath, _package.Package.TopViName);
        }

        #endregion

        #region IDebugVI Implementation

        public IDataContext GetDataContext()
        {
            return _fakeContext;
        }

        // IExecutionVI Property
        public VIExecutionState VIExecutionState
        {
            get
            {
                return _viState;
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<VIExecutionStateChangedEventArg> VIExecutionStateChangedEvent;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
        public void InvokeViExecutionStateChangedEvent(VIExecutionStateChangedEventArg e)
        {
            if(VIExecutionStateChangedEvent != null)
            {
                VIExecutionStateChangedEvent(this, e);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "TODO")]
        public VIDebugState VIDebugState
        {
            get { throw new NotSupportedException(); }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<VIDebugStateChangedEventArgs> VIDebugStateChangedEvent;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
        public void InvokeViDebugStateChangedEvent(VIDebugStateChangedEventArgs e)
        {
            if (VIDebugStateChangedEvent != null)
            {
                VIDebugStateChangedEvent(this, e);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "TODO")]
        public bool AsynchronousExecutionHiglighting
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<AsyncExecutionHighlightCountersChangedEventArgs> AsyncExecutionHighlightCountersChangedEvent;

        public int GetAsyncExecutionHighlightCounter(string nodeSourceUID)
        {
            return 0;
        }

        public void OnCountersRead()
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the queued call cannot leave a null delegate to invoke.
            var localEvent = AsyncExecutionHighlightCountersChangedEvent;
            if (localEvent != null)
            {
                // The event is raised asynchronously on the Host dispatcher rather than on the
                // calling thread. The args carry both the target and this VI, so handlers can
                // query either one.
                Host.Dispatcher.BeginInvoke(NationalInstruments.Core.PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                    {
                        localEvent(this, new AsyncExecutionHighlightCountersChangedEventArgs(_executionTarget, this));
                    }
                );
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "TODO")]
        public void Dispose()
        {
        }

        #endregion
    }
}
