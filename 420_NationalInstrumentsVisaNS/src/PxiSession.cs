namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Provides a VISA session to a PXI/PXIe instrument.
    /// </summary>
    public class PxiSession : RegisterBasedSession
    {
        /// <summary>
        /// Passed to the base constructor as the expected resource type only when checkResourceType
        /// is true; null skips that check.
        /// </summary>
        private const string ResourceIdentifierName = "PXI ALRIREN";

        /// <summary>
        /// Opens a session to the resource; ResourceManager.Open creates sessions through this argument list.
        /// </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        /// <param name="checkResourceType">Whether the resource must be PXI ALRIREN.</param>
        public PxiSession(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType)
            : base(resourceName, accessMode, openTimeout, checkResourceType ? ResourceIdentifierName : null)
        {
        }
    }
}
