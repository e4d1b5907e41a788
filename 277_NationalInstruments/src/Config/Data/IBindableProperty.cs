namespace NationalInstruments.Config.Data
{
	using System;
	using System.Collections;

	/// <summary>
	/// The interface to data provided by an IDataProvider.
	/// </summary>
	public interface IBindableProperty
	{
		string Name { get; }
		Type Type { get; }

		bool IsReadonly { get; set; }

		object Value { get; set; }

		ICollection Choices { get; }
		object Minimum { get; }
		object Maximum { get; }

		/// <summary>
		/// Throws instead of returning a result when the value is not acceptable for this property.
		/// </summary>
		void ValidateAndThrow(object value);

		event EventHandler ValueChanged;
	}
}
