namespace NationalInstruments.Analysis
{
    /// <summary>
    /// Represents the method that will handle warnings raised by methods passed as a delegate to 
    /// this event.
    /// </summary>
    /// 
    /// <param name="sender">
    /// The source of the event.
    /// </param>
    /// 
    /// <param name="e">
    /// An object of type AnalysisWarningEventArgs that has information about the warning event.
    /// </param>
    public delegate void AnalysisWarningEventHandler(object sender, AnalysisWarningEventArgs e);
}
