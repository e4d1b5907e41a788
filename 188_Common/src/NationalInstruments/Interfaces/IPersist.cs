namespace NationalInstruments.Interfaces
{
	/// <summary>
	/// Settings that are stored when the user accepts them, such as an options page.
	/// </summary>
	public interface IPersist
	{
		void Persist();
	}
}
