using NationalInstruments.Config.Data;
using System.Globalization;
using System.Resources;

namespace NationalInstruments.Config.ObjectModel
{
	/// <summary>
	/// Interface for source of localization information
	/// </summary>
	public interface ILocalizationSource
	{
		/// <summary>
		/// Gets the localization resource owner
		/// </summary>
		ResourceManager ResourceManager { get; }

		/// <summary>
		/// Gets culture using when retrieving localized resources
		/// </summary>
		CultureInfo Culture { get; }
	}
}
