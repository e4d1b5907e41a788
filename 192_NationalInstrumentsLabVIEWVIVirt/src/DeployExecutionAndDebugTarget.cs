using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using System.ComponentModel.Composition;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// An Imageless LabVIEW Execution and Debug Target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT017:ProhibitLiteralSourceCodeImplementations", Justification = @"External Shopfloor only does vi File Execution.")]
    public sealed class DeployExecutionAndDebugTarget : IDeployTarget, IExecutionTarget, IDisposable, IDebugTarget, IPartImportsSatisfiedNotification
    {
        // the currently active VI
        private ExecutionAndDebugVI _currentVI;

        /// <summary>
        /// Filled by MEF composition; it is only dereferenced in OnImportsSatisfied, after the
        /// import is set.
        /// </summary>
        [Import]
        public ITargetCommunication TargetLink { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public DeployExecutionAndDebugTarget()
        {            
        }

        /// <summary>
        /// Called on imports satisfied for PartImportsSatisfiedNotification.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Subscribing here instead of in the constructor is required because TargetLink is
            // still null during construction.
            this.TargetLink.OnTargetStatusChanged += new EventHandler<TargetStatusChangedEventArgs>(TargetLink_OnTargetStatusChanged);
        }

        /// <summary>
        /// OnRunTime() handler will be called based on the RunTime State of the device.
        /// </summary>
        /// <param name="sender">owner</param>
        /// <param name="e">arguments for runtime state</param>
        void TargetLink_OnTargetStatusChanged(object sender, TargetStatusChangedEventArgs e)
        {
            // Set IsRunning to false to reflect the Aborted status 
            if (this._currentVI != null && e.State == VIExecutionState.viIdle)
            {
                // Only an Idle state clears the flag; other states leave the current VI's running
                // status as it is.
                this._currentVI.IsRunning = false;
            }
        }

        /// <summary>
        /// Deploy
        /// </summary>
        /// <param name="package">Package</param>
        /// <returns>IDeployedPackage</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public IDeployedPackage Deploy(IBuiltPackage package)
        {
            // A package that is not a BuiltPackage yields null here, and DeployedPackage then
            // holds a null Package.
            var legacyPackage = package as BuiltPackage;
            return new DeployedPackage(legacyPackage);
        }

        /// <summary>
        /// Stores teh package onto the stream
        /// </summary>
        /// <param name="package">package to be written in binary format</param>
        /// <param name="stream">Stream</param>
        public void Store(IBuiltPackage package, Stream stream)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deploys from the given stream
        /// </summary>
        /// <param name="stream">the binary vixe image</param>
        /// <returns>IDeployedPackage</returns>
        public IDeployedPackage DeployFrom(Stream stream)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetVI
        /// </summary>
        /// <param name="deployedPackage">IDeployedPackage</param>
        /// <returns>IExecutionVI</returns>
        public IExecutionVI GetVI(IDeployedPackage deployedPackage)
        {
            throw new NotImplementedException("Unknown deployed package.");
        }

        /// <summary>
        /// GetVI
        /// </summary>
        /// <param name="iDeployedPackage">IDeployedPackage</param>
        /// <param name="viName">ViName</param>
        /// <returns>IExecutionVI</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public IExecutionVI GetVI(IDeployedPackage iDeployedPackage, string viName)
        {
            // The cast yields null for any package not created by Deploy, and the next line then
            // throws.
            var dpackage = iDeployedPackage as DeployedPackage;
            // A null result means viName is not the package's top VI; in that case the current VI
            // is left unchanged.
            var executionVI = dpackage.GetExecutionVI(viName, this);
            // make sure that when an execution VI is created, the corresponding debug VI is also created
            if (executionVI != null)
            {
                this.SetVI(executionVI);
            }
            return executionVI;
        }

        /// <summary>
        /// set the given VI to be the current VI
        /// </summary>
        /// <param name="executionVI">the VI currently used for execution</param>
        public void SetVI(IExecutionVI executionVI)
        {
            // Switching to a different VI marks the previous one as stopped, so at most one
            // tracked VI reports running; setting the same VI again keeps its state.
            if (this._currentVI != null && this._currentVI != executionVI)
            {
                this._currentVI.IsRunning = false;
            }
            // The cast throws if the VI is not an ExecutionAndDebugVI; passing null clears the
            // current VI.
            this._currentVI = (ExecutionAndDebugVI)executionVI;
        }

        /// <summary>
        /// Raised when a virtual machine has just loaded a execution VI for execution
        /// </summary>
        public event EventHandler<VIActivationEventArg> VIActivationEvent;

        /// <summary>
        /// Raises the VIActivation event
        /// </summary>
        /// <param name="e">the VIActivationEventArg of the VIActivation event</param>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Vi", Justification = "TODO")]
        public void InvokeViActivationEvent(VIActivationEventArg e)
        {
            // Copying the delegate first avoids a race with a handler unsubscribing between the
            // null check and the call.
            EventHandler<VIActivationEventArg> handler = this.VIActivationEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Get the debug VI given the reference to the package
        /// </summary>
        /// <param name="deployedPackage">IDeployedPackage</param>
        /// <returns>IDebugVI</returns>
        public IDebugVI GetDebugVI(IDeployedPackage deployedPackage)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get the debug VI of the VI
        /// </summary>
        /// <param name="vi">IExecutionVI</param>
        /// <returns>IDebugVI</returns>
        public IDebugVI GetDebugVI(IExecutionVI vi)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deterministic clean-up
        /// </summary>
        public void Dispose()
        {
            // Detaches from the target link; the pattern is kept so finalization is still
            // suppressed.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The real deterministic clean-up
        /// </summary>
        /// <param name="isDisposing">true if we are definitely disposing and not finalizing as a best practice</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "isDisposing", Justification = "TODO")]
        private void Dispose(bool isDisposing)
        {
            // Stop listening to the long-lived link so it no longer references this target.
            if (this.TargetLink != null)
            {
                this.TargetLink.OnTargetStatusChanged -= TargetLink_OnTargetStatusChanged;
            }
        }
    }
}
