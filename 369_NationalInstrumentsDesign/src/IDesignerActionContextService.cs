using NationalInstruments.UI;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Defines an interface to be implemented by classes that provide designer action
	/// context service.
	/// </summary>
	internal interface IDesignerActionContextService
	{
		/// <summary>
		/// Gets the current context.
		/// </summary>
		object[] Context { get; }
	}
}
