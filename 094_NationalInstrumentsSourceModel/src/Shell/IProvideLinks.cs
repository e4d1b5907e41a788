using System;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Interface to be implemented by model extensions that provide a way to return
	/// a Uri for a given string key.  Implemented at the ModuleDefinition level.
	/// </summary>
	public interface IProvideLinks
	{
		/// <summary>
		/// Occurs when the links for an extension are updated.
		/// </summary>
		event EventHandler LinksUpdated;

		/// <summary>
		/// Indicates whether the links are available.
		/// </summary>
		bool LinksAvailable { get; }

		/// <summary>
		/// Loads the links.
		/// </summary>
		/// <param name="dispatcher">Dispatcher to send the callback to. </param>
		/// <param name="loadComplete">Load complete.</param>
		void LoadLinks(Dispatcher dispatcher, Action<bool> loadComplete);

		/// <summary>
		/// Gets the link for a given link key. ME expects the implementer of this method
		/// to return a valid Uri always encoded under UTF-8.
		/// </summary>
		/// <param name="key">
		/// A string referring to the location the Uri points to.  This string is not case sensitive.
		/// An example of a case would be: HelpLink.
		/// </param>
		/// <returns>The Uri that points to where to go for that specified key.</returns>
		Uri GetLink(string key);

		/// <summary>
		/// A special link for integration with the help system provided by ME.  This should point to help
		/// for this extension with some sort of context if possible.
		/// </summary>
		Uri HelpLink { get; }
	}
}
