using NationalInstruments.Controls;
using System.Windows.Controls;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View of a digital waveform literal element. Overrides the DefaultStyleKeyProperty.
    /// </summary>
    public class DigitalWaveformLiteralView : DigitalTableLiteralView
    {
        static DigitalWaveformLiteralView()
        {
            // Without this override the view would pick up the DigitalTableLiteralView style it
            // inherits instead of its own.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitalWaveformLiteralView),
                new FrameworkPropertyMetadata(typeof(DigitalWaveformLiteralView)));
        }
    }
}
