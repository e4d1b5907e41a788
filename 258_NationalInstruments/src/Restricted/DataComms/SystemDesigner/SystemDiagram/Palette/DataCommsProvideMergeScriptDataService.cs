using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.SharedResourceCollections.SourceModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Base class that knows how to provide source model merge script data, specifically for Data comms.
    /// </summary>
    internal abstract class DataCommsProvideMergeScriptDataService : ProcessBackedEnvoyService, IProvideMergeScriptData
    {
        internal const int IONameConstantUndockedHeight = 30;
        internal const int IONameConstantUndockedWidth = 240;
        /// <summary>
        /// These IDs only need to be unique within one script, but they cross-reference each other:
        /// label 17 attaches to 16, and wire 18 joins 16 to 19. Changing one means changing every
        /// place that refers to it.
        /// </summary>
        private const string NameConstantID = "16";
        private const string LabelID = "17";
        private const string WireID = "18";
        private const string TagReadNodeID = "19";
        private const string TagReadNodeName = "TagRead";
        private const string TagReadNodeBounds = "40 0 40 40";

        /// <summary>
        /// Every script is tagged with the VI diagram clipboard format and the palette identifier
        /// "Diagram". The palette service keeps only scripts whose identifier equals the palette
        /// name, so these appear only on a palette named "Diagram".
        /// </summary>
        public virtual IEnumerable<MergeScriptData> MergeScriptData
        {
            get
            {
                return from s in GetMergeScripts() select new MergeScriptData(s, VIDiagramControl.ClipboardDataFormat, "Diagram");
            }
        }

        public virtual Task<IEnumerable<MergeScriptData>> GetFilteredMergeScriptsAsync(IMergeScriptFilter filter)
        {
            return ProvideMergeScriptDataHelpers.GetFilteredMergeScriptsAsync(MergeScriptData, filter);
        }

        /// <summary>
        /// A protected virtual method that gets all the different merge scripts supported by this variable type.
        /// </summary>
        protected virtual IEnumerable<string> GetMergeScripts()
        {
            // The Alias name of the variable can always be a valid unique LabVIEW name. So appending it just works.
            QualifiedName prefixName = QualifiedName.Parse(SharedResourceCollectionUtilities.GetMergeItemPrefixForSharedResource(AssociatedEnvoy));
            // The alias becomes the last segment of the resource's merge item prefix, and the
            // result is encoded before it goes into the script.
            prefixName = prefixName.Add(Content.AliasName);
            var prefixNameEncoded = prefixName.ToEncodedString();

            // There is exactly one script per resource, typed with whatever data type the subclass
            // builds.
            yield return GenerateMergeScript(GetResourceDataType(), prefixNameEncoded);
        }

        /// <summary>
        /// Given the ValriTor and the merge script path, this creates the actual merge script that gets sent to LabVIEW NXG.
        /// </summary>
        /// <param name="type">The Datatype associated with the resource</param>
        /// <param name="name">The name of the resource (as defined by the merge script path)</param>
        /// <returns>The complete merge script that can be dropped on LabVIEW NXG</returns>
        protected string GenerateMergeScript(ValriTor type, string name)
        {
            // The invariant culture keeps number formatting in the XML independent of the user's
            // locale.
            using (var stringwriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = XmlExtensions.CreatePersistenceWriter(stringwriter))
                {
                    // The root declares the moc prefix. The moc elements below are written with a
                    // null namespace, so that prefix must already be in scope when they are
                    // written.
                    writer.WriteStartElement("MergeScript", "http://www.vendor.example/PlatformFramework");
                    writer.WriteAttributeString("xmlns", "datacomms", null, "http://www.vendor.example/LabVIEW.DataComms");
                    writer.WriteAttributeString("xmlns", "moc", null, "http://www.vendor.example/MocCommon");

                    GetObjectMergeItem(writer, LabelID, GetDatatypeId(type), name);
                    // The label points back at the name constant (ID 16), while the constant names
                    // this label as its Label. Both IDs must stay in step.
                    GetLabelMergeItem(writer, LabelID, NameConstantID, UserVisibleResourceName);

                    // The TagRead node is dropped together with the constant so that the dropped
                    // item is already wired up.
                    GetSourceModelNodeMergeItem(writer, TagReadNodeName, TagReadNodeID, TagReadNodeBounds, "http://www.vendor.example/LabVIEW.DataComms");

                    // This writes Joints such as "N(16:Out) N(19:<reference-in terminal>)",
                    // connecting the constant's output to the TagRead node's reference input.
                    GetWireMergeItem(writer, NameConstantID, "Out", TagReadNodeID, TagBaseNode.ReferenceInTerminalName);

                    // No data type table follows: the constant's DataType attribute holds the type itself
                    // (GetDatatypeId), the form the data type serializer reads.

                    writer.WriteEndElement();
                }

                var xml = stringwriter.ToString();
                // This removes the XML declaration. StringWriter reports UTF-16, so the writer's
                // declaration names utf-16. The cut assumes the output starts with exactly this
                // text.
                return xml.Substring("<?xml version=\"1.0\" encoding=\"utf-16\"?>".Length);
            }
        }

        private void GetSourceModelNodeMergeItem(XmlWriter writer, string sourceModelNodeName, string nodeID, string sourceModelNodeBounds, string namespaceName)
        {
            // Create an MergeItem for the SourceModelNodes
            writer.WriteStartElement("MergeItem");
            writer.WriteAttributeString("Path", ".");
            writer.WriteStartElement(sourceModelNodeName, namespaceName);
            writer.WriteAttributeString("Id", nodeID);
            writer.WriteAttributeString("Bounds", sourceModelNodeBounds);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        private void GetWireMergeItem(XmlWriter writer, string outputID, string outputTerminalName, string inputID, string inputTerminalName)
        {
            // Create an MergeItem for the Wire connecting the two ans id joints keeping in mind the Line format in LabVIEW NXG
            writer.WriteStartElement("MergeItem");
            writer.WriteStartElement("Wire");
            // The connecting wire is hidden, so the user sees only the constant and the node.
            writer.WriteAttributeString("Facade", "WireInvisibleFacade");
            writer.WriteAttributeString("Id", WireID);
            writer.WriteAttributeString("Joints", "N(" + outputID + ":" + outputTerminalName + ") N(" + inputID + ":" + inputTerminalName + ")");
            writer.WriteAttributeString("Visible", "False");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Generates the MOC merge script item for a DataComms owner Nameconstant.
        /// </summary>
        /// <param name="writer">The XML writer used to write the merge script.</param>
        /// <param name="labelID">The ID of the attached NodeLabel used to show the type of the Locked item.</param>
        /// <param name="typeId">The datatype ID of the name constant.</param>
        protected virtual void GetObjectMergeItem(XmlWriter writer, string labelID, string typeId, string name)
        {
            writer.WriteStartElement("MergeItem");
            writer.WriteStartElement("moc", "IONameConstant", null);
            writer.WriteAttributeString("DataType", typeId);
            writer.WriteAttributeString("Facade", "DockedConstantFacade");
            writer.WriteAttributeString("UdrNamespace", "DataComms");
            writer.WriteAttributeString("UdrClass", GetResourceUdrClass());
            writer.WriteAttributeString("Label", labelID);
            writer.WriteAttributeString("Id", NameConstantID);

            writer.WriteStartElement("moc", "IONameConstantBehavior", null);
            writer.WriteEndElement();

            writer.WriteStartElement("p.Data");
            // The encoded name is written wrapped in double quotes; a name abc becomes "abc".
            writer.WriteValue("\"" + name + "\"");
            writer.WriteEndElement();

            writer.WriteStartElement("moc", "DockedConstantFacade", null);
            writer.WriteAttributeString("UndockedSize", string.Format(CultureInfo.InvariantCulture, "{0} {1}", IONameConstantUndockedWidth, IONameConstantUndockedHeight));
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the merge script element for the LabelMergeItem.
        /// </summary>
        /// <param name="writer">The XML writer used to write the merge script.</param>
        /// <param name="labelID">The ID of the attached NodeLabel.</param>
        /// <param name="attachmentID"> The ID of the element being attached by the NodeLabel.</param>
        /// <param name="userVisibleResourceType">The type of resource.</param>
        private void GetLabelMergeItem(XmlWriter writer, string labelID, string attachementID, string userVisibleResourceType)
        {
            writer.WriteStartElement("MergeItem");
            writer.WriteStartElement("NodeLabel");
            writer.WriteAttributeString("Id", labelID);
            writer.WriteAttributeString("AttachedTo", attachementID);
            // The label only stores the resource name and is not shown.
            writer.WriteAttributeString("Visible", "False");
            writer.WriteStartElement("p.Text");
            writer.WriteValue(userVisibleResourceType);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the datatype element for the given datatype.
        /// </summary>
        /// <param name="writer">The XML writer used to write the merge script.</param>
        /// <param name="type">The datatype for which to define the merge script.</param>
        protected void GetDatatypeMergeItem(XmlWriter writer, ValriTor type)
        {
            writer.WriteStartElement("MergeItem");
            writer.WriteAttributeString("Path", ".");
            writer.WriteStartElement("DataTypeReferenceTable");
            writer.WriteAttributeString("xmlns", "vi", null, "http://www.vendor.example/PlatformFramework");
            GetDetailedDataType(writer, type);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Creates the XML writer element given the writer and type
        /// </summary>
        protected void GetDetailedDataType(XmlWriter writer, ValriTor type)
        {
            // The type is written as a TypeReference child that carries the same type ID the
            // constant uses.
            writer.WriteStartElement("p.TypeReference");
            writer.WriteAttributeString("TypeId", GetDatatypeId(type));
            // The generator is disposed before the TypeReference element is closed, so everything
            // it wrote stays inside that element.
            using (var tc = new ValriTorXmlGeneratorWalker(writer, type.Factory))
            {
                type.AcceptVisitor(tc);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the text that names the given type in the merge script: the type written whole in its XML form, as the
        /// data type serializer writes and reads a DataType attribute (this tree keeps no data type reference table).
        /// </summary>
        protected string GetDatatypeId(ValriTor type)
        {
            var xml = new System.Text.StringBuilder();
            using (var typeWriter = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var generator = new ValriTorXmlGeneratorWalker(typeWriter, type.Factory))
            {
                type.AcceptVisitor(generator);
            }
            return xml.ToString();
        }

        /// <summary>
        /// A helper method that figures out the data type based on the attached DataType.
        /// </summary>
        /// <returns>The ValriTor representation of the resource.</returns>
        protected ValriTor GetElementDataType()
        {
            return Content.GetValue(Symbols.DataType);
        }

        /// <summary>
        /// Gets the datatype of the resource as the merge script data element.
        /// </summary>
        protected abstract ValriTor GetResourceDataType();

        /// <summary>
        /// Gets the UDR class of the resource used in the merge script.
        /// </summary>
        protected abstract string GetResourceUdrClass();

        /// <summary>
        /// Gets the Resource type from the underlying subclass to show on the name constant label.
        /// </summary>
        protected abstract string UserVisibleResourceName { get; }
    }
}
