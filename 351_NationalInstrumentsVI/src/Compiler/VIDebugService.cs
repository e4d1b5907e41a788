/*
 * Creates a VIDebugService for VI model definitions. The service builds probe value observers by
 * asking each shared exported IProbeValueObserverProvider whether it supports the probe. Providers
 * are tried in enumeration order and the first match creates the observer. If no provider matches,
 * an error is logged and null is returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
using Probe = NationalInstruments.MocCommon.SourceModel.Probe;

namespace NationalInstruments.VI.Compiler
{
    [Preserve(AllMembers=true)]
    [ExportEnvoyServiceFactory(typeof(DebugService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted]
    [SuppressMessage("Microsoft.Maintainability", "CA1506: AvoidExcessiveClassCoupling")]
    public sealed class VIDebugServiceInitialization : EnvoyServiceFactory
    {
        protected sealed override EnvoyService CreateService()
        {
            return new VIDebugService();
        }
    }
}

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// A service associated with a project that provides debugging capabilities.
    /// </summary>
    public class VIDebugService : DebugService
    {
        protected override ProbeValueObserver CreateProbeValueObserver(Probe probe, ClonePath clonePath, IDataValueProcessorFactory factory)
        {
            // Iterate over our probe value observer providers, looking for one that supports this probe.
            foreach (IProbeValueObserverProvider provider in Host.GetSharedExportedValues<IProbeValueObserverProvider>())
            {
                // Matching uses the probe's runtime full type name as a string, so a provider
                // listing only a base probe type does not match a derived probe.
                if (provider.SupportedProbeTypes.Contains(probe.GetType().FullName))
                {
                    return provider.CreateProbeValueObserver(probe, clonePath, factory);
                }
            }

            // Report an error if we failed to find a matching implementation.
            Log.ReportError(2323783433u, "Couldn't find any ProbeValueObserver implementation for probe type " +
                                         probe.GetType().FullName);
            // Callers get null when no provider matched. The logged error names the probe type.
            return null;
        }
    }
}
