using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implementations of IEventServiceFactory need to return something that implements IEventServiceForType.
    /// This method does not need to be associated with a ValriTor, so it may be useful in the future for other
    /// features such as G "As if" variants, version numbers, etc.
    /// </summary>
    public interface IEventServiceForType
    {
        /// <summary>
        /// Get the name of the event
        /// </summary>
        /// <param name="eventIdentifier">The Event identifier</param>
        /// <param name="fieldNameFormat">The case of the field names.</param>
        /// <returns></returns>
        string GetEventName(string eventIdentifier, FieldNameFormat fieldNameFormat);
        /// <summary>
        /// Get the name of the event parameter
        /// </summary>
        /// <param name="eventIdentifier">The Event identifier</param>
        /// <param name="eventParameterIdentifier">The EventParameter identifier</param>
        /// <param name="fieldNameFormat">The case of the field names.</param>
        /// <returns></returns>
        string GetEventParameterName(string eventIdentifier, string eventParameterIdentifier, FieldNameFormat fieldNameFormat);
        /// <summary>
        /// Get the context help relating to an event
        /// </summary>
        /// <param name="eventIdentifier">The event identifier</param>
        /// <returns>Context help related to an event</returns>
        string GetEventContextHelp(string eventIdentifier);
        /// <summary>
        /// Get the context help relating to a method parameter
        /// </summary>
        /// <param name="eventIdentifier">The event identifier</param>
        /// <param name="eventParameterIdentifier">The event parameter identifier</param>
        /// <returns>Context help related to an event parameter</returns>
        string GetEventParameterContextHelp(string eventIdentifier, string eventParameterIdentifier);
        /// <summary>
        /// Get the help id relating to an event
        /// </summary>
        /// <param name="eventIdentifier">The event identifier</param>
        /// <returns>Help Id related to an event</returns>
        string GetEventHelpId(string eventIdentifier);
        /// <summary>
        /// Get the help id relating to a method parameter
        /// </summary>
        /// <param name="eventIdentifier">The event identifier</param>
        /// <param name="eventParameterIdentifier">The event parameter identifier</param>
        /// <returns>Help id related to an event parameter</returns>
        string GetEventParameterHelpId(string eventIdentifier, string eventParameterIdentifier);
    }
}
