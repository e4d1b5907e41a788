using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// API for object that want to control whether they contribute to find and link results.
	/// </summary>
	public interface IDisallowFindAndLink
	{
		/// <summary>
		/// Whether the object contributes to find and link results.
		/// </summary>
		bool DisallowFindAndLink { get; set;}
	}
}
