namespace NationalInstruments.VI.SourceModel
{
    // Written new: an array node whose index terminals follow the rank (number of dimensions) of its array (Array
    // Index, Insert Into Array, Delete From Array, Replace Array Subset, Array Subset, the in-place element posers); the
    // rank view model reads and sets it.
    public interface IRankAdaptiveNode
    {
        /// <summary>Gets or sets the number of dimensions the node's index terminals are made for.</summary>
        int Rank { get; set; }
    }
}
