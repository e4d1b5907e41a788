using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <inheritdoc />
   public class HtmlDataItemMap : IHtmlControlBindingMap
   {
      /// <summary>
      /// This map is null only on the shared no-mapping instance. Lookups check for null and return
      /// -1 in that case.
      /// </summary>
      readonly Dictionary<DataItem, int> _dataItemToDcoIndexMap;

      /// <summary>
      /// Initializes a new instance of the <see cref="HtmlDataItemMap"/> class.
      /// </summary>
      /// <param name="dataItems">The data items.</param>
      public HtmlDataItemMap(IEnumerable<DataItem> dataItems)
      {
         _dataItemToDcoIndexMap = SortableDataItemExtensions.CreateDataItemDcoIndexMap(dataItems);
      }

      private HtmlDataItemMap()
      {
      }

      /// <inheritdoc />
      public int IndexForBindingTarget(Content bindingTarget)
      {
         // The target must be a DataItem, or the cast throws InvalidCastException.
         return DcoIndexForDataItem((DataItem)bindingTarget);
      }
      
      /// <summary>
      /// Retrieves the DCO index for the specified data item.
      /// </summary>
      /// <param name="dataItem">The data item.</param>
      public int DcoIndexForDataItem(DataItem dataItem)
      {
         int dataCollectionIndex;
         // Unknown items and the no-mapping instance both give -1, so callers must treat -1 as not
         // mapped.
         return (_dataItemToDcoIndexMap != null && _dataItemToDcoIndexMap.TryGetValue(dataItem, out dataCollectionIndex))
                   ? dataCollectionIndex
                   : -1;
      }

      /// <summary>
      /// Use when no mapping is needed.
      /// </summary>
      public static readonly HtmlDataItemMap NoDataItemMapNeeded = new HtmlDataItemMap();
   }
}
