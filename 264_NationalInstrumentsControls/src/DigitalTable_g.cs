/*
 * Declares DigitalTable as a Control with the DigitalData and IsReadOnly dependency properties,
 * the DigitalDataChanged event and two template parts. Assigning DigitalData runs
 * DigitalDataCoerce and then DigitalDataChangedShim. The shim calls the partial
 * OnDigitalDataChanged, which ends in the virtual overload that raises the event. OnApplyTemplate
 * looks up the named template parts and passes the old and new parts to partial initializers, so
 * each can detach from the previous template and attach to the new one.
 */
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Digital table used for viewing digital waveform and digital signal data
    /// </summary>
    [global::System.Windows.TemplatePart(Name="PART_WaveformGrid", Type=typeof(global::System.Windows.FrameworkElement))]
    [global::System.Windows.TemplatePart(Name="PART_ArrayViewer", Type=typeof(global::NationalInstruments.Controls.Primitives.DigitalArrayViewer))]
    public partial class DigitalTable : global::System.Windows.Controls.Control
    {
        /// <summary>
        /// Identifies the DigitalData dependency property.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty DigitalDataProperty;

        /// <summary>
        /// Identifies the IsReadOnly dependency property.
        /// </summary>
        public static readonly global::System.Windows.DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// Backing fields for the template parts; they stay null until a template that supplies
        /// them is applied.
        /// </summary>
        private global::System.Windows.FrameworkElement WaveformGridImpl;
        private global::NationalInstruments.Controls.Primitives.DigitalArrayViewer ArrayViewerImpl;

        static DigitalTable()
        {
            // Points the default style key at this type so the theme style for DigitalTable is
            // used rather than the one for Control.
            global::System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitalTable), new global::System.Windows.FrameworkPropertyMetadata(typeof(DigitalTable)));
            // The default is null. WPF runs DigitalDataCoerce before DigitalDataChangedShim, so
            // the change callback gets the expanded waveform.
            DigitalDataProperty = global::System.Windows.DependencyProperty.Register("DigitalData", typeof(global::NationalInstruments.DigitalWaveform), typeof(DigitalTable), new global::System.Windows.UIPropertyMetadata(null, DigitalDataChangedShim, DigitalDataCoerce));
            IsReadOnlyProperty = global::System.Windows.DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(DigitalTable), new global::System.Windows.PropertyMetadata(false));
        }

        /// <summary>
        /// Called when a template has been applied. Use this to retrieve template parts specified by TemplatePartAttributes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base runs first, and then the old parts are captured before the lookups
            // overwrite them.
            base.OnApplyTemplate();
            // Pre-body Handlers
            global::System.Windows.FrameworkElement oldWaveformGrid = WaveformGrid;
            global::NationalInstruments.Controls.Primitives.DigitalArrayViewer oldArrayViewer = ArrayViewer;
            // Body
            WaveformGrid  = GetTemplateChild("PART_WaveformGrid") as global::System.Windows.FrameworkElement;
            // The as cast yields null for a missing part or one of another type, and the
            // initializers accept null.
            ArrayViewer  = GetTemplateChild("PART_ArrayViewer") as global::NationalInstruments.Controls.Primitives.DigitalArrayViewer;
            // Post-body Handlers
            InitializeWaveformGrid(oldWaveformGrid, WaveformGrid);
            InitializeArrayViewer(oldArrayViewer, ArrayViewer);
        }

        public global::NationalInstruments.DigitalWaveform DigitalData
        {
            get
            {
                return (global::NationalInstruments.DigitalWaveform)GetValue(DigitalDataProperty);
            }
            set
            {
                SetValue(DigitalDataProperty, value);
            }
        }

        static partial void DigitalDataChangedShim(global::System.Windows.DependencyObject d, global::System.Windows.DependencyPropertyChangedEventArgs e);

        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }

        /// <summary>
        /// Instance handler that takes untyped values; the signature tells it apart from the
        /// virtual overload below.
        /// </summary>
        partial void OnDigitalDataChanged(object oldValue, object newValue);

        public event global::System.EventHandler<ValueChangedEventArgs<object>> DigitalDataChanged;

        /// <summary>
        /// Raises the DigitalDataChanged event.
        /// </summary>
        /// <param name="e">Provides data about the event.</param>
        protected virtual void OnDigitalDataChanged(ValueChangedEventArgs<object> e)
        {
            global::NationalInstruments.Restricted.DalneLix.NotNull(global::NationalInstruments.Restricted.DalneLix.GuardParam(e, "e"));
            // The handler is copied to a local so it cannot become null between the check and the
            // call.
            global::System.EventHandler<ValueChangedEventArgs<object>> eh = DigitalDataChanged;
            if (eh != null)
                eh(this, e);
        }

        /// <summary>
        /// Private, so a derived control that declares its own WaveformGrid keeps a separate
        /// reference.
        /// </summary>
        private global::System.Windows.FrameworkElement WaveformGrid
        {
            get
            {
                return WaveformGridImpl;
            }
            set
            {
                WaveformGridImpl = value;
            }
        }

        partial void InitializeWaveformGrid(global::System.Windows.FrameworkElement oldWaveformGrid, global::System.Windows.FrameworkElement newWaveformGrid);

        /// <summary>
        /// The associated DigitalArrayViewer
        /// </summary>
        protected global::NationalInstruments.Controls.Primitives.DigitalArrayViewer ArrayViewer
        {
            get
            {
                return ArrayViewerImpl;
            }
            // Derived controls can read the viewer through the protected getter, but only this
            // class replaces it.
            private set
            {
                ArrayViewerImpl = value;
            }
        }

        partial void InitializeArrayViewer(global::NationalInstruments.Controls.Primitives.DigitalArrayViewer oldArrayViewer, global::NationalInstruments.Controls.Primitives.DigitalArrayViewer newArrayViewer);

    }


}
