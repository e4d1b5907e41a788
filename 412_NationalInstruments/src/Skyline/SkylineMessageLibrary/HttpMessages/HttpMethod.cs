using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages
{
    /// <summary>
    /// Standard HTTP methods
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// The specified method is meant to retrieve data from the server.
        /// </summary>
        [EnumMember(Value = "GET")]
        Get,
        /// <summary>
        /// The specified method is meant to send data to the server, to update already existing data.
        /// </summary>
        [EnumMember(Value = "PUT")]
        Put,
        /// <summary>
        /// The specified method is meant to send data to the server, to add new data.
        /// </summary>
        [EnumMember(Value = "POST")]
        Post,
        /// <summary>
        /// The specified method is meant to delete data specified in the URL.
        /// </summary>
        [EnumMember(Value = "DELETE")]
        Delete,
        /// <summary>
        /// The specified method is meant to perform a partial update data.
        /// </summary>
        [EnumMember(Value = "PATCH")]
        Patch,
        /// <summary>
        /// The specified method is meant to request information about the communication options available
        /// </summary>
        [EnumMember(Value = "OPTIONS")]
        Options,
        /// <summary>
        /// The specified method is meant to request headers about the request url provided.
        /// </summary>
        [EnumMember(Value = "HEAD")]
        Head,
    }
}
