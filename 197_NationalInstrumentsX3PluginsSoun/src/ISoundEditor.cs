/*
 * Declares the backend contract that the editor states drive. It has maintenance calls that clear
 * audio, reset the selection and redraw the waveform. It also exposes bindable button flags, bar
 * and play-bar positions, the zoom range with a stack of earlier ranges, the status text, and the
 * current state object.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// The states turn a bar fraction f into a position within this span as start + f * (end -
    /// start).
    /// </summary>
    public struct ZoomRange
    {
        public double start;
        public double end;
    }

    /**
     * Details the interface for the backend of the sound editor.
     */
    public interface ISoundEditor
    {
        /* Maintenance Methods */
        void ResetSelection();
        void UpdateWaveform();
        void ClearAudio();

        /* Maintenance Members */
        System.Windows.Threading.Dispatcher Dispatcher { get; }
        AudioBuffer Buffer { get; }
        MicrophoneManager Mic { get; }

        /* State The Display */
        ZoomRange Zoom { get; set; }
        Stack<ZoomRange> ZoomStack { get; }
        double MaxLoaded { get; }
        bool RecordEnabled { get; set; }
        bool PlayEnabled { get; set; }
        bool PlayOrStop { get; set; }
        bool RecordOrStop { get; set; }
        bool CanClose { get; set; }
        double PlayBarLocation { get; set; }
        Visibility PlayBarVisible { get; set; }
        bool IsBusy { get; set; }
        /// <summary>
        /// The bar fractions are read-only. The Location setters take pixel positions, and the zoom
        /// code resets them to 0 and to the bitmap's PixelWidth.
        /// </summary>
        double StartBarFraction { get; }
        double StartBarLocation { get; set; }

        double EndBarFraction { get; }
        double EndBarLocation { get; set; }

        SoundEditorState State { get; set; }
        string StatusText { get; set; }

        WriteableBitmap WaveformBitmap { get; set; }
    }
}
