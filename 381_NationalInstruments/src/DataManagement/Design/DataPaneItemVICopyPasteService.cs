namespace NationalInstruments.DataManagement.Design 
{
	using System.Collections.Generic;
	using NationalInstruments.Core;
	using NationalInstruments.DataManagement.SourceModel;
	using NationalInstruments.Design;
	using NationalInstruments.DesignCore;
	using NationalInstruments.Editing;
	using NationalInstruments.NetworkVariable;
	using NationalInstruments.ProjectExplorer;
	using NationalInstruments.Restricted.DataManagement.Design;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.VI.Design;
	
	/// <summary>
	/// CopyPasteService for Indicator Data Pane Items 
	/// </summary>
	public partial class DataPaneItemVICopyPasteService : EnvoyService, IDataPaneItemCopyPasteService, IProjectCopyPasteSupport
	{
		private static readonly string _cookieCategory = LocalizationHelpers.NotLocalized("DataDepotItemVICopyPasteService");
		/// <inheritdoc />
		public bool CanCopy()
		{
			// We can only copy data if the item can be treated as data, has a data
			// element and its file is not too large.
            var itemInfo = DataDepotHelpers.ItemInfoOrNull(AssociatedEnvoy);
            // The null check must come first because ItemInfo is only called after ItemInfoOrNull
            // succeeded.
            return (itemInfo != null) 
                && (itemInfo.CanTreatAsData)
                && (itemInfo.DataElement != null) 
                && (DataDepotHelpers.ItemInfo(AssociatedEnvoy).TDMSFileSize < 
                    DataPaneItemDragDropService.LargestFileSizeAllowed);
		}
		
		/// <inheritdoc />
		public bool CanCut()
		{
			// Data pane items are read-only here: they can be copied out but never cut.
			return false;
		}
		
		/// <inheritdoc />
		public bool CanPaste()
		{
			return false;
		}

        /// <inheritdoc />
        public void OnCopy()
        {
            List<object> controlCookies;

            // Both lists are filled by the out parameters before the cookies are put in the jar.
            List<object> constantCookies = null;
            var snippets = new[]
            {
                DataDepotVIHelpers.GetMergeScriptForItem(AssociatedEnvoy, DataDepotVIHelpers.MergeScriptPurpose.Control,
                    out controlCookies),
                DataDepotVIHelpers.GetMergeScriptForItem(AssociatedEnvoy, DataDepotVIHelpers.MergeScriptPurpose.Constant,
                    out constantCookies),
            };

            // This order must match the contents array: front panel script, block diagram script,
            // envoy ID.
            var dataFormats = new[]
            {
                VIDocument.FrontPanelDataFormat,
                LocalizationHelpers.NotLocalized(VIDocument.BlockDiagramDataFormat),
                LocalizationHelpers.NotLocalized("DataEnvoyID")
            };


            // Cookies are an in-process construct.  If cookies are present, add them.
            var cookieJar = Host.GetSharedExportedValue<ICookieJar>();
            if (cookieJar != null)
            {
                // Clearing first drops cookies from an earlier copy so they cannot pair with this
                // clipboard.
                cookieJar.TryClearCookiesInCategory(_cookieCategory);
                if (controlCookies != null)
                    foreach (Cookie cookie in controlCookies) cookieJar.PutCookieInCategory(cookie, _cookieCategory);
                if (constantCookies != null)
                    foreach (Cookie cookie in constantCookies) cookieJar.PutCookieInCategory(cookie, _cookieCategory);
            }

            var contents = new object[]
            {
                // Pasties on-disk representation is the copy/paste script.
                snippets[0],
                snippets[1],
                AssociatedEnvoy.Identifier // Signal that this string is envoy-data rather than a QSE.
            };

            // All three formats are set in one call so a paste target can choose the format it
            // accepts.
            PlatformClipboard.SetData(dataFormats, contents);
        }
	}
}
