namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A designer whose control can flip its orientation (the copy 369 holds under NationalInstruments.Design.UI).
	/// </summary>
	internal interface IOrientationProvider
	{
		/// <summary>
		/// Flips the orientation from horizontal to vertical, or vice-versa.
		/// </summary>
		void InvertOrientation();
	}
}
