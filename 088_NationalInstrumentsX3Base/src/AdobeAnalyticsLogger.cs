using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Threading;
using com.omniture;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.Base
{
	[PartMetadata("ForRootCatalog", null)]
	[Export(typeof(AdobeAnalyticsLogger))]
	public class AdobeAnalyticsLogger
	{
		/// <summary>
		/// Report suite ids for the development builds; Track reports only to eduAccount or
		/// retailAccount.
		/// </summary>
		private const string eduDevAccount = "EDU_DEV_REPORT_SUITE_ID";
		private const string retailDevAccount = "RETAIL_DEV_REPORT_SUITE_ID";
		private const string eduAccount = "EDU_REPORT_SUITE_ID";
		private const string retailAccount = "RETAIL_REPORT_SUITE_ID";

		[Import]
		public ConfigTokens ConfigTokens { get; set; }
		
		/// <summary>
		/// The ids below are the page names and action names passed to Track; the analytics reports
		/// group data by these exact strings, so changing one splits its history.
		/// </summary>
		public static readonly string ConnectionActionId = "action.custom.connection";
		public static readonly string LobbyStateId = "Lobby";
		public static readonly string ProjectActionId = "action.custom.Project";
		public static readonly string LanguageSelectorActionId = "action.custom.language";
		public static readonly string HelpActionId = "action.custom.help";

		public static readonly string EditorStateId = "canvas";
		public static readonly string EditorBlockActionId = "action.code.block";
		public static readonly string EditorProgramActionId = "action.code.execution";

		public static readonly string MyBlockEditorStateId = "MyBlock";

		public static readonly string FirmwareUpdateStateId = "FirmwareUpdate";

		public static readonly string ImageEditorStateId = "ImageEditor";

		public static readonly string SoundEditorStateId = "SoundEditor";

		public static readonly string DataloggingStateId = "Datalogging";

		/// <summary>
		/// Sends one page view for the edition chosen by ConfigTokens.EducationVersion. Any failure
		/// is logged and swallowed so analytics can never break the caller.
		/// </summary>
		public void Track(string pageName, object rootLayoutObject)
		{
			try
			{
				// A fresh AppMeasurement is built for every call, so no state carries over between
				// tracked pages.
				AppMeasurement appMeasurement = new AppMeasurement
					{
						account = ConfigTokens.EducationVersion ? eduAccount : retailAccount,
						dc =  "d1",// note this is not documented anywhere but was found in the sample code.
						debugTracking = true,
						pageName = pageName
					};
				// The interface must be set before track() is called, because the measurement is
				// sent through the root layout object.
				appMeasurement.setInterface(rootLayoutObject);
				appMeasurement.track();
			}
			catch (Exception ex)
			{
				DebugLog.WriteLine("Error within AdobeAnalyticsLogger.Track - {0}",  ex.Message);
			}
		}

		/// <summary>
		/// Same as the other Track overload, but adds properties as extra variables to the sent
		/// call (the model's callers pass them by name, without a root layout object).
		/// </summary>
		public void Track(string pageName, object rootLayoutObject = null, Dictionary<string, object> properties = null)
		{
			try
			{
				AppMeasurement appMeasurement = new AppMeasurement
					{
						account = ConfigTokens.EducationVersion ? eduAccount : retailAccount,
						dc = "d1",// note this is not documented anywhere but was found in the sample code.
						debugTracking = true,
						pageName = pageName
					};
				appMeasurement.setInterface(rootLayoutObject);
				appMeasurement.track(properties);
			}
			catch (Exception ex)
			{
				DebugLog.WriteLine("Error within AdobeAnalyticsLogger.Track - {0}", ex.Message);
			}
		}
	}
}
