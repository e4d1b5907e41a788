namespace NationalInstruments.Config.Data
{
	using System.Windows;

	/// <summary>
	/// Represents any Panel that has children, which may include PropertyControls which can be updated (such as PropertyGrid).
	/// </summary>
	public interface IUpdatable
	{
		/// <summary>
		/// Refreshes this panel and the property controls among its children.
		/// </summary>
		void Update();
	}
}
