using System;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// The type of Waveform change, which will be used in <see cref="IComplexWaveformService2{TData}.OnChanged(int, int, WaveformChangeType)"/>.
    /// </summary>
    [Flags]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public enum WaveformChangeType
    {
        /// <summary>
        /// Describes the data of the waveform changed.
        /// </summary>
        Data = 1,

        /// <summary>
        /// Describes the timing of the waveform changed.
        /// </summary>
        Timing = 2,

        /// <summary>
        /// Describes the labels (IdentityBlock, user label etc.) of the waveform changed.
        /// </summary>
        Label = 4,

        /// <summary>
        /// Describes the attributes (unit description, scaling) of the waveform changed.
        /// </summary>
        Attributes = 8,

        /// <summary>
        /// Nothing of the waveform changed.
        /// </summary>
        None = 0,

        /// <summary>
        /// Describes the number of samples of the waveform changed.
        /// </summary>
        SampleCount = 16
    }
}
