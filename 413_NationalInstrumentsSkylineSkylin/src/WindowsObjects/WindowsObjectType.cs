namespace NationalInstruments.Skyline.SkylineUtilities.WindowsObjects
{
    /// <summary>
    /// Defines the kind of object from the Windows operating system.
    /// </summary>
    public enum WindowsObjectType
    {
        /// <summary>
        /// The object type is not currently defined.
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// The group object type.
        /// </summary>
        Group = 1,

        /// <summary>
        /// Any other object type.
        /// </summary>
        Other = 2,

        /// <summary>
        /// The user object type.
        /// </summary>
        User = 3
    }
}
