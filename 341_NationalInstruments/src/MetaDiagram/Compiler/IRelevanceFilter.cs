namespace NationalInstruments.MetaDiagram.Compiler
{
	/// <summary>
	/// Allows you to filter some set of objects based on whether or not they are relevant to a given build specification..
	/// </summary>
	/// <typeparam name="T">The type that the filter supports.</typeparam>
	internal interface IRelevanceFilter<T>
	{
		/// <summary>
		/// Determines whether or not the specified value is relevant to a given build specification.
		/// </summary>
		/// <param name="value">The value.</param>
		bool IsRelevant(T value);
	}
}
