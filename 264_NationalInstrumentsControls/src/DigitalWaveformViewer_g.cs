/*
 * Declares DigitalWaveformViewer as a DigitalTable with its own default style and three more
 * template parts: a start-time box, a time-step box and the waveform grid. Its OnApplyTemplate
 * runs the base version first, which sets up the base grid and the array viewer. It then looks up
 * its own parts and runs only the grid initializer.
 */
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Digital Waveform Viewer used for viewing and editing waveform data
    /// </summary>
    [global::System.Windows.TemplatePart(Name="PART_TNaught", Type=typeof(global::NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime))]
    [global::System.Windows.TemplatePart(Name="PART_TDelta", Type=typeof(global::NationalInstruments.Controls.NumericTextBoxDouble))]
    [global::System.Windows.TemplatePart(Name="PART_WaveformGrid", Type=typeof(global::System.Windows.FrameworkElement))]
    public partial class DigitalWaveformViewer : global::NationalInstruments.Controls.DigitalTable
    {
        private global::NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime TNaughtImpl;
        private global::NationalInstruments.Controls.NumericTextBoxDouble TDeltaImpl;
        /// <summary>
        /// This field is separate from the base class's private field of the same name, yet both
        /// end up referring to the same PART_WaveformGrid element.
        /// </summary>
        private global::System.Windows.FrameworkElement WaveformGridImpl;

        static DigitalWaveformViewer()
        {
            // Gives this type its own default style key, replacing the one set for DigitalTable.
            global::System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitalWaveformViewer), new global::System.Windows.FrameworkPropertyMetadata(typeof(DigitalWaveformViewer)));
        }

        /// <summary>
        /// Called when a template has been applied. Use this to retrieve template parts specified by TemplatePartAttributes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base runs first, so the adapter DataContext and the array viewer setup are in
            // place before tab navigation is applied to the grid.
            base.OnApplyTemplate();
            // Pre-body Handlers
            global::NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime oldTNaught = TNaught;
            global::NationalInstruments.Controls.NumericTextBoxDouble oldTDelta = TDelta;
            // The old parts are captured before the lookups replace them.
            global::System.Windows.FrameworkElement oldWaveformGrid = WaveformGrid;
            // Body
            TNaught  = GetTemplateChild("PART_TNaught") as global::NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime;
            // TNaught and TDelta are only stored; no initializer runs for them here.
            TDelta  = GetTemplateChild("PART_TDelta") as global::NationalInstruments.Controls.NumericTextBoxDouble;
            WaveformGrid  = GetTemplateChild("PART_WaveformGrid") as global::System.Windows.FrameworkElement;
            // Post-body Handlers
            InitializeWaveformGrid(oldWaveformGrid, WaveformGrid);
        }

        private global::NationalInstruments.Controls.TimeStampTextBoxPrecisionDateTime TNaught
        {
            get
            {
                return TNaughtImpl;
            }
            set
            {
                TNaughtImpl = value;
            }
        }

        private global::NationalInstruments.Controls.NumericTextBoxDouble TDelta
        {
            get
            {
                return TDeltaImpl;
            }
            set
            {
                TDeltaImpl = value;
            }
        }

        /// <summary>
        /// Private, so it does not collide with the base class's private WaveformGrid.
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
    }


}
