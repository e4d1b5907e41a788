using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.SelbeDor.Restricted
{
    /// <summary>
    /// There are privilege levels for all the revocable interfaces. The privilege levels have the following general order:<para/>
    /// None &lt; Monitor &lt; RevocableControl &lt; NonRevocableControl.<para/>
    /// By default, a client has no privilege to the resources on the server.
    /// </summary>
    /// <remarks>
    /// Monitor allows the client to see some but not all events related to the interface.<para/>
    /// RevocableControl allows the client to control the resources on the serve. When the server needs to give privilege to a more qualified client, this privilege is revoked from the client with RevocableControl privilege. 
    /// NonRevocableControl has the highest privilege on accessing the resources and will not be revoked by the server.
    /// </remarks>
    [Browsable(false),
    EditorBrowsable(EditorBrowsableState.Never)]
    public enum PrivilegeLevel
    {
        /// <summary>
        /// The client has no privilege to access the server resources.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        None,

        /// <summary>
        /// The client has Monitor privilege, which allows the client to see some but not all events related to the interface.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        Monitor,

        /// <summary>
        /// The client has RevocableControl privilege, which allows the client to control the resources on the server.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        RevocableControl,

        /// <summary>
        /// The client has NonRevocableControl privilege, which is the highest privilege on accessing the resources and will not be revoked by the server.
        /// </summary>
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        NonRevocableControl,
    }
}
