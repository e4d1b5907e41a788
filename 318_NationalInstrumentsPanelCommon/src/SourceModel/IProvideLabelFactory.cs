namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides access to an <see cref="ILabelModelFactory"/>.
    /// </summary>
    public interface IProvideLabelFactory
    {
        /// <summary>
        /// The <see cref="ILabelModelFactory"/> to access.
        /// </summary>
        ILabelModelFactory LabelModelFactory { get; }
    }
}
