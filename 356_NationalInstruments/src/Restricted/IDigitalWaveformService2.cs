using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// A service to mamipulate the data of a digital waveform, details see description.
    /// User should invoke it on GUI thread, if want to use GUI control, otherwise it may fail.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface IDigitalWaveformService2 : IDigitalWaveformService
    {
        /// <summary>
        /// Gets the data samples count.
        /// </summary>
        /// <value>The sample count.</value>
        int SampleCount { get; }

        /// <summary>
        /// Gets the data signals count.
        /// </summary>
        /// <value>The signal count.</value>
        int SignalCount { get; }

        /// <summary>
        /// Gets the existed data's sample size.
        /// </summary>
        /// <value>The sample capacity.</value>
        int SampleCapacity { get; }

        /// <summary>
        /// Gets the existed data's signal size.
        /// </summary>
        /// <value>The signal capacity.</value>
        int SignalCapacity { get; }

        /// <summary>
        /// Gets the appropriately sized buffer that a user can use to set waveform data by clients of 
        /// the "buffer pattern".
        /// </summary>
        /// <returns>the buffer segment returned by the service</returns>
        Array2DSegment<DigitalState> GetBuffer();

        /// <summary>
        /// Requests the appropriately sized buffer that a user can use to set waveform data by clients of 
        /// the "buffer pattern".
        /// </summary>
        /// <param name="requestedSampleCount">The sample count of  requested.</param>
        /// <param name="requestedSignalCount">The signal count of  requrested.</param>
        /// <returns></returns>
        Array2DSegment<DigitalState> RequestBuffer(int requestedSampleCount, int requestedSignalCount);
    }
}
