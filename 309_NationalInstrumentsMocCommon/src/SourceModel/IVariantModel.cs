namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Interface for adding member to the variant model for two mode variant
    /// </summary>
    public interface IVariantModel
    {
        /// <summary>
        /// Boolean value to show as data is true or false
        /// </summary>
        bool ShowInnerType { get; set; }
        /// <summary>
        /// Boolean value for whether to recruit the data or not
        /// </summary>
        bool ShowData { get; set; }
    }
}
