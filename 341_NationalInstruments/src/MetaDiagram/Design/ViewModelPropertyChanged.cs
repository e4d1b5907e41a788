namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Represents a delegate that can be passed into a method that listens for changes on an IViewModel implementation.
	/// </summary>
	public delegate void ViewModelPropertyChanged(string name);
}
