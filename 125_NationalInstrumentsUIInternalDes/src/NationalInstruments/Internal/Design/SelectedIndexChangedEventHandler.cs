namespace NationalInstruments.Internal.Design
{
    /// <summary>
    /// Represents the method that handles SelectedIndexChanged events.
    /// </summary>
    internal delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);
}
