namespace NationalInstruments.DataManagement.Design 
{
	using NationalInstruments.Core;
	using NationalInstruments.DataManagement.SourceModel;
	using NationalInstruments.Design;
	using NationalInstruments.Editing;
	using NationalInstruments.ProjectExplorer;
	using NationalInstruments.Restricted.DataManagement.Design;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.DataTypes;
	using NationalInstruments.VI.Design;
	using System.Windows;
	using System.Collections.Generic;
	
	/// <summary>
	/// DataPaneItemVIDragDropService
	/// </summary>
	public class DataPaneItemVIDragDropService : ProjectItemDragDropDefaultService 
	{
		private static readonly string _cookieCategory = LocalizationHelpers.NotLocalized("DataDepotItemVIDragDropService");

		/// <inheritdoc />
		public override bool CanDrag()
		{
			// FirstOrDefault is used, so an envoy with no accessor yields null; a null
			// accessor is handled by the check below.
			var dataPaneItemAccessor = AssociatedEnvoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
			
			if (dataPaneItemAccessor?.DataElement == null)
				return false;

            // Data that is not file backed skips the size limit.
            var fileBackedData = dataPaneItemAccessor.DataElement.QueryService<IFileBackedData>().FirstOrDefault();
            if (fileBackedData != null && fileBackedData.FileSize > DataPaneItemDragDropService.LargestFileSizeAllowed)
                return false;          
            return dataPaneItemAccessor.DataElement.IsValidValue;
        }

		/// <inheritdoc />
		public override void OnDrag(IDataObject dragData)
		{
			// The base drag data is set before the merge scripts are added.
			base.OnDrag(dragData);
			
			// It is ok if no data item exists - just don't drag the placeholder.
			var qsePlaceholder = AssociatedEnvoy.QueryService<IDataPaneItemAccessor>();
			// Returning here leaves only the base drag data set.
			if (qsePlaceholder.First() == null)
				return;
			
			// Replay generation code to get the cookies needed to deserialize the merge script
			List<object> cookies = null;
			// Control cookies go into the jar before the control script is set on the drag data.
			var script = DataDepotVIHelpers.GetMergeScriptForItem(AssociatedEnvoy, DataDepotVIHelpers.MergeScriptPurpose.Control, out cookies);
			
			var cookieJar = Host.GetSharedExportedValue<ICookieJar>();
			if (cookieJar != null)
			{
				// Cookies from an earlier drag in this category are dropped before new ones are
				// added.
				cookieJar.TryClearCookiesInCategory(_cookieCategory);
				if (cookies != null)
					foreach (Cookie cookie in cookies) cookieJar.PutCookieInCategory(cookie, _cookieCategory);
			}
			dragData.SetData(VIDocument.FrontPanelDataFormat, script);

			// The out parameter is overwritten here, so from this point cookies holds only the
			// constant cookies.
			script = DataDepotVIHelpers.GetMergeScriptForItem(AssociatedEnvoy, DataDepotVIHelpers.MergeScriptPurpose.Constant, out cookies);
			dragData.SetData(VIDocument.BlockDiagramDataFormat, script);

			// Associate the previously added cookies with the resulting pasted block diagram elements.
			if (cookieJar != null)
				if (cookies != null)
					foreach (Cookie cookie in cookies) cookieJar.PutCookieInCategory(cookie, _cookieCategory);
		}
	}
}
