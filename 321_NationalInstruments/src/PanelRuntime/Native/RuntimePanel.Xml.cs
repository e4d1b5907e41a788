using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// Reads the runtime front panel XML that the native target's compiler writes (the VI's runtime identity, its
   /// panel XAML, the data item map and the base64 BinaryFormatter image of each data item storage).
   /// </summary>
   public partial class RuntimePanel
   {
      /// <summary>
      /// Reads a runtime front panel XML.
      /// </summary>
      /// <returns>False when the text is no XML, its root is not the front panel element, or an index or storage
      /// does not read.</returns>
      /// <exception cref="RuntimePanelException">An element the XML needs is missing.</exception>
      private static bool TryParseFrontPanelXml(string frontPanelXml, out string runtimeIdentity, out string frontPanel,
         out Dictionary<string, int> dataItemMap, out INativeDataItemStorage[] dataItemStorageArray)
      {
         runtimeIdentity = null;
         frontPanel = null;
         dataItemMap = null;
         dataItemStorageArray = null;
         try
         {
            var root = XDocument.Parse(frontPanelXml).Root;
            if (root.Name != RuntimePanelCommon.FrontPanelXmlTag)
            {
               return false;
            }

            runtimeIdentity = GetXmlChildElement(root, RuntimePanelCommon.VIXmlTag).Value;
            frontPanel = GetXmlChildElement(root, RuntimePanelCommon.XamlXmlTag).Value;
            dataItemMap = GetXmlChildElement(root, RuntimePanelCommon.DataItemMapXmlTag)
               .Elements(RuntimePanelCommon.ItemXmlTag)
               .ToDictionary(
                  item => (string)item.Attribute(RuntimePanelCommon.NameXmlTag),
                  item => int.Parse((string)item.Attribute(RuntimePanelCommon.IndexXmlTag), RuntimePanelCommon.RuntimePanelCultureInfo));
            dataItemStorageArray = GetXmlChildElement(root, RuntimePanelCommon.DataItemsStorageXmlTag)
               .Elements(RuntimePanelCommon.ItemXmlTag)
               .Select(item => ReadDataItemStorage(item.Value))
               .ToArray();
            return true;
         }
         catch (Exception e) when (e is XmlException || e is FormatException || e is ArgumentException || e is SerializationException || e is InvalidCastException)
         {
            return false;
         }
      }

      private static INativeDataItemStorage ReadDataItemStorage(string base64Storage)
      {
         using (var stream = new MemoryStream(Convert.FromBase64String(base64Storage)))
         {
            return (INativeDataItemStorage)new BinaryFormatter().Deserialize(stream);
         }
      }
   }
}
