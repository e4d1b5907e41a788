using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// An object implementing IProvidePresentationResources provides a way for an object to return
	/// a re-assembled ResourceDictionary based upon a design type.
	/// </summary>
	public interface IProvidePresentationResources
	{
		/// <summary>
		/// Gets the resources fo the presentation
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		ResourceDictionary GetResources();

		/// <summary>
		/// Gets the application service resources.
		/// </summary>
		/// <returns>The application resources</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
		ResourceDictionary GetApplicationResources();
	}
}
