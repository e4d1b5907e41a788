namespace NationalInstruments.Design
{
    /// <summary>
    /// Represents the method that handles SelectedIndexChanged events.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A SelectedIndexChangedEventArgs that contains the event data.</param>
    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e); 
}
