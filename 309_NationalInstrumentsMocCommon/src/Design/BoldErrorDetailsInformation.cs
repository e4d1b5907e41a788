namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A bolded range of an error's details text: its start and its length (written new: ExplainErrorDialog names it).
    /// </summary>
    internal class BoldErrorDetailsInformation
    {
        /// <summary>
        /// Gets or sets the index of the first bold character.
        /// </summary>
        public int Start { get; set; }

        /// <summary>
        /// Gets or sets the number of bold characters.
        /// </summary>
        public int Length { get; set; }
    }
}
