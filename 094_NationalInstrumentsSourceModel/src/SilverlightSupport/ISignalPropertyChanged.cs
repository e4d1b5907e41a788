namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Describes an object that can be told to raise a property change notification.
	/// </summary>
	public interface ISignalPropertyChanged
	{
		/// <summary>
		/// Raises the property change notification for the named property.
		/// </summary>
		/// <param name="name">Name of the property that changed.</param>
		void NotifyPropertyChanged(string name);
	}
}
