namespace NationalInstruments.Core
{
	/// <summary>
	/// A command visual factory that may create a label.
	/// </summary>
	public interface ILabeledCommandVisualFactory
	{
		/// <summary>
		/// Gets whether a label is created.
		/// </summary>
		bool? CreateLabel { get; }
	}
}
