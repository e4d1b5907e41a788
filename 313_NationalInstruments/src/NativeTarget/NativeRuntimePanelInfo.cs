/*
 * Packs a panel's runtime identity, front panel text, data item name-to-index map and data item
 * storage objects into one indented XML string, built once in the constructor. The root element
 * holds, in order, the identity, the front panel, a map element with one item per map entry, and a
 * storage element with one item per storage object. Each storage object is binary-serialized and
 * written as base64 text, so whatever reads it back must reverse both steps in that order. Both
 * properties are set only in the constructor.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using NationalInstruments.PanelRuntime.Native;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Contains a front panel XML and my runtime identity.  Part of the GetCompilerResultsCallback code.
    /// </summary>
    public class NativeRuntimePanelInfo : INativeRuntimePanelInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="runtimeIdentity">runtime identity</param>
        /// <param name="frontPanel">front panel</param>
        /// <param name="dataItemMap">Data item index map</param>
        /// <param name="dataItemsStorageArray">RTE data item storage array</param>
        public NativeRuntimePanelInfo(string runtimeIdentity, string frontPanel, Dictionary<string, int> dataItemMap, INativeDataItemStorage[] dataItemsStorageArray)
        {
            // Only the identity is checked. A null map or storage array still yields its element,
            // left empty.
            Verifier.VerifyArgumentIsNotNull(runtimeIdentity, nameof(runtimeIdentity));

            // The XML is built before the identity is stored, so an exception while building
            // leaves no object at all.
            FrontPanelXml = BuildFrontPanelXml(runtimeIdentity, frontPanel, dataItemMap, dataItemsStorageArray);
            RuntimeIdentity = runtimeIdentity;
        }

        /// <summary> My front panel XML </summary>
        public string FrontPanelXml { get; private set; }

        /// <summary> My runtime identity, as a string </summary>
        public string RuntimeIdentity { get; private set; }

        /// <summary>
        /// Package front panel, data item map and storage blobs to XML format which can be parsed later.
        /// </summary>
        private static string BuildFrontPanelXml(string runtimeIdentity, string frontPanel, Dictionary<string, int> dataItemMap, INativeDataItemStorage[] dataItemsStorageArray)
        {
            StringWriter stringWriter = new StringWriter(RuntimePanelCommon.RuntimePanelCultureInfo);
            XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter);
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartElement(RuntimePanelCommon.FrontPanelXmlTag);
            xmlWriter.WriteElementString(RuntimePanelCommon.VIXmlTag, runtimeIdentity);
            xmlWriter.WriteElementString(RuntimePanelCommon.XamlXmlTag, frontPanel);

            xmlWriter.WriteStartElement(RuntimePanelCommon.DataItemMapXmlTag);
            if (dataItemMap != null)
            {
                foreach (var dataItemMapEntry in dataItemMap)
                {
                    xmlWriter.WriteStartElement(RuntimePanelCommon.ItemXmlTag);
                    xmlWriter.WriteAttributeString(RuntimePanelCommon.NameXmlTag, dataItemMapEntry.Key);
                    // The index is written with the panel culture rather than the invariant one,
                    // so a reader must parse it with that same culture.
                    xmlWriter.WriteAttributeString(RuntimePanelCommon.IndexXmlTag, dataItemMapEntry.Value.ToString(RuntimePanelCommon.RuntimePanelCultureInfo));
                    xmlWriter.WriteEndElement();
                }
            }

            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement(RuntimePanelCommon.DataItemsStorageXmlTag);
            if (dataItemsStorageArray != null)
            {
                foreach (INativeDataItemStorage storageItem in dataItemsStorageArray)
                {
                    xmlWriter.WriteStartElement(RuntimePanelCommon.ItemXmlTag);
                    // The flag is written with the invariant culture, which gives "True" or
                    // "False".
                    xmlWriter.WriteAttributeString(RuntimePanelCommon.IsBufferedXmlTag, storageItem.IsBuffered.ToString(CultureInfo.InvariantCulture));
                    using (MemoryStream stream = new MemoryStream())
                    {
                        BinaryFormatter serializer = new BinaryFormatter();
                        serializer.Serialize(stream, storageItem);
                        // GetBuffer returns the stream's whole internal array, which can be longer
                        // than the data. Passing Length keeps only the written bytes: with 100
                        // bytes written into a 256-byte array, only those 100 are encoded.
                        string base64String = System.Convert.ToBase64String(stream.GetBuffer(), 0, (int)stream.Length);
                        xmlWriter.WriteString(base64String);
                    }

                    xmlWriter.WriteEndElement();
                }
            }

            // The first call closes the storage element and the second closes the root element, so
            // the string below is complete XML.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndElement();

            return stringWriter.ToString();
        }
    }
}
