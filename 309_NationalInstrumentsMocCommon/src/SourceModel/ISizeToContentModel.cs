namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A model that may size itself to its content.
    /// </summary>
    public interface ISizeToContentModel
    {
        /// <summary>
        /// True when the model resizes to fit its content.
        /// </summary>
        bool SizeToContent { get; set; }
    }
}
