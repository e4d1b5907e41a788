using System.Globalization;
using System.Threading;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// Element names used when the front panel XML is read at run time. Renaming one stops XML
   /// written with the old name from being read.
   /// </summary>
   public static class RuntimePanelCommon
   {
      /// <summary>
      /// Returns the culture that ought to be used for the automatic generation of
      /// strings for use at run-time.
      /// </summary>
      /// <remarks>
      /// Currently, the "Current UI Culture" is used because it reflects the LabVIEW UI setting.
      /// </remarks>
      public static CultureInfo RuntimePanelCultureInfo => Thread.CurrentThread.CurrentUICulture;

      // Package Run-time Elements Into an XML Context for Deserialization at Run-time
      public static readonly string FrontPanelXmlTag = "FrontPanel";
      public static readonly string VIXmlTag = "VI";
      public static readonly string XamlXmlTag = "XAML";
      public static readonly string ItemXmlTag = "Item";
      public static readonly string DataItemMapXmlTag = "DataItemMap";
      public static readonly string NameXmlTag = "Name";
      public static readonly string IndexXmlTag = "Index";
      public static readonly string DataItemsStorageXmlTag = "DataItemsStorage";
      public static readonly string IsBufferedXmlTag = "IsBuffered";
   }
}
