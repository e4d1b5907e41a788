namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Written new (its callers are the project explorer's deletes): whether a deleted file goes to the recycle bin.
    /// </summary>
    public enum RecycleOption
    {
        /// <summary>The file is deleted for good.</summary>
        DeletePermanently,

        /// <summary>The file goes to the recycle bin.</summary>
        SendToRecycleBin,
    }
}
