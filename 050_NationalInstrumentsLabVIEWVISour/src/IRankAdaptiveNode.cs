namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Interface that marks a class as being rank adaptive. This information is used to determine broadcasting
    /// for array arguments
    /// </summary>
    public interface IRankAdaptiveNode
    {
        /// <summary>
        /// Gets and sets the rank of the block diagram node
        /// </summary>
        int Rank { get; set; }
    }
}
