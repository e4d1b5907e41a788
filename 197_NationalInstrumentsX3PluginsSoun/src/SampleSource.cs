namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Delegate for directly pulling in sample data
    /// </summary>
    /// <returns>The next available sample in the source</returns>
    public delegate int SampleSource();
}
