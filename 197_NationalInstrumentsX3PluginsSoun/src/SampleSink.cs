namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Delegate for writing out a sample to a stream
    /// </summary>
    /// <param name="b">The sample to write out</param>
    public delegate void SampleSink(byte b);

    /// <summary>
    /// Callback triggered when data is clear
    /// </summary>
    public delegate void OnDataClear();

    /// <summary>
    /// Callback which notifies when a sample arrives.
    /// </summary>
    /// <param name="sampleSize">Size of the arrived sample</param>
    public delegate void OnSampleArrive(int sampleSize);
}
