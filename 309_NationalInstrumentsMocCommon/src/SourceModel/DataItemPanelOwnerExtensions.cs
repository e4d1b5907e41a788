using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
   /// <summary>
   /// Extension methods for IDataItemPanelOwner
   /// </summary>
   public static class DataItemPanelOwnerExtensions
   {
      /// <summary>
      /// Explicit get function to find the IDataItemPanelOwner.
      /// Use this instead of GetFirstAncestorAsInterfaceOrSelf.
      /// </summary>
      public static IDataItemPanelOwner GetDataItemPanelOwner(this Element child)
      {
         // A null element, a missing file or a definition of another type each give null.
         return child?.File?.MainDefinition as IDataItemPanelOwner;
      }
   }
}
