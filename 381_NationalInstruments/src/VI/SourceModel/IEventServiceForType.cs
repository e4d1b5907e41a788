using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An implementor object knows about the events of a certain type, both with respect to content and presentation.
    /// </summary>
    public interface IEventServiceForType
    {
        /// <summary>
        /// The name of the event corresponding to the specified identifier, formatted in the specified way.
        /// </summary>
        string GetEventName(String eventIdentifier, FieldNameFormat fieldNameFormat);
        /// <summary>
        /// The name of the parameter of the event corresponding to the specified identifier, 
        /// formatted in the specified way.
        /// </summary>
        string GetEventParameterName(String eventIdentifier, String eventParameterIdentifier, FieldNameFormat fieldNameFormat);
        /// <summary>
        /// Context help for the event of the specified type.
        /// </summary>
        string GetEventContextHelp(String eventIdentifier);
        /// <summary>
        /// Context help for the parameter of the specified event.
        /// </summary>
        string GetEventParameterContextHelp(String eventIdentifier, String eventParameterIdentifier);
        /// <summary>
        /// The help Id of the event
        /// </summary>
        string GetEventHelpId(String eventIdentifier);
        /// <summary>
        /// The help Id of the event parameter
        /// </summary>
        string GetEventParameterHelpId(String eventIdentifier, String eventParameterIdentifier);
    }
}
