namespace NationalInstruments.Config.NetworkConfig.Models
{
	// These are ordered by importance, from left to right; i.e. if an item is 
	// both Connected and Saved it should be sorted as Connected
	internal enum NetworkIDSource
	{
		/// <summary>
		/// Lower value means higher priority when sorting, so a new member must be placed by
		/// importance.
		/// </summary>
		Connected = 0,
		Available,
		Saved,
		Other,
	}
}
