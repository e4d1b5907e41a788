using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Xml;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Conversion.Classic.FileTypes
{
    /// <summary>
    /// Parses files containing XML.
    /// </summary>
    /// <remarks>Current support representation is Dsc Xml file.</remarks>
    public class XmlFileParser
    {
        #region constants

        // Root node attribute
        /// <summary>
        /// LabVIEW version attribute name. Every root node should have this attribute.
        /// </summary>
        public static readonly string LVVersion = "LVVersion";

        // Item node attributes
        /// <summary>
        /// Get the name from a given name attribute.
        /// </summary>
        public static readonly string NameAttribute = "Name";
        /// <summary>
        /// Go the type from a given type attribute.
        /// </summary>
        public static readonly string TypeAttribute = "Type";
        /// <summary>
        /// Get the URL from a given URL attribute.
        /// </summary>
        public static readonly string UrlAttribute = "URL";

        // Item node elements.
        /// <summary>
        /// Child item element.
        /// </summary>
        public static readonly string ItemElement = "Item";
        /// <summary>
        /// Property element.
        /// </summary>
        public static readonly string PropertyElement = "Property";

        // Item node types (1. Not supported yet. 2. Supported only in Unix platform. This is a feature
        // but not preferred.)
        /// <summary>
        /// Targets.
        /// </summary>
        public const string MyComputerType = "My Computer";

        // Property node type.
        /// <summary>
        /// Property definition
        /// </summary>
        public const string PropertyDefinition = "PropertyDefinition";

        //Property node's type (String, Integer, File, Binary, and XML)
        /// <summary>
        /// String property type.
        /// </summary>
        public const string StringProType = "Str";
        /// <summary>
        /// Integer property type.
        /// </summary>
        public const string IntProType = "Int";
        /// <summary>
        /// Unsigned integer property type.
        /// </summary>
        public const string UIntProType = "UInt";
        /// <summary>
        /// Boolean property type.
        /// </summary>
        public const string BooleanProType = "Bool";
        /// <summary>
        /// Binary two's complement integer property type.
        /// </summary>
        public const string BinProType = "Bin";
        /// <summary>
        /// XML property type.
        /// </summary>
        public const string XmlProType = "Xml";
        /// <summary>
        /// Double property type.
        /// </summary>
        public const string DoubleProType = "Dbl";
        /// <summary>
        /// Ref property type. It's an object reference. The value format is for example: !DSInterf Data IO/Publish.
        /// The "!" is strange. First step is remove "!" and check if it's an item type in project file. If it's an item
        /// type in project file, look for duplicate configuration folder and change ! to /C/. If it's not an item type in 
        /// project file, replace the ! with /C/.
        /// Such as:
        /// 1. Count -- Count
        /// 2. /!Count -- (Global)/C/Count
        /// 3. /Global/!Count -- /Global/C/Count
        /// Format: !DSInterf -- it means the data interface(global variable) name is DSInterf.
        /// This type is used in HW ===> Desinstance property.
        /// </summary>
        public const string RefProType = "Ref";
        /// <summary>
        /// Path property type.
        /// </summary>
        public const string PathProType = "Path";
        /// <summary>
        /// Relative path property type.
        /// </summary>
        public const string PathRelativeProType = "PathRel";

        #endregion constants

        /// <summary>
        /// A null stream makes Parse return false and clear FileList instead of throwing.
        /// </summary>
        private Stream _stream = null;
        /// <summary>
        /// Construct a XmlFileParser.
        /// </summary>
        /// <param name="stream">Stream containing an XML document.</param>
        /// <remarks>The length of project file stream should be controlled to ensure it's a file. The origianl idea is change
        /// the length property in file stream, but they are read-only.</remarks>
        public XmlFileParser(Stream stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// Parse the project file.
        /// </summary>
        /// <param name="file">The XmlFile that is being handled.</param>
        public bool Parse(AggregateFile file)
        {
            Verifier.VerifyArgumentIsNotNull(file, "file");
            // FileList is set to null on both early exits, so callers can tell a failed parse from
            // an empty project.
            if (_stream == null)
            {
                file.FileList = null;
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched during the load.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_stream);
            XmlElement root = xmlDoc.DocumentElement;
            if (root == null)
            {
                file.FileList = null;
                return false;
            }
            file.FileList = new Collection<string>();

            file.RootNode.FileType = root.Name;

            // A missing LVVersion throws rather than returning false, unlike a missing stream or
            // root.
            if (!root.HasAttribute(XmlFileParser.LVVersion))
            {
                throw new ValueUnavailableException("Root node should have an LVVersion attribute.");
            }
            file.RootNode.LVVersion = root.GetAttribute(XmlFileParser.LVVersion);
            // The root's full path is its item name and is listed first, so FileList starts with
            // the root and then the items in depth-first order.
            file.RootNode.FullPath = file.RootNode.ItemName;
            file.FileList.Add(file.RootNode.FullPath);

            file.FileList.AddRange(TraverseChildNodes(root, file.RootNode));

            return true;
        }

        /// <summary>
        /// Traverse item node which is child of root node, then fill the item list via depth-first search.
        /// </summary>
        /// <param name="node">Current node in the XML DOM</param>
        /// <param name="itemNode">itemNode is the representation of item list node who accpets
        /// current <paramref name="node"/> XmlNode.</param>
        public Collection<string> TraverseChildNodes(XmlElement node, BaseXmlNode itemNode)
        {
            Collection<string> fileList = new Collection<string>();
            // Casting every child to XmlElement assumes element-only content; comments or
            // whitespace nodes between items would fail the cast.
            foreach (XmlElement childNode in node.ChildNodes)
            {
                if (childNode.Name == XmlFileParser.ItemElement)
                {
                    ItemNode currentItemNode = CreateNode(itemNode, childNode);
                    itemNode.AddItem(currentItemNode);
                    // A "My Computer" target adds no segment, so its children get paths as if they
                    // sat directly under its parent.
                    if (!currentItemNode.ItemType.Equals(XmlFileParser.MyComputerType))
                    {
                        // For example, an item "a.vi" under folder "Sub" whose parent path is
                        // "Proj" gets "Proj\Sub\a.vi".
                        currentItemNode.FullPath = 
                            (itemNode.FullPath == null) ? currentItemNode.ItemName : itemNode.FullPath + "\\" + currentItemNode.ItemName;
                    }
                    else
                    {
                        currentItemNode.FullPath = itemNode.FullPath;
                    }
                    fileList.Add(currentItemNode.FullPath);
                    // Recursion follows the XML nesting depth with no limit.
                    fileList.AddRange(TraverseChildNodes(childNode, currentItemNode));    // add all childnodes to the list.
                }
                else if (childNode.Name == XmlFileParser.PropertyElement)
                {
                    if (!childNode.HasAttribute(XmlFileParser.NameAttribute))
                    {
                        throw new ValueUnavailableException("Property node should have a name attribute.");
                    }
                    string pName = childNode.GetAttribute(XmlFileParser.NameAttribute);
                    // Properties with the same name overwrite, depending on SetProperty; a missing
                    // type or an unparsable value throws.
                    itemNode.SetProperty(pName, GetPropertyValue(childNode));
                }
            }

            return fileList;
        }

        private object GetPropertyValue(XmlElement propertyNode)
        {
            if (!propertyNode.HasAttribute(XmlFileParser.TypeAttribute))
            {
                throw new ValueUnavailableException("Property node should have a type attribute.");
            }
            string type = propertyNode.GetAttribute(XmlFileParser.TypeAttribute);

            string sValue = propertyNode.InnerText;

            // Check if property node has a legal value.
            if (string.IsNullOrEmpty(sValue))
            {
                // If the string type value is empty, the property node is no meaning.
                // Example: <Property Name="back_end_path" Type="Str"></Property>. Because it's an attribute of a file node, obviously this kind of
                // property node only has meaning if it has a value.
                // Example: <Property Name="description" Type="Str"></Property>. It's same here, if the property node has no value, it should be
                // ignored.
                // But in NI/dds, it may have very special meaning.
                // Example: <Property Name="NI.DSC.ConfigurationName" Type="Str"></Property>. \\Debug\\Start VIs doesn't equal \\Debug\\Start VIs\\
                if (type.Equals(XmlFileParser.StringProType))
                {
                    return sValue;
                }
                if (type.Equals(XmlFileParser.BinProType))
                {
                    // Empty binary text yields a zero-length byte array.
                    return BinDecode(sValue);
                }
                if (type.Equals(XmlFileParser.PathProType) ||
                    type.Equals(XmlFileParser.RefProType) ||
                    type.Equals(XmlFileParser.XmlProType))
                {
                    return string.Empty;
                }
                throw new ValueUnavailableException("A non-string type property should have a valid value.");
            }

            // Convert string to specific value accroding to property type.
            switch (type)
            {
                case XmlFileParser.BooleanProType:
                    // Values are parsed with the invariant culture, so a Dbl of "1.5" reads the
                    // same in every locale; malformed text throws FormatException.
                    return Convert.ToBoolean(sValue, CultureInfo.InvariantCulture);
                case XmlFileParser.IntProType:
                    return Convert.ToInt32(sValue, CultureInfo.InvariantCulture);
                case XmlFileParser.UIntProType:
                    return Convert.ToUInt32(sValue, CultureInfo.InvariantCulture);
                case XmlFileParser.DoubleProType:
                    return Convert.ToDouble(sValue, CultureInfo.InvariantCulture);
                case XmlFileParser.BinProType:
                    return BinDecode(sValue);
                case XmlFileParser.XmlProType:
                    // For Xml, the first child node is returned as is, not its text.
                    return propertyNode.FirstChild;
                default:
                    // Path, PathRel, Ref, Str and unknown types return the raw text.
                    return sValue; // Path, Ref and string all just return themself..
            }
        }

        /// <summary>
        /// Convert Bin string to ordered byte array.
        /// </summary>
        /// <param name="value">The string to decode.</param>
        /// <returns>Returns a decoded binary string.</returns>
        [ClassicSource("//iak/shared/trunk/14.0/ni/dsc/Uudecode.cpp", Symbol = "ni::dsc::Uudecode")]
        public byte[] BinDecode(string value)
        {
            int length = value.Length;
            // A remainder of 1 cannot hold a full byte, because every output byte needs two input
            // characters.
            if ((length % 4) == 1)
            {
                throw new InvalidDataException("Input string character count is invalid for UuDecode.");
            }
            // Each full group of 4 characters gives 3 bytes, and a partial group of 2 or 3 gives 1
            // or 2; for example 10 characters give 2*3+1 = 7 bytes.
            byte[] translate = new byte[length / 4 * 3 + ((length % 4 != 0) ? (length % 4 - 1) : 0)];
            int position = 0;
            int outcount = 0;
            byte[] valueInBytes = Encoding.ASCII.GetBytes(value);

            while (length > 0)
            {
                if (length < 2)
                {
                    throw new InvalidDataException("Must have at least two characters for each byte.");
                }
                byte character1 = (byte)(((this.ByteDecode(valueInBytes[position]) << 2) |
                    (this.ByteDecode(valueInBytes[position + 1]) >> 4)) & 0xff);
                translate[outcount++] = character1;
                if (length == 2)
                {
                    break;
                }

                byte character2 = (byte)(((this.ByteDecode(valueInBytes[position + 1]) << 4) |
                    (this.ByteDecode(valueInBytes[position + 2]) >> 2)) & 0xff);
                translate[outcount++] = character2;
                if (length == 3)
                {
                    break;
                }

                byte character3 = (byte)(((this.ByteDecode(valueInBytes[position + 2]) << 6) |
                        (this.ByteDecode(valueInBytes[position + 3]))) & 0xff);
                translate[outcount++] = character3;
                position += 4;
                // The loop ends after the last full group, or at the breaks above for a 2- or
                // 3-character tail.
                length = (length < 4) ? 0 : length - 4;
            }

            return translate;
        }

        private byte ByteDecode(byte input)
        {
            // Subtracting 0x21 and masking to 6 bits maps each character to a value from 0 to 63.
            return (byte)((input - 0x21) & 0x3f);
        }

        /// <summary>
        /// Create an ItemNode stuffed with all the attributes from child XmlElement.
        /// </summary>
        /// <param name="parent">The parent ItemNode.</param>
        /// <param name="childElement">The child XmlElement.</param>
        /// <returns>The created ItemNode.</returns>
        private ItemNode CreateNode(BaseXmlNode parent, XmlElement childElement)
        {
            if (!childElement.HasAttribute(XmlFileParser.NameAttribute))
            {
                throw new ValueUnavailableException("Item node should have a name attribute.");
            }
            string itemName = childElement.GetAttribute(XmlFileParser.NameAttribute);

            if (!childElement.HasAttribute(XmlFileParser.TypeAttribute))
            {
                throw new ValueUnavailableException("Item node should have a type attribute.");
            }
            string itemType = childElement.GetAttribute(XmlFileParser.TypeAttribute);

            // A missing URL becomes an empty string, so ItemNode never receives null.
            string itemUrl = childElement.HasAttribute(XmlFileParser.UrlAttribute) ? 
                childElement.GetAttribute(XmlFileParser.UrlAttribute) : string.Empty;
            itemUrl = StandardizeItemUrl(itemUrl);

            return new ItemNode(parent, itemName, itemType, itemUrl);
        }

        /// <summary>
        /// Convert item path's regex from unix to windows for ItemNode
        /// </summary>
        internal static string StandardizeItemUrl(string originalItemUrl)
        {
            // We need to convert item url to windows type.
            if (_unixPathRegex.IsMatch(originalItemUrl))
            {
                originalItemUrl = originalItemUrl.ConvertAbsoluteUnixPathToAbsoluteWindowsPath();
            }

            // All forward slashes become backslashes, including in relative URLs like "../a.vi".
            return originalItemUrl.Replace('/', '\\');
        }

        /// <summary>
        /// The pattern is compiled once and shared across all parsers.
        /// </summary>
        private static Regex _unixPathRegex = new Regex("^/[a-zA-Z]", RegexOptions.Compiled);
    }
}
