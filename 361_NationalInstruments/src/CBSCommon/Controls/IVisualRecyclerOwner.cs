namespace NationalInstruments.CBSCommon.Controls
{
	/// <summary>
	/// Interface for an owner of visuals which must be recycled when they are no longer shown.
	/// </summary>
	public interface IVisualRecyclerOwner
	{
		/// <summary>
		/// Recycles the visuals created by this owner.
		/// </summary>
		void CleanUp();
	}
}
