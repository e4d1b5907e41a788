/*
 * Exposes fixed dialog and common label strings as static properties. Each getter only forwards to
 * a resource member and stores nothing. One property reads LanguageInvariantResources; all the
 * others read LocalizedStrings.
 */
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Some helper methods for dealing with resources for dialogs.
	/// </summary>
	public static class PublicResources
	{
		/// <summary>"NationalInstruments"</summary>
		public static string NationalInstruments
		{
			// Unlike every other property here, this one reads LanguageInvariantResources rather
			// than LocalizedStrings.
			get { return LanguageInvariantResources.NationalInstruments; }
		}

		/// <summary>[STRING NOT FOUND]</summary>
		public static string MissingStringResource
		{
			// Forwards to the LocalizerExtension entry, not to a CommonStrings entry like the
			// dialog labels below.
			get { return LocalizedStrings.LocalizerExtension_MissingString; }
		}

		/// <summary>"Abort"</summary>
		public static string DialogAbort
		{
			get { return LocalizedStrings.CommonStrings_Abort; }
		}

		/// <summary>"Cancel"</summary>
		public static string DialogCancel
		{
			get { return LocalizedStrings.CommonStrings_Cancel; }
		}

		/// <summary>"Continue"</summary>
		public static string DialogContinue
		{
			get { return LocalizedStrings.CommonStrings_Continue; }
		}

		/// <summary>"OK"</summary>
		public static string DialogOK
		{
			get { return LocalizedStrings.CommonStrings_OK; }
		}

		/// <summary>"Save"</summary>
		public static string DialogSave
		{
			get { return LocalizedStrings.CommonStrings_Save; }
		}

		/// <summary>"Close"</summary>
		public static string DialogClose
		{
			get { return LocalizedStrings.CommonStrings_Close; }
		}

		/// <summary>"Yes"</summary>
		public static string DialogYes
		{
			get { return LocalizedStrings.CommonStrings_Yes; }
		}

		/// <summary>"No"</summary>
		public static string DialogNo
		{
			get { return LocalizedStrings.CommonStrings_No; }
		}
	}
}
