namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The minion data that a minion-updated broadcast reports as changed.
    /// </summary>
    public enum UpdatableMinionProperty
    {
        Grains,
        PropertyBags,
        ConnectionInfo,
        Packages,
    }
}
