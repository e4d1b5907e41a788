using NationalInstruments.Skyline.SkylineUtilities.WindowsObjects;

namespace NationalInstruments.Skyline.SkylineUtilities.Interfaces
{
    /// <summary>
    /// Provides an interface to create WindowsObject instances from objects existing on the local machine.
    /// </summary>
    public interface IWindowsObjectFactory
    {
        /// <summary>
        /// Gets the <see cref="WindowsObject"/> from the name of the object.
        /// </summary>
        /// <param name="name">The name of the object.</param>
        /// <returns>A <see cref="WindowsObject"/> with the given name; otherwise null.</returns>
        WindowsObject GetObjectFromName(string name);

        /// <summary>
        /// Gets the <see cref="WindowsObject"/> from the Windows SID of the object.
        /// </summary>
        /// <param name="sid">The SID of the object.</param>
        /// <returns>A <see cref="WindowsObject"/> with the given SID; otherwise null.</returns>
        WindowsObject GetObjectFromSid(string sid);
    }
}
