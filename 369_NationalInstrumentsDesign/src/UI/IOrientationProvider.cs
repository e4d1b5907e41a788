namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Provides a mechanism to have clients implement the IOrientationProvider interface.
	/// </summary>
	internal interface IOrientationProvider
	{
		/// <summary>
		/// Flips the orientation from horizontal to vertical, or vice-versa.
		/// </summary>
		void InvertOrientation();
	}
}
