namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// How a referenced file is refreshed from its storage (written new: the referenced-file services' refresh takes it).
    /// </summary>
    public enum RefreshMode
    {
        /// <summary>The file is read again only when its storage changed since it was loaded.</summary>
        RefreshIfNecessary
    }
}
