/*
 * Supplies the deploy, execution and compile targets for the in-process CLR target model. Each
 * target is created on first access and disposed only if it was created. The composition host
 * comes either from the internal constructor or from composition through the imported Host
 * property, and it is handed to the deploy and compile targets when they are built. Attaching goes
 * through the base class, which requires a TargetEnvoy and subscribes to the execution target's
 * activation event, so attaching also creates the execution target.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Target services for CLR procedural target.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT015:TypeNamesDoNotUseMfcConventions", Justification = "TODO")]
    [BindsToModelDefinitionType("InProcessCLRTarget")]
    [ExportProjectService("NationalInstruments.LabVIEW.Compiler.ITargetCompilerServices")]
    public class CLRTargetCompilerServices : TargetServices
    {
        /// <summary>
        /// Makes sure the owned targets are disposed at most once, even if Dispose is called again.
        /// </summary>
        private bool _disposed = false;
        private CLRDeployTarget _deployTarget;
        private CLRExecutionTarget _executionTarget;
        private CLRCompileTarget _compileTarget;

        /// <summary>
        /// Constructs a new CLR target compiler services object.
        /// </summary>
        public CLRTargetCompilerServices()
        {
        }

        /// <summary>
        /// Gets the target name.
        /// </summary>
        public string TargetName
        {
            // Full name of the runtime type, so a subclass reports its own name rather than this
            // class's.
            get { return GetType().ToString(); }
        }

        /// <summary>
        /// Overrides base class Attach.
        /// </summary>
        public override void Attach(Envoy associatedItem)
        {
            // The base call checks that the item is a TargetEnvoy and subscribes to
            // ExecutionTarget's activation event, which creates the execution target here if it
            // does not exist yet.
            base.Attach(associatedItem);
        }

        /// <summary>
        /// Overrides base class Detach.
        /// </summary>
        public override void Detach()
        {
            base.Detach();
        }

        /// <summary>
        /// Sets the host up front; the public constructor instead relies on composition filling in
        /// the imported Host.
        /// </summary>
        internal CLRTargetCompilerServices(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>
        /// Composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        #region IDisposable implementation
        /// <summary>
        /// Disposes of this target services object.
        /// </summary>
        /// <param name="isDisposing"></param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        protected override void Dispose(bool isDisposing)
        {
            if (!_disposed)
            {
                // When called with false, the owned targets are left alone, but the object is
                // still marked disposed.
                if (isDisposing)
                {
                    if (_deployTarget != null)
                        _deployTarget.Dispose();
                    if (_executionTarget != null)
                        _executionTarget.Dispose();
                    if (_compileTarget != null)
                        _compileTarget.Dispose();
                }
                _disposed = true;
            }
            // Runs on every call, including repeated ones, so the base class sees each dispose
            // request.
            base.Dispose(isDisposing);
        }
        #endregion

        /// <summary>
        /// Overrides ITargetCompilerServices DeployTarget interface.
        /// </summary>
        public override IDeployTarget DeployTarget
        {
            get
            {
                // The host is captured when the target is created; a Host set later does not reach
                // a deploy target that already exists.
                if (_deployTarget == null)
                    _deployTarget = new CLRDeployTarget(Host);
                return _deployTarget;
            }
        }

        /// <summary>
        /// Overrides ITargetCompilerServices ExecutionTarget interface.
        /// </summary>
        public override IExecutionTarget ExecutionTarget
        {
            get
            {
                if (_executionTarget == null)
                    _executionTarget = new CLRExecutionTarget();
                return _executionTarget;
            }
        }

        /// <summary>
        /// Overrides ITargetCompilerServices DebugTarget interface.
        /// </summary>
        public override IDebugTarget DebugTarget
        {
            // No debug target is provided, so callers always get null.
            get { return null; }
        }

        /// <summary>
        /// Overrides ITargetCompilerServices CompileTarget interface.
        /// </summary>
        public override ICompileTarget CompileTarget
        {
            get
            {
                if (_compileTarget == null)
                    _compileTarget = new CLRCompileTarget(Host);
                return _compileTarget;
            }
        }
    }
}
