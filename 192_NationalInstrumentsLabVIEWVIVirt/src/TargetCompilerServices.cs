using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Exports a Target Compiler Services.
    /// </summary>
    [ExportProjectService("NationalInstruments.LabVIEW.Compiler.ITargetCompilerServices")]
    [BindsToModelDefinitionType("VIVMTarget")]
    public class TargetCompilerServices : ProjectService, ITargetCompilerServices, IDisposable
    {
        /// <summary>
        /// Created on first use of DeployTarget and disposed in Dispose; null until then, so
        /// Dispose must check before disposing.
        /// </summary>
        private DeployExecutionAndDebugTarget _deployExecutionAndDebugTarget;
        private CompileTarget _compileTarget;

        /// <summary>Required CTor for importing the instance. Required by MEF.</summary>
        public TargetCompilerServices()
        {
        }

        /// <summary>
        /// Identifies the target for reporting cross target compiler options.
        /// </summary>
        /// <value>The full type name of this service.</value>
        public string TargetName
        {
            // Uses the runtime type, so a subclass reports its own full type name rather than this
            // class's.
            get { return this.GetType().ToString(); }
        }

		/// <summary>
		/// Gets or sets the TargetLink for communicating with the target device.
		/// </summary>
		/// <value>An ITargetCommunication interface for getting the handle to the device.</value>
		[Import]
        public ITargetCommunication TargetLink { get; set; }

        /// <inheritdoc/>
        public override void Attach(Envoy associatedItem)
        {
            base.Attach(associatedItem);
        }

        /// <inheritdoc/>
        public override void Detach()
        {
            base.Detach();
        }

        /// <summary>
        /// Required Ctor for creating a disposable compile target. Required by MEF.
        /// </summary>
        /// <param name="host">Composition host, which is required by MEF.</param>
        public TargetCompilerServices(ICompositionHost host)
        {
            this.Host = host;
        }

	    /// <summary>
        /// Gets or sets the Composition host.
        /// </summary>
        /// <value>An ICompositionHost interface for getting services on the host.</value>
        [Import]
		public ICompositionHost Host { get; set; }

        /// <inheritdoc />
        public void Dispose()
        {
            // SuppressFinalize is harmless here because the class declares no finalizer; the call
            // keeps the standard dispose pattern.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            // Only managed children are released, and only on the explicit Dispose path; a false
            // argument does nothing.
            if (isDisposing)
            {
                if (this._deployExecutionAndDebugTarget != null)
                {
                    this._deployExecutionAndDebugTarget.Dispose();
                }

                if (this._compileTarget != null)
                {
                    this._compileTarget.Dispose();
                }
            }
        }

        /// <inheritdoc />
        public IDeployTarget DeployTarget
        {
            get
            {
                // Lazily created through the composition host so its imports are satisfied;
                // repeated reads return the same instance.
                if (this._deployExecutionAndDebugTarget == null)
                {
                    // Host must be set by the constructor or by import before this getter is first
                    // read, or this throws.
                    this._deployExecutionAndDebugTarget = this.Host.CreateInstance<DeployExecutionAndDebugTarget>();
                }

                return this._deployExecutionAndDebugTarget;
            }
        }

        /// <inheritdoc />
        public IExecutionTarget ExecutionTarget
        {
            // Execution and debug share the deploy instance; if it does not implement the
            // interface, this returns null rather than throwing.
            get { return this.DeployTarget as IExecutionTarget; }
        }

        /// <inheritdoc />
        public IDebugTarget DebugTarget
        {
            get { return this.DeployTarget as IDebugTarget; }
        }

        /// <inheritdoc />
        public ICompileTarget CompileTarget
        {
            get
            {
                // Lazily created once per service; later reads reuse it until Dispose.
                if (this._compileTarget == null)
                {
                    this._compileTarget = this.Host.CreateInstance<CompileTarget>();
                }

                return this._compileTarget;
            }
        }
    }
}
