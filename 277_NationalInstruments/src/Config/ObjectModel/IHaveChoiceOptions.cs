namespace NationalInstruments.Config.ObjectModel
{
	/// <summary>
	/// Interface implemented by objects that have choice options.  This interface does
	/// not require these objects to serve as their own source of choice options.
	/// </summary>
	public interface IHaveChoiceOptions
	{
		/// <summary>
		/// Settable, so the options can be supplied from outside the implementing object.
		/// </summary>
		ChoiceOptionList ChoiceOptions { get; set; }
	}
}
