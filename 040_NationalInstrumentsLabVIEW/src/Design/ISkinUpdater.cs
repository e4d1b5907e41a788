using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.LabVIEW.Design
{
	/// <summary>
	/// Interface to get skin info for the controls
	/// </summary>
	/// <remarks>
	/// Most controls require a style from the same dlls as controls.
	/// There is a mechanism in place that will pick up all the Resource Dictionaries in the projects dlls that can to be
	/// deployed with the app.
	/// </remarks>
	public interface ISkinUpdater
	{
		/// <summary>
		/// Register the skin used by the controls in a type
		/// </summary>
		/// <param name="t">Type whose controls need the skin.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
		void AddRequiredSkin(Type t);

		/// <summary>
		/// Update the skins based on the value of the skins value
		/// </summary>
		/// <param name="controlSkin">skin setting in diagram window</param>
		void UpdateSkins(string controlSkin);

		/// <summary>
		/// Check to see if the skins value is supported
		/// </summary>
		/// <param name="controlSkin">skin setting in diagram window</param>
		/// <param name="forSilverlight">check for silverlight control</param>
		/// <returns>True if silverlight controls and skins are available</returns>
		bool HasSkins(string controlSkin, bool forSilverlight);

		/// <summary>
		/// Returns the skins available
		/// </summary>
		/// <param name="controlSkin">skin setting in diagram window</param>
		/// <param name="forSilverlight">check for silverlight control</param>
		/// <returns>Names of the available skins</returns>
		IEnumerable<string> GetSkins(string controlSkin, bool forSilverlight);
	}
}
