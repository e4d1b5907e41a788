/*
 * Edits a Size through two numeric fields, one for width and one for height. An edit in either
 * field builds a new Size and assigns it to SizeValue. The change callback of that property then
 * writes both parts back into the fields and raises SizeChanged. SizeValue is the one value that
 * the fields and the listeners follow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Interaction logic for SizeEditor.xaml
    /// </summary>
    public partial class SizeEditor : UserControl
    {
        /// <summary>
        /// Backing delegate for the SizeChanged event below. It is raised when SizeValue changes,
        /// not when the control's layout size changes.
        /// </summary>
        private EventHandler _sizeChanged;

        /// <summary>
        /// Constructor for the <see cref="SizeEditor"/> editor.
        /// </summary>
        public SizeEditor()
            : base()
        {
            // Required to initialize variables
            InitializeComponent();

            // The fields are filled from SizeValue before their handlers are attached, so this
            // first copy does not write back into SizeValue. The metadata gives no default, so
            // SizeValue starts as 0 by 0.
            _SizeW.Value = SizeValue.Width;
            _SizeW.ValueChanged += WidthTextChangedHandler;

            _SizeH.Value = SizeValue.Height;
            _SizeH.ValueChanged += HeightTextChangedHandler;
        }

        /// <summary>
        /// Identifies the <see cref="SizeValueProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SizeValueProperty =
            DependencyProperty.Register(
                "SizeValue",
                typeof(Size),
                typeof(SizeEditor),
                new PropertyMetadata((sender, e) =>
                {
                    // The callback is static, so the editor instance is recovered from the sender.
                    var sizeEditor = sender as SizeEditor;
                    if (sizeEditor != null)
                    {
                        sizeEditor.OnSizeValueChanged();
                    }
                }));

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        public Size SizeValue
        {
            get => (Size)GetValue(SizeValueProperty);
            set => SetValue(SizeValueProperty, value);
        }

        /// <summary>
        /// Occurs when the width or height is modified.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler SizeChanged
        {
            add => _sizeChanged += value;
            remove => _sizeChanged -= value;
        }

        private void OnSizeValueChanged()
        {
            if (_SizeW != null)
            {
                _SizeW.Value = SizeValue.Width;
            }

            if (_SizeH != null)
            {
                _SizeH.Value = SizeValue.Height;
            }

            if (_sizeChanged != null)
            {
                _sizeChanged(this, EventArgs.Empty);
            }
        }

        private void WidthTextChangedHandler(object sender, EventArgs e)
        {
            // Only the width comes from the field, and the height is kept from the current
            // SizeValue. For example, typing 50 while SizeValue is 100 by 30 gives 50 by 30. The
            // change callback then updates both fields and raises SizeChanged.
            SizeValue = new Size(_SizeW.Value, SizeValue.Height);
        }

        private void HeightTextChangedHandler(object sender, EventArgs e)
        {
            SizeValue = new Size(SizeValue.Width, _SizeH.Value);
        }
    }
}
