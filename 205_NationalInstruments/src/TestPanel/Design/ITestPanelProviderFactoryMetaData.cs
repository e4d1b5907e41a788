namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// MEF metadata used to match a factory to a node by its SpecificKind.
    /// </summary>
    public interface ITestPanelProviderFactoryMetaData
    {
        /// <summary>
        /// The specific kinds this export applies to. Used for <see cref="NationalInstruments.SourceModel.Element.SpecificKind"/>.
        /// </summary>
        string[] SpecificKinds { get; }
    }
}
