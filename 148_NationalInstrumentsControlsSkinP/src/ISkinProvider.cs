using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Controls.SkinProviders
{
	/// <summary>
	/// An Interface for an ISkinProvider that finds a control and provides its skin.
	/// </summary>
	public interface ISkinProvider
    {
		/// <summary>
		/// Returns the skin path for the given type in the direction specified
		/// The skin path points to a merged dictionary for a control type
		/// in a given direction
		/// </summary>
		/// <param name="t">The type of the control being requested</param>
		/// <param name="forSilverlight">Whether or not to provide the path for 
		/// silverlight or wpf</param>
		/// <returns>Path to the requeseted merged dictinary</returns>
        string SkinPathFromType(Type t, bool forSilverlight);
    }

	/// <summary>
	/// Metadata for an ISkinProvider.
	/// </summary>
	[MetadataViewImplementation(typeof(SkinProviderInfoImplementation))]
	public interface ISkinProviderInfo
	{
		/// <summary>
		/// Name of the skin provided.
		/// </summary>
		string SkinName { get; }
	}
}
