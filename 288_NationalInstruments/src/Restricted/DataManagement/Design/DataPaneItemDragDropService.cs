/*
 * Lets a data pane item be dragged only when its item info exists and can be treated as data, and
 * fills the drag payload from the item's first IDataPaneItemAccessor service. The name is set
 * first and the identifier last, around a size check. Below the size limit, the type and value are
 * added. If the file is too large, or reading the value throws, a localized message is registered
 * under one fixed key, and that key is put into the payload with null data.
 */
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Override of the drag drop service for data pane items. Currently just accommodates the drop type of data pane items
    /// too.
    /// </summary>
    public class DataPaneItemDragDropService : ProjectItemDragDropDefaultService
    {
        /// <summary>
        /// Size in bytes of the largest TDMS file we will allow dragging onto a diagram.
        /// </summary>
        public static readonly ulong LargestFileSizeAllowed = 50 * (ulong)Math.Pow(2, 20);

        /// <inheritdoc />
        public override bool CanDrag()
        {
            var tdmsBaseProjectItemInfo = AssociatedEnvoy.GetDataPaneItemInfo();
            return tdmsBaseProjectItemInfo != null && tdmsBaseProjectItemInfo.CanTreatAsData;
        }

        /// <inheritdoc />
        public override void OnDrag(IDataObject dragData)
        {
            base.OnDrag(dragData);
            var errorMessageKey = "DataPaneItemDragDropErrorMessageKey";

            // Only the first accessor is used; if there is none, the assertion logs it and the
            // next line then dereferences null.
            var service = AssociatedEnvoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
            NationalInstruments.Core.Log.AssertIsNotNull(2252988549, service, nameof(service));
            dragData.SetData(DataDragDropHelper.NameFormatString, service.DataElement.Name);
            // The limit is 50 × 2^20 = 52,428,800 bytes, and the test is strict, so a file of
            // exactly that size takes the too-large branch.
            if (AssociatedEnvoy.GetDataPaneItemInfo().TDMSFileSize < LargestFileSizeAllowed)
            {
                dragData.SetData(DataDragDropHelper.TypeFormatString, service.DataElement.DataType);
                try
                {
                    // The type is already in the payload when this throws, so a failed load leaves
                    // the type without a value.
                    dragData.SetData(DataDragDropHelper.ValueFormatString, service.DataElement.Value);
                }
                catch (ArgumentException)
                {
                    ShowAndRegisterDataLoadError(dragData, errorMessageKey, null);
                }
                catch (NationalInstruments.Core.NIErrorException ex)
                {
                    ShowAndRegisterDataLoadError(dragData, errorMessageKey, ex.Message);
                }
            }
            else
            {
                ClipboardFormatHelper.RegisterClipboardErrorMessage(errorMessageKey, LocalizedStrings.TooLargeDragDropErrorMessage);
                dragData.SetData(errorMessageKey, null);
            }
            dragData.SetData(DataDragDropHelper.IdentifierFormatString, service.Identifier);
        }

        /// <summary>
        /// Both catch clauses share this: an ArgumentException passes no detail, while an
        /// NIErrorException passes its own message to the error display.
        /// </summary>
        private void ShowAndRegisterDataLoadError(IDataObject dragData, string errorMessageKey, string errorMessage)
        {
            DataLoadHelper.ShowDataLoadError(errorMessage);
            ClipboardFormatHelper.RegisterClipboardErrorMessage(errorMessageKey, LocalizedStrings.ErrorLoadingDataMessage);
            dragData.SetData(errorMessageKey, null);
        }
    }
}
