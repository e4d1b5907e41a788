using NationalInstruments.DataTypes;

namespace NationalInstruments.UserDefinedRefnums.CommonModel
{
	/// <summary>
	/// Determines what kind of finalization should happen when the <see cref="UdrSession"/>
	/// is destroyed.
	/// </summary>
	/// <remarks>
	/// Note that clients will need to register their own CleanupModes initialization methods.
	/// </remarks>
	/// <seealso cref="UdrSessionCreator.RegisterDynamicInitializer"/>
	public enum CleanupMode
	{
        /// <summary>
        /// Ignores all registered dynamic initializers which were discovered and executes a 
        /// cleanup method selected by the user during destroy.
        /// </summary>
        /// <remarks>This had to stay negative -- see <see cref="DynamicInitializer.NoCleanupDescriptor"/>
        /// for more information.</remarks>
        NoCleanup = -1,

        /// <summary>
		/// Runs destructor on program exit.
		/// </summary>
		CleanupOnExit = 1,

		/// <summary>
		/// Doesn't delete the session until the VI is idle.  Commonly used for
		/// TestStand.
		/// </summary>
		CleanupOnIdleWithVI = 8
	}
}
