namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A <see cref="DotGraphAnnotator"/> that does not shorten source ids.
    /// </summary>
    internal sealed class FullSourceIdsDotGraphAnnotator : DotGraphAnnotator
    {
        /// <inheritdoc />
        public override bool ShortenSourceIds
        {
            // Always false, which makes the dot output keep every source id at full length.
            get { return false; }
        }
    }
}
