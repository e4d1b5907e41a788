namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// An interface that will allow for the MessagePopup to use the application's error handler
    /// </summary>
    public interface IAppErrorHandlerState
    {
        /// <summary>
        /// Determines if the MessagePopup uses doesn't have a handle and uses the state configured app error handler
        /// </summary>
        bool UsingOtherHandler { get; set; }
    }
}
