namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's help service.
    /// </summary>
    public interface IMsHelp
    {
        void DisplayTopicFromF1Keyword(string keyword);
    }
}
