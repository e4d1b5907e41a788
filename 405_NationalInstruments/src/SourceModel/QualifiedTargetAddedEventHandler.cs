namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Handles the event raised when a qualified target is added.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void QualifiedTargetAddedEventHandler(object sender, QualifiedTargetAddedEventArgs e);
}
