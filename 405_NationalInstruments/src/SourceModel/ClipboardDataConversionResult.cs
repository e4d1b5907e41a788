namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the result of converting clipboard data for a paste, as 318's
    // PanelConvertClipboardDataHelper, 351's VIClipboardDataConverterServiceBase and 238's DspDiagramControl make it.

    /// <summary>The result of converting clipboard data: the merge script to paste, or the reason it can't be pasted.</summary>
    public class ClipboardDataConversionResult
    {
        /// <summary>Initializes a new instance of the <see cref="ClipboardDataConversionResult"/> class.</summary>
        /// <param name="mergeScript">The merge script to paste, or null when the data can't be pasted.</param>
        /// <param name="errorMessage">The reason the data can't be pasted, or null.</param>
        public ClipboardDataConversionResult(MergeScript mergeScript, string errorMessage)
        {
            MergeScript = mergeScript;
            ErrorMessage = errorMessage;
        }

        /// <summary>Gets the merge script to paste.</summary>
        public MergeScript MergeScript { get; }

        /// <summary>Gets the reason the data can't be pasted.</summary>
        public string ErrorMessage { get; }
    }
}
