namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A dynamic property symbol that has an observer.
	/// </summary>
	internal interface IObservableDynamicPropertySymbol
	{
		/// <summary>
		/// Gets the observer.
		/// </summary>
		ISystemModelPropertyObserver Observer { get; }
	}
}
