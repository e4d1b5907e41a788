using NationalInstruments.DataManagement.Design;
using NationalInstruments.MocCommon.SourceModel;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Composition = NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A view model to represent a breakpoint with a probe.
    /// </summary>
    internal sealed class BreakpointProbeViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// This command id is assigned to the shared static command below, so the shell identifies
        /// it under this name.
        /// </summary>
        public const string TogglePinStateOfProbeViewerCommandUniqueId = "NI.MocCommon.Design.BreakpointProbeViewModel:TogglePinStateOfProbeViewer";

        private ProbeViewModel _probe;
        private BreakpointViewModel _breakpoint;
        private IBreakpointConfiguration _breakpointConfiguration;
        /// <summary>
        /// Runs each time a non-null breakpoint is assigned, to build the configuration that
        /// chooses the breakpoint icon.
        /// </summary>
        private readonly Func<Breakpoint, IBreakpointConfiguration> _breakpointConfigurationFactory;

        /// <summary>
        /// Create a BreakpointProbeViewModel.
        /// </summary>
        /// <param name="probeViewModel">The underlying probe. Can be null.</param>
        /// <param name="breakpointViewModel">The underlying breakpoint. Can be null.</param>
        /// <param name="breakpointConfigurationFactory">A factory that creates an IBreakpointConfiguration object from a breakpoint</param>
        public BreakpointProbeViewModel(ProbeViewModel probeViewModel, BreakpointViewModel breakpointViewModel,
            Func<Breakpoint, IBreakpointConfiguration> breakpointConfigurationFactory)
        {
            // The factory must be stored before the Breakpoint setter runs below, because that
            // setter calls it.
            _breakpointConfigurationFactory = breakpointConfigurationFactory;

            // Probe is assigned before Breakpoint so that, once Breakpoint is set, UpdateIcons
            // passes the correct HasProbe to the breakpoint icon choice.
            Probe = probeViewModel;
            Breakpoint = breakpointViewModel;
        }

        /// <summary>
        /// The view model of the underlying probe.
        /// </summary>
        public ProbeViewModel Probe
        {
            get { return _probe; }
            set
            {
                // The handler is detached from the old probe first. Otherwise the old probe would
                // keep raising updates into this row after it is replaced.
                UnsubscribeFromPropertyChanged(_probe, ProbePropertyChanged);

                _probe = value;

                SubscribeToPropertyChanged(_probe, ProbePropertyChanged);

                OnPropertyChanged(nameof(Probe));
                OnPropertyChanged(nameof(HasProbe));
                OnPropertyChanged(nameof(ProbeState));
                OnPropertyChanged(nameof(ProbeIndex));
                OnPropertyChanged(nameof(ProbeHasValue));
                OnPropertyChanged(nameof(DataView));

                // The probe icon depends on the probe's brush, and the breakpoint icon depends on
                // HasProbe, so both icons are rebuilt.
                UpdateIcons();
            }
        }

        /// <summary>
        /// The view model of the underlying breakpoint.
        /// </summary>
        public BreakpointViewModel Breakpoint
        {
            get
            {
                return _breakpoint;
            }
            set
            {
                // The old value is captured before the swap so the change notification below fires
                // only when the effective value actually differs.
                var isSetToPauseOnCondition = IsBreakpointSetToPauseOnCondition;
                UnsubscribeFromPropertyChanged(_breakpoint, BreakpointPropertyChanged);

                _breakpoint = value;

                SubscribeToPropertyChanged(_breakpoint, BreakpointPropertyChanged);

                // When the breakpoint becomes null, the previous configuration is kept. It is not
                // used, because UpdateIcons only reads it while HasBreakpoint is true.
                if (_breakpoint != null)
                {
                    _breakpointConfiguration = _breakpointConfigurationFactory(_breakpoint.Breakpoint);
                }

                OnPropertyChanged(nameof(Breakpoint));
                OnPropertyChanged(nameof(HasBreakpoint));
                OnPropertyChanged(nameof(IsBreakpointEnabled));
                OnPropertyChanged(nameof(CanSetBreakpointToPauseOnCondition));
                if (isSetToPauseOnCondition != IsBreakpointSetToPauseOnCondition)
                {
                    OnPropertyChanged(nameof(IsBreakpointSetToPauseOnCondition));
                }

                UpdateIcons();
            }
        }
        
        /// <summary>
        /// Does this row have a probe?
        /// </summary>
        public bool HasProbe
        {
            get { return Probe != null; }
        }

        /// <summary>
        /// Does this row have a breakpoint?
        /// </summary>
        public bool HasBreakpoint
        {
            get { return Breakpoint != null; }
        }

        /// <summary>
        /// The probe state. Will return ProbeState.Collapsed if not has probe.
        /// </summary>
        public ProbeState ProbeState
        {
            // These getters fall back to defaults when there is no probe, so bindings stay valid
            // on rows that hold only a breakpoint.
            get { return Probe?.ProbeState ?? ProbeState.Collapsed; }
        }

        /// <summary>
        /// Checks if the probe has value or not. Will return false if not has probe.
        /// </summary>
        public bool ProbeHasValue
        {
            get { return Probe?.HasValue ?? false; }
        }

        /// <summary>
        /// The probe index. Will return 0 if not has probe.
        /// </summary>
        public int ProbeIndex
        {
            get { return Probe?.Index ?? 0; }
        }

        /// <summary>
        /// The probe's data view. Will return null if not has probe.
        /// </summary>
        public IDataView DataView
        {
            get { return Probe?.DataView; }
        }

        /// <summary>
        /// The breakpoint enabled state.
        /// </summary>
        public bool IsBreakpointEnabled
        {
            get { return Breakpoint?.Enabled ?? false; }
        }

        /// <summary>
        /// Check if the breakpoint is set to pause on the condition.
        /// </summary>
        public bool IsBreakpointSetToPauseOnCondition
        {
            get { return Breakpoint?.IsSetToPauseOnCondition ?? false; }
        }

        /// <summary>
        /// Check if the breakpoint can be set to pause on condition state.
        /// </summary>
        public bool CanSetBreakpointToPauseOnCondition
        {
            get { return Breakpoint?.CanHaveCondition ?? false; }
        }

        /// <summary>
        /// Current probe icon, null if only has a breakpoint.
        /// </summary>
        public RenderDataCollection CurrentProbeIcon { get; private set; }
        
        /// <summary>
        /// Current breakpoint icon, null if only has a probe.
        /// </summary>
        public RenderDataCollection CurrentBreakpointIcon { get; private set; }

        /// <summary>
        /// The command that toggle the pin state of the probe viewer.
        /// </summary>
        public static readonly ICommand TogglePinStateOfProbeViewerCommand = new ShellRelayCommand(TogglePinStateOfProbeViewerCommandHandler)
        {
            UniqueId = TogglePinStateOfProbeViewerCommandUniqueId,
        };

        /// <summary>
        /// Ignores the call when the command parameter is not a BreakpointProbeViewModel or is
        /// null.
        /// </summary>
        private static void TogglePinStateOfProbeViewerCommandHandler(ICommandParameter parameter, Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            var breakpointProbe = parameter.Parameter as BreakpointProbeViewModel;
            breakpointProbe?.TogglePinStateOfProbeViewer();
        }

        /// <summary>
        /// Flips between Expanded and Pinned. Any other state, such as Collapsed, becomes Expanded.
        /// Nothing happens when the row has no probe.
        /// </summary>
        private void TogglePinStateOfProbeViewer()
        {
            if (HasProbe)
            {
                _probe.ProbeState = _probe.ProbeState == ProbeState.Expanded ? ProbeState.Pinned : ProbeState.Expanded;
            }
        }

        /// <summary>
        /// Probe property names are mapped onto this row's own property names so bindings refresh.
        /// Other probe properties are ignored.
        /// </summary>
        private void ProbePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProbeViewModel.ProbeBrush):
                    UpdateIcons();
                    break;
                case nameof(ProbeViewModel.HasValue):
                    OnPropertyChanged(nameof(ProbeHasValue));
                    break;
                case nameof(ProbeViewModel.ProbeState):
                    OnPropertyChanged(nameof(ProbeState));
                    break;
                case nameof(ProbeViewModel.DataView):
                    OnPropertyChanged(nameof(DataView));
                    break;
            }
        }

        /// <summary>
        /// Enabled and condition changes can switch the breakpoint icon between disabled, always
        /// pause and conditional, so the icons are rebuilt. A CanHaveCondition change does not
        /// affect the icon.
        /// </summary>
        private void BreakpointPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(BreakpointViewModel.Enabled))
            {
                OnPropertyChanged(nameof(IsBreakpointEnabled));
                UpdateIcons();
            }
            else if(e.PropertyName == nameof(BreakpointViewModel.IsSetToPauseOnCondition))
            {
                OnPropertyChanged(nameof(IsBreakpointSetToPauseOnCondition));
                UpdateIcons();
            }
            else if(e.PropertyName == nameof(BreakpointViewModel.CanHaveCondition))
            {
                OnPropertyChanged(nameof(CanSetBreakpointToPauseOnCondition));
            }
        }

        /// <summary>
        /// Icons are recomputed on every relevant change rather than cached per state. Both
        /// notifications are always raised, even when the icon is unchanged.
        /// </summary>
        private void UpdateIcons()
        {
            CurrentProbeIcon = HasProbe
                ? ProbeIconProvider.GetProbeIcon(Probe.ProbeBrush)
                : null;

            CurrentBreakpointIcon = HasBreakpoint
                ? BreakpointIconProvider.GetBreakpointIcon(_breakpointConfiguration, HasProbe)
                : null;
            OnPropertyChanged(nameof(CurrentProbeIcon));
            OnPropertyChanged(nameof(CurrentBreakpointIcon));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Null subjects are skipped, so rows without a probe or breakpoint can be assigned freely.
        /// </summary>
        private void SubscribeToPropertyChanged(INotifyPropertyChanged subject, PropertyChangedEventHandler handler)
        {
            if (subject != null)
                subject.PropertyChanged += handler;
        }

        private void UnsubscribeFromPropertyChanged(INotifyPropertyChanged subject, PropertyChangedEventHandler handler)
        {
            if (subject != null)
                subject.PropertyChanged -= handler;
        }
    }
}
