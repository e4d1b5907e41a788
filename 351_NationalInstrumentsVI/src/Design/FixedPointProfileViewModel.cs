using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class holds information about fix point profiling status for a diagram.
    /// </summary>
    class FixedPointProfileViewModel
    {
        readonly FloatToFixedManager _floatToFixedManager;
        readonly DataflowFunctionDefinition _definition;

        internal FixedPointProfileViewModel(DataflowFunctionDefinition definition)
        {
            // Envoy and the manager lookup below both dereference _definition, so a null
            // definition is rejected before either is used.
            Verifier.VerifyArgumentIsNotNull(definition, "definition");
            this._definition = definition;
            _floatToFixedManager = FloatToFixedManager.GetFloatToFixedManager(Envoy);
            // Status is computed once at construction. Callers call UpdateProfileStatus again to
            // refresh it.
            InitializeProfileStatus();
        }

        /// <summary>
        /// Value indicating whether profiling is enabled
        /// </summary>
        internal bool IsProfilingEnabled { get; set; }

        /// <summary>
        /// Value indicating whether profiling is on
        /// </summary>
        internal bool IsProfilingOn { get; set; }

        /// <summary>
        /// Indicates whether the build target on this VI supports float-to-fixed profiling.
        /// </summary>
        private bool IsUnsupportedTarget { get; set; }

        /// <summary>
        /// Return the envoy of the definition that this view model references.
        /// </summary>
        internal Envoy Envoy
        {
            get { return this._definition.ReferencingEnvoy; }
        }

        /// <summary>
        /// Gets the float to fixed manager
        /// </summary>
        private FloatToFixedManager FloatToFixedManager
        {
            get { return _floatToFixedManager; }
        }

        /// <summary>
        /// Turn off profiling as appropriate.
        /// </summary>
        internal void InitializeProfileStatus()
        {
            IsUnsupportedTarget = false;
            UpdateProfileStatus();
            // Nothing can be on or enabled for an unsaved, unrooted, running or unprofiled
            // function, so there is nothing to turn off.
            if (!IsProfilingEnabled && !IsProfilingOn)
            {
                return;
            }

            // The flag is cleared before the target check, because UpdateProfileStatus returns
            // immediately while it is set.
            IsUnsupportedTarget = false;
            if (!FixedPointConversionCommands.IsSupportedTarget(this.Envoy))
            {
                if (IsProfilingOn)
                {
                    IsProfilingOn = false;
                    // Hiding types goes through a user transaction, so the change is recorded like
                    // a user edit.
                    _definition.TransactionManager.Transact(
                        "Disable Show Types",
                        TransactionPurpose.User,
                        () =>
                        {
                            // The types are shown by the VI's document (the model no longer holds them).
                            if (_definition.Host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(Envoy) is DataflowDocument document)
                            {
                                document.ShowTypes = false;
                            }
                        });

                    FixedPointConversionCommands.ProfileOnOff(this.Envoy, ProfileCommandType.UnsupportedTargetProfileOff);
                }

                // Once set, every later UpdateProfileStatus reports disabled until
                // InitializeProfileStatus runs again and the target passes the check.
                this.IsUnsupportedTarget = true;
                this.IsProfilingEnabled = false;
            }
        }

        /// <summary>
        /// Determine the current state of float to fixed profiling for this function
        /// </summary>
        internal void UpdateProfileStatus()
        {
            // Both flags are reset first, so every early return below leaves profiling reported as
            // off and disabled.
            IsProfilingOn = false;
            IsProfilingEnabled = false;
            if (IsUnsupportedTarget || FloatToFixedManager == null)
            {
                return;
            }

            // Unrooted VIs can never be profiled
            if (!_definition.Rooted)
            {
                return;
            }

            var project = this.Envoy.Project;
            /* Keep near parity (if not same) with similar conditions in NumericProfilingManager.IsSupportedOnEnvoy
             * Unsaved projects do not have a storage path */
            if (project.ConsiderUnsaved || string.IsNullOrEmpty(project.StoragePath))
            {
                return;
            }

            // If the VI or lvlib is not saved yet (doesn't have a filepath - untitled), profiling stays disabled
            if (string.IsNullOrEmpty(this.Envoy.GetFilePath()))
            {
                return;
            }

            if (FixedPointConversionCommands.IsDataflowFunctionAndDependencyRunning(this.Envoy))
            {
                return;
            }

            if (_definition.GetNumericProfilingService() == null)
            {
                return;
            }

            if (_definition.IsIncludedInNumericProfiling())
            {
                // On only when this function is included in numeric profiling and the manager
                // lists a VI with the same name. Matching is by name only.
                this.IsProfilingOn = FloatToFixedManager.VIs.Any(
                    t => t.VIName == _definition.Name);
            }
            
            // Enabled is set after all the checks pass, whether or not profiling is currently on.
            IsProfilingEnabled = true;
        }
    }
}
