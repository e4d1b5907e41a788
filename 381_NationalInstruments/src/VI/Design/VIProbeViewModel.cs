/*
 * Presents a VI probe's value to the designer. Values are read per clone path, which comes from
 * the edit control's document editor when one is attached. Reading Value or ProcessedValue also
 * updates HasValue, which raises its own change notice. The probe's Value and ProcessedValue
 * changes are relayed as notices on this view model. TextValue consults a data processor before
 * falling back to a default display string. Breakpoints made from the probe go either into the
 * probe's content or into the project's breakpoint manager.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Codegen;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Design.Execution;
using NationalInstruments.Undo.SourceModel;
namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for <see cref="VIProbe"/>.
    /// </summary>
    public class VIProbeViewModel : ProbeViewModel
    {
        /// <summary>
        /// This is the backing field for HasValue. It is set as a side effect of reading Value or
        /// ProcessedValue, and again when a Value change event arrives.
        /// </summary>
        private bool _hasValue;

        /// <summary>
        /// Constructor
        /// </summary>
        public VIProbeViewModel(VIProbe probe) : base(probe)
        {
            // Weak event listeners route the probe's Value and ProcessedValue changes into
            // HandlePropertyChanged. The probe does not hold a strong reference to this view
            // model.
            PropertyChangedEventManager.AddListener(probe, this, "Value");
            PropertyChangedEventManager.AddListener(probe, this, "ProcessedValue");
        }

        #region Properties
        public VIProbe Probe
        {
            get { return (VIProbe)Element; }
        }

        /// <summary>
        ///     Gets the clone path of the current debugged item.
        /// </summary>
        public override ClonePath ClonePath
        {
            get
            {
                // Prefers the attached editor's clone path and falls back to the base path when no
                // edit control is attached.
                return EditControl != null ? EditControl.DocumentEditor.GetClonePath() : base.ClonePath;
            }
        }

        public override string TextValue
        {
            get
            {
                var wire = Probe.Connectable as Wire;
                // Value is read before the HasValue check because that getter refreshes HasValue.
                // Testing the flag first would use a stale result.
                object value = Value;
                if (!HasValue)
                {
                    return NationalInstruments.MocCommon.SourceModel.Probe.NotExecutedValue;
                }

                var processor = Probe.GetDataProcessor(ClonePath);
                if (processor != null)
                {
                    var res = processor.TextValue;
                    if (res != null)
                        return res;
                }
                // This is the fallback when there is no processor or its text is null. The wire's
                // data type is passed when the probe sits on a wire; otherwise ValriTor.Unset is
                // passed.
                return DataDisplayHelper.DataToDisplayString(value, 1000, wire != null ? wire.DataType : ValriTor.Unset);
            }
        }

        /// <summary>
        /// Gets the value of the probe.
        /// </summary>
        public override object Value
        {
            get
            {
                object probeValue = null;
                // HasValue takes the probe's result for the current clone path. As a result,
                // merely reading this property can raise a HasValue change notice.
                HasValue = Probe.GetValueForClone(ClonePath, out probeValue);
                return probeValue;
            }
        }

        /// <summary>
        /// Gets the value of the probe after being processed by the <see cref="IDataValueProcessor"/>
        /// </summary>
        public object ProcessedValue
        {
            get
            {
                object processedValue = null;
                HasValue = Probe.GetProcessedValueForClone(ClonePath, out processedValue);
                return processedValue;
            }
        }

        /// <summary>
        /// Is there a valid value associated with the current code element
        /// </summary>
        public override bool HasValue
        {
            get
            {
                return _hasValue;
            }
            set
            {
                // A notice is raised only on an actual change, so repeated reads of Value do not
                // raise redundant notices.
                if (_hasValue != value)
                {
                    _hasValue = value;
                    NotifyPropertyChanged("HasValue");
                }
            }
        }
        #endregion

        #region Overrides

        protected override bool CanCreateBreakpointCore()
        {
            return true;
        }

        /// <summary>
        /// Create a breakpoint from the probe
        /// </summary>
        protected override void CreateBreakpointCore()
        {
            // If the Probe has content, create the breakpoint inside the content
            if (Probe.Content != null)
            {
                // When the probe has content, a new breakpoint at the probe's connectable and
                // position is added straight to that content. No transaction is opened on this
                // path.
                var breakpoint = new VIBreakpoint(Probe.Connectable, Probe.Position);
                Probe.Content.AddBreakpoint(breakpoint);
                return;
            }
            // Otherwise a copy of the probe is added to the project's breakpoint manager. The
            // addition happens inside a user transaction that is committed as one step.
            VIBreakpoint breakpointToCopy = VIBreakpoint.CopyFrom(Probe);
            BreakpointManager breakpointManager = BreakpointManager.GetBreakpointManager(Probe.Envoy.Project);
            using (var transaction = breakpointManager.TransactionManager.BeginTransaction("Adding breakpoint", TransactionPurpose.User))
            {
                breakpointManager.AddBreakpoint(breakpointToCopy);
                transaction.Commit();
            }
        }

        /// <inheritdoc/>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);

            if (args.PropertyName == "Value")
            {
                NotifyPropertyChanged("Value");

                object value;
                // After the Value notice is relayed, HasValue is refreshed from the probe even if
                // no listener reads Value.
                HasValue = Probe.GetValueForClone(ClonePath, out value);
            }
            else if (args.PropertyName == "ProcessedValue")
            {
                // ProcessedValue changes are relayed without touching HasValue. That flag only
                // changes here when ProcessedValue is actually read.
                NotifyPropertyChanged("ProcessedValue");
            }
        }

        /// <inheritdoc/>
        protected override void OnDataViewCreated(IDataViewFactory factory)
        {
            base.OnDataViewCreated(factory);

            // Only factories that also implement IDataViewWithValueProcessorFactory are passed to
            // the probe. Other factories leave the probe's processor as it was.
            if (factory is IDataViewWithValueProcessorFactory dataViewWithValueProcessorFactory)
            {
                Probe.SetDataProcesor(dataViewWithValueProcessorFactory);
            }
        }
        #endregion
    }
}
