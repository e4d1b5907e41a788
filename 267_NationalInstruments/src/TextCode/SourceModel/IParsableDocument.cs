namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Describes methods used by the editor to parse content after the intial change.
    /// </summary>
    public interface IParsableDocument
    {
        /// <summary>
        /// After the initial change request, try to add more text changes to the request.
        /// The framework will get this called every so often when text changed are made. 
        /// The frameowrk asks the question "Is text being modified?"
        /// </summary>
        void QueueParseRequest();        
    }
}
