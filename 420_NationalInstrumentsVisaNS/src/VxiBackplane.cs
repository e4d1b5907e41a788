namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Provides a VISA session to a VXI mainframe backplane.
    /// </summary>
    public class VxiBackplane : Session
    {
        /// <summary>
        /// Passed to the base constructor as the expected resource type only when checkResourceType
        /// is true; null skips that check.
        /// </summary>
        private const string ResourceIdentifierName = "VXI BACKPLANE or GPIB-VXI BACKPLANE";

        /// <summary>
        /// Opens a session to the resource; ResourceManager.Open creates sessions through this argument list.
        /// </summary>
        /// <param name="resourceName">The name of the VISA resource to which the session will communicate.</param>
        /// <param name="accessMode">The access mode to open the resource with.</param>
        /// <param name="openTimeout">The maximum time, in milliseconds, to wait for a resource to open.</param>
        /// <param name="checkResourceType">Whether the resource must be VXI BACKPLANE or GPIB-VXI BACKPLANE.</param>
        public VxiBackplane(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType)
            : base(resourceName, accessMode, openTimeout, checkResourceType ? ResourceIdentifierName : null)
        {
        }
    }
}
