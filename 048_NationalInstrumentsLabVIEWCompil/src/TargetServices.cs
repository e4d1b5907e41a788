using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.Compiler
{
    /// <summary>
    /// Base class for target services.
    /// </summary>
    public abstract class TargetServices : ProjectService, ITargetCompilerServices, IDisposable
    {
        /// <summary>
        /// Set by Attach and cleared by Detach; the activation handler does nothing while it is
        /// null.
        /// </summary>
        private TargetEnvoy _targetEnvoy;

        /// <summary>
        /// Gets the compile target.
        /// </summary>
        /// <value>
        /// The compile target.
        /// </value>
        public abstract ICompileTarget CompileTarget { get; }

        /// <summary>
        /// Gets the deploy target.
        /// </summary>
        /// <value>
        /// The deploy target.
        /// </value>
        public abstract IDeployTarget DeployTarget { get; }

        /// <summary>
        /// Gets the execution target.
        /// </summary>
        /// <value>
        /// The execution target.
        /// </value>
        public abstract IExecutionTarget ExecutionTarget { get; }

        /// <summary>
        /// Gets the debug target.
        /// </summary>
        /// <value>
        /// The debug target.
        /// </value>
        public abstract IDebugTarget DebugTarget { get; }

        /// <summary>
        /// Overrides project service Attach.
        /// </summary>
        public override void Attach(Envoy associatedItem)
        {
            // The associated item must be a TargetEnvoy. Any other envoy casts to null and fails
            // the check below.
            _targetEnvoy = associatedItem as TargetEnvoy;
            Verifier.VerifyValueIsNotNull(_targetEnvoy, "_targetEnvoy");

            base.Attach(associatedItem);

            // This reads ExecutionTarget, which a derived class may create on first access. Detach
            // must unsubscribe from the same instance.
            ExecutionTarget.VIActivationEvent += VIActivationHandler;
        }

        /// <summary>
        /// Overrides project service Detach.
        /// </summary>
        public override void Detach()
        {
            // Unsubscribe before clearing the envoy, so no late event reaches the handler in
            // between.
            ExecutionTarget.VIActivationEvent -= VIActivationHandler;
            _targetEnvoy = null;
            base.Detach();
        }

        /// <summary>
        /// Handler for the VI activation event.
        /// </summary>
        protected void VIActivationHandler(object sender, VIActivationEventArg e)
        {
            // Events after Detach, or for a target with no project items, are ignored.
            if (_targetEnvoy != null && _targetEnvoy.ProjectItems.Count > 0)
            {
                // Look at all the project items in the target for VIs that match the activated
                // VIs
                foreach (SourceFileReference sfr in
                    _targetEnvoy.ProjectItems.OfType<SourceFileReference>())
                {
                    // Only VI documents are considered. The name match below is ordinal, so it is
                    // case-sensitive.
                    if (sfr.DocumentTypeIdentifier == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")
                    {
                        //Match VI Name
                        if (String.Compare(sfr.Name.ToString(), e.SourceVIName, StringComparison.Ordinal) == 0)
                        {
                            VirtualInstrument vi = sfr.Definition as VirtualInstrument;
                            if (vi != null)
                            {
                                // Only the first matching VI whose definition is loaded is
                                // reserved. The break stops duplicates with the same name from
                                // being reserved too.
                                VICompilerService.Reserve(vi, e.Activated);
                                break;
                            }
                        }
                    }
                }
            }
        }

        #region IDisposable implementation
        
        /// <summary>
        /// Disposes of this target services object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of this target services object.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
