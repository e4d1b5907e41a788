using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This class stores the user related information.
    /// </summary>
    public class BrickServerRequestUserState
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public string Id {get;set;}

        /// <summary>
        /// Gets or sets the Ip address.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Constructor for the state object.
        /// </summary>
        /// <param name="ipAddress"></param>
        public BrickServerRequestUserState(string ipAddress)
        {
            // A new Guid is made for each instance, so two states built with the same IP address
            // still have different Ids.
            Id = System.Guid.NewGuid().ToString();
            // Stored exactly as passed in; null or empty values are not rejected.
            IPAddress = ipAddress;
        }
    }
}
