/*
 * Builds probe value observers for VI probes. The first overload checks that the probe is a
 * VIProbe, then passes the host's dispatcher, the probe's identifier and its envoy's function
 * execution service to the second overload. The second overload chooses the observer by whether a
 * value processor factory was given. SupportedProbeTypes reports the VIProbe type name as the
 * single supported probe type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.SourceModel;
using System.Windows.Threading;

namespace NationalInstruments.Restricted.VI.Compiler
{
    /// <summary>
    /// VI implementation of <see cref="IProbeValueObserverProvider"/>
    /// </summary>
    [Export(typeof(IProbeValueObserverProvider))]
    [Export(typeof(IVIProbeValueObserverProvider))]
    public class VIProbeValueObserverProvider : IVIProbeValueObserverProvider
    {
        /// <summary>
        /// Supplied by MEF composition; its dispatcher is used by the first overload.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }
        /// <inheritdoc />
        public ProbeValueObserver CreateProbeValueObserver(Probe probe, ClonePath clonePath, IDataValueProcessorFactory factory)
        {
            // The type check runs before the probe's envoy is read on the next line.
            Verifier.VerifyArgumentIsOfType<VIProbe>(probe, nameof(probe));
            // The host's dispatcher is cast to the WPF Dispatcher that the observers take.
            return CreateProbeValueObserver((Dispatcher)Host.Dispatcher, probe.Identifier, probe.Envoy.GetFunctionExecutionService(), clonePath, factory);
        }

        /// <inheritdoc />
        public ProbeValueObserver CreateProbeValueObserver(Dispatcher dispatcher, String probeId, IFunctionExecutionService executionService, ClonePath clonePath, IDataValueProcessorFactory factory)
        {
            // With no factory, values are observed as they are, without processing.
            if (factory == null)
            {
                return PeriodicVIProbeValueObserver.Create(dispatcher, probeId, executionService, clonePath);
            }
            return ProcessedProbeValueObserver.Create(dispatcher, probeId, executionService, clonePath, factory);
        }

        /// <inheritdoc />
        public IEnumerable<string> SupportedProbeTypes => typeof(VIProbe).ToString().ToEnumerable();
    }
}
