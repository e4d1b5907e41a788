namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The service of an envoy that acts before its project closes, and can keep it open (written new from its
    /// implementers: the data pane asks whether to close while a recording runs).
    /// </summary>
    public interface IPreProjectCloseService
    {
        /// <summary>
        /// Acts before the project closes.
        /// </summary>
        /// <param name="allowPrompts">Whether the user may be asked.</param>
        /// <returns>Whether the close is canceled.</returns>
        bool PerformPreCloseAction(bool allowPrompts);
    }
}
