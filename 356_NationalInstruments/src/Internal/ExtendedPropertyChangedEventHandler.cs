namespace NationalInstruments.Internal
{
    /// <summary>
    /// Event handler delegate for extended property change object implementers.
    /// </summary>
    /// <param name="sender">Object raising the event.</param>
    /// <param name="args">Arguments for extended property changes.</param>
    internal delegate void ExtendedPropertyChangedEventHandler(object sender, ExtendedPropertyChangedEventArgs args);
}
