using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describe the scenarios in which a type notification is being raised
    /// </summary>
    public enum TypeNotificationAction
    {
        /// <summary>
        /// Indicates this notification is being sent as part of the generation of a new type representation (meaning that something
        /// has changed).  This is a good time to update any metadata regarding the type.  Do not use this to generate a new 
        /// TypeRepresentation 
        /// </summary>
        SignatureChange,

        /// <summary>
        /// Indicates this notification is being sent to an existing consumer after someone else (a third party) has attached as a new consumer.
        /// This notification is being sent to allow the consumer to update any metadata associated with the way that they leverage this type.  
        /// </summary>
        Add,

        /// <summary>
        /// Indicates that a consumer on this type has detached (meaning that the TypeRepresentation is no longer required).  If appropriate,
        /// the consumer should do any necessary maintenance, such as releasing references to unmanaged resources.  
        /// </summary>
        Remove
    }
}
