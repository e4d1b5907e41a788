namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Target
{
    /// <summary>
    /// Defines an event handler for a read completed event.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification = "Its Fine")]
    public delegate void ReadCompletedEventHandler(object sender, ReadCompletedEventArgs e);
}
