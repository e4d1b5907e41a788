/*
 * Adds a live probe value to a wire's tooltip while Retain Wire Values is enabled for the editor's
 * current clone. InitializeToolTip finds the active debuggable for that clone, registers a probe
 * for the wire and subscribes to an observer whose value changes refresh the tooltip text;
 * GetToolTipText appends the observer's text, or a not-executed message. UninitializeToolTip
 * undoes these steps in reverse order. The probe identifier is rebuilt from the envoy and wire
 * identifier each time so both paths agree on it, and the ProbeManager is consulted so that a
 * probe it already holds is neither added nor removed here.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.VI.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using ClonePath = NationalInstruments.MocCommon.Execution.ClonePath;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class overrides the initializetooltip and uninitializetooltip methods from an executable view
    /// to provide tooltips for wires, allowing to add and remove probes from the debuggable.
    /// The wire value depends on if the retain wire values is enabled or not.
    /// </summary>
    public class VIWireViewModel : MocCommonWireViewModel
    {
        /// <summary>
        /// Set only when InitializeProbeObserver gets past all its checks, and null again after
        /// UninitializeToolTip; while it is null the tooltip shows the not-executed text.
        /// </summary>
        private ProbeValueObserver _probeObserver;


        /// <summary>
        /// Initializes a new instance of the <see cref="VIWireViewModel"/> class.
        /// </summary>
        /// <param name="element"></param>
        public VIWireViewModel(Wire element) : base(element)
        {
            DocumentManager = element.Host.GetSharedExportedValue<IDocumentManager>();
            // Both services are resolved once from the element's host; First throws if no probe
            // observer provider is exported, so construction fails in that case.
            ProbeValueObserverProvider = element.Host.GetSharedExportedValues<IVIProbeValueObserverProvider>().First();
        }

        private IVIProbeValueObserverProvider ProbeValueObserverProvider { get; }
        /// <summary>
        /// Read afresh on every access from the wire's element services; the tooltip and probe
        /// entry points check it for null before using it.
        /// </summary>
        private Envoy Envoy
        {
            get { return Wire.ElementServices.ReferencingEnvoy; }
        }

        /// <inheritdoc />
        public override void InitializeToolTip()
        {
            // Create and register the probe observer.
            InitializeProbeObserver();
            base.InitializeToolTip();
        }

        private void InitializeProbeObserver()
        {
            if (Envoy == null)
            {
                return;
            }

            IFunctionExecutionService functionExecutionService = GetFunctionExecutionService();

            // Don't create a probe if 'Retain Wire Values' is not enabled.
            if (!IsRetainWireValuesEnabled())
            {
                return;
            }

            // Null when the clone path has no executable, in which case no probe is registered and
            // no observer is created.
            IDebuggableFunction activeDebuggable = GetActiveDebuggable();
            if (activeDebuggable == null)
            {
                return;
            }

            var probeId = VIProbe.CreateProbeIdentifier(Envoy, Wire.Identifier);

            // Register the wire with a debuggable.
            RegisterProbeWithDebuggable(activeDebuggable, probeId);

            _probeObserver = CreateProbeValueObserver(probeId, functionExecutionService, GetClonePath());
            _probeObserver.ProbeValueChanged += OnProbeValueChanged;
        }

        private ProbeValueObserver CreateProbeValueObserver(string probeId, IFunctionExecutionService executionService, ClonePath clonePath)
        {
            var dataElementInfo = QueryService<IDataElementInfo>().FirstOrDefault();

            IDataValueProcessorFactory dataValueProcessorFactory = null;
            if (dataElementInfo != null)
            {
                //Shared Data Wires
                dataValueProcessorFactory = DataViewHelpers.FindFactoriesForElement(Host, Wire, Wire.DataType, dataElementInfo)
                    .FirstOrDefault() as IDataValueProcessorFactory;
            }

            // The host dispatcher is cast to a WPF Dispatcher, and the cast throws if it is any
            // other type.
            return ProbeValueObserverProvider.CreateProbeValueObserver((Dispatcher)Host.Dispatcher, probeId, executionService, clonePath, dataValueProcessorFactory);
        }

        private bool IsRetainWireValuesEnabled()
        {
            // False when no document is bound to the envoy or the bound document is not a
            // DataflowDocument.
            return (DocumentManager.GetAlreadyBoundDocument(Envoy) as DataflowDocument)?.IsRetainWireValuesEnabledForClone(GetClonePath()) ?? false;
        }

        private IDocumentManager DocumentManager { get; }

        private ClonePath GetClonePath()
        {
            return DocumentEditor.GetClonePath();
        }

        private void RegisterProbeWithDebuggable(IDebuggableFunction debuggable, string probeId)
        {
            // A probe the ProbeManager already holds under this identifier is not added to the
            // debuggable a second time.
            if (!ProbeExists(probeId))
            {
                debuggable.AddProbe(probeId);
            }
        }

        private IDebuggableFunction GetActiveDebuggable()
        {
            IFunctionExecutionService functionExecutionService = GetFunctionExecutionService();

            ITopLevelExecutable activeExecutable = functionExecutionService.GetExecutableFromClonePath(GetClonePath());

            return activeExecutable != null ? functionExecutionService.GetDebuggableFromExecutable(activeExecutable) : null;
        }

        private void OnProbeValueChanged(object sender, ProbeValueChangedEventArgs args)
        {
            UpdateToolTipText();            
        }

        private IFunctionExecutionService GetFunctionExecutionService()
        {
            return Envoy.GetFunctionExecutionService();
        }

        /// <inheritdoc />
        public override string GetToolTipText()
        {
            if (Envoy != null)
            {
                // Broken wires, and wires on clones without retained values, show only the base
                // tooltip text.
                if (IsRetainWireValuesEnabled() && !IsBroken)
                {
                    var probeText = GetProbeTextValue(_probeObserver);
                    return base.GetToolTipText() + Environment.NewLine + probeText;
                }
                return base.GetToolTipText();
            }
            return null;
        }

        private static string ProbeNotExecutedTextValue { get { return LocalizedStrings.Probe_NotExecutedDisplayValue; } }

        private static string GetProbeTextValue(ProbeValueObserver observer)
        {
            // If we've never even received an value for the probe, return the standard
            // "not executed" message.
            if ((observer?.LastUpdateTime ?? DateTime.MinValue) == DateTime.MinValue)
            {
                return ProbeNotExecutedTextValue;
            }

            return observer.TextValue;
        }

        /// <inheritdoc />
        public override void UninitializeToolTip()
        {
            if (_probeObserver != null)
            {
                // Unsubscribing first stops value changes from refreshing the tooltip during
                // teardown; the debuggable is then unregistered only if an observer had been
                // created.
                _probeObserver.ProbeValueChanged -= OnProbeValueChanged;
                _probeObserver.OnProbeRemoved();
                _probeObserver = null;

                UnregisterProbeFromDebuggable();
            }

            base.UninitializeToolTip();
        }

        private void UnregisterProbeFromDebuggable()
        {
            if (Envoy == null)
            {
                return;
            }

            var probeId = VIProbe.CreateProbeIdentifier(Envoy, Wire.Identifier);

            // Mirrors the registration check: the probe is removed from the debuggable only when
            // the ProbeManager holds none with this identifier, and nothing happens when no
            // debuggable is active.
            if (!ProbeExists(probeId))
            {
                GetActiveDebuggable()?.RemoveProbe(probeId);
            }
        }

        private bool ProbeExists(string probeId)
        {
            ProbeManager probeManager = ProbeManager.GetProbeManager(Envoy);
            // False when the envoy has no ProbeManager.
            return probeManager != null && probeManager.GetProbesForEnvoy(Envoy).Any(p => p.Identifier == probeId);
        }
    }
}
