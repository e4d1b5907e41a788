using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Bound only to VI envoys carrying the RemoteTargetVI keyword that the availability service
    /// adds on targeting.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IModelObserver))]
    [BindsToKeyword(RemoteTargetDebuggingAvailabilityService.RemoteTargetVIKeyword)]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    internal class RemoteTargetVIReentrancyObserverServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc cref="EnvoyServiceFactory.CreateService"/>
        protected override EnvoyService CreateService()
        {
            return new RemoteTargetVIReentrancyObserverService();
        }
    }

    /// <summary>
    /// This service registers to the ReferenceDefinition of the embedded VI's remote target. We want to be able to detect changes
    /// to the VI at any point during the execution of the parent application or VI, to allow us to disable breakpoints as necessary
    /// if the VI IsReentrant is set while the parent application is still executing.
    /// </summary>
    internal class RemoteTargetVIReentrancyObserverService : EnvoyService, IModelObserver
    {
        /// <inheritdoc cref="EnvoyService.OnModelLoaded"/>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            // The base call runs first; only then is the observer attached to the referenced VI
            // definition.
            base.OnModelLoaded(associatedEnvoy);
            // Without this registration, IsReentrant changes made during a run would not reach
            // ModelPropertyChanged.
            AssociatedEnvoy.ReferenceDefinition.AddObserver(this);
        }

        /// <inheritdoc cref="EnvoyService.OnModelClosed"/>
        protected override void OnModelClosed(Envoy associatedEnvoy)
        {
            var referenceDefinition = AssociatedEnvoy.ReferenceDefinition;
            // Only remove if the Definition is not null, because we can not throw exceptions here.
            // See CR 437473 for more info
            // (Basically we are using the DependencyService to remove the observer and the DependencyService can not execute any code that might throw an exception.)
            if (referenceDefinition != null)
            {
                // The observer is detached before the base close runs, so no notifications arrive
                // after teardown.
                referenceDefinition.RemoveObserver(this);
            }

            base.OnModelClosed(associatedEnvoy);
        }

        #region IModelObserver Members

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // do nothing
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // do nothing
        }

        public bool ModelDetached(Element modelElement)
        {
            // Always returns true to the caller.
            return true;
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only the IsReentrant property is acted on; every other change is ignored.
            if (propertyName == "IsReentrant")
            {
                var vi = modelElement as VirtualInstrument;
                // Only a switch to reentrant acts. Clearing IsReentrant does not re-enable the
                // breakpoints.
                if (vi.IsReentrant)
                {
                    DisableAllBreakpoints(vi);
                }
            }
        }

        #endregion

        /// <summary>
        /// Affects only breakpoints whose content belongs to this VI. Breakpoints with null content
        /// are skipped.
        /// </summary>
        void DisableAllBreakpoints(VirtualInstrument vi)
        {
            var breakpoints = BreakpointManager.GetBreakpointManager(vi).Breakpoints.Where(
                breakpoint => breakpoint.Content != null && breakpoint.Content.Definition == vi);
            foreach (var breakpoint in breakpoints)
            {
                // Breakpoints are disabled, not removed, so the user can turn them back on.
                breakpoint.Enabled = false;
            }
        }
    }
}
