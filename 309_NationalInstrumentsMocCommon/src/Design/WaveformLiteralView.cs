using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A view specific to the waveform literal.
    /// </summary>
    public class WaveformLiteralView : WaveformViewer
    {
        /// <summary>
        /// Encapsulates the DependencyProperty for BindableViewModel property
        /// </summary>
        public static readonly DependencyProperty BindableViewModelProperty;
        static WaveformLiteralView()
        {
            // Registered with no metadata, so the default value is null and changes raise no
            // callback.
            BindableViewModelProperty = DependencyProperty.Register("BindableViewModel", typeof(object), typeof(WaveformLiteralView), null);
            // Overriding the default style key makes WPF look up a style keyed by this type rather
            // than by WaveformViewer.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(WaveformLiteralView),
                new FrameworkPropertyMetadata(typeof(WaveformLiteralView)));
        }

        /// <summary>
        /// Gets or sets the BindableViewModel dynamic property.
        /// </summary>
        /// <value>
        /// The BindableViewModel dynamic property.
        /// </value>
        public object BindableViewModel
        {
            get { return GetValue(BindableViewModelProperty); }
            set { SetValue(BindableViewModelProperty, value); }
        }
    }
}
