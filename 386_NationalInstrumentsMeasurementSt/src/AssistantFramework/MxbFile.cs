/*
 * Reads and writes .mxb task files in two encodings: an XML form with an mxwTask root, a data
 * element holding either a MAX task name or a base64 project blob, and an ades list; and a binary
 * layout that ReadBinaryFile parses. CreateFromFile tries the XML reader first and falls back to
 * the binary parser when the file is not well-formed XML, while the two CreateNew factories build
 * files in memory. SetData parses the binary layout into the ade table, blob and per-ade data,
 * then AddProductInfo appends a product entry if none was present. Every Write overload,
 * ToXmlString and WriteFile funnel into Write(XmlWriter).
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
    /// <summary>
    /// Used to generate .mxb files. For internal use only.
    /// </summary>
    [System.Security.Permissions.StrongNameIdentityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, PublicKey = @"00240000048000009400000006020000002400005253413100040000010001000133a9e3b40df1eb75ed9ff2616447323c7f4e006b534b9035aa0794890c15f2d" +
            "7fbdcc6a9df515020ef121eec7ac258f2a1b286844275890ab0f33908080dbc2c370d10dfe1f6862df4f22ca94d8a3cfa300ae96e1dd9804ae6c9" +
            "0df138432dfae419d4770d52f2415c49f403c37789c52e3ec652af3b2b5652f3ece3ce9cc8")]
    public class MxbFile
    {
        /// <summary>Specifies the file extension of task files.</summary>
        public const string Extension = "mxb";
        /// <summary>Specifies the file extension of task files, including the leading dot.</summary>
        public const string DottedExtension = ".mxb";

        private const string MeasurementStudioProductName = "Measurement Studio";
        /// <summary>
        /// SetData compares each Guid read from the binary ade table with this value, and Write
        /// always emits it as the one ade element.
        /// </summary>
        private static readonly Guid MeasurementStudioGuid = new Guid("{F35B61A2-430C-4db4-B6F1-D94825665EC2}");

        /// <summary>
        /// Attribute names shared by Write and ReadXmlFile, so the writer and the reader agree on
        /// spelling.
        /// </summary>
        private static class MxbAttribute
        {
            // Common
            public const string Version = "version";
            public const string Id = "id";
            public const string Name = "name";
            // mxwTask
            public const string Style = "style";
            // data
            public const string Type = "type";
            public const string Value = "value";
        }

        /// <summary>
        /// Element names used by Write; ReadXmlFile's XPath "/mxwTask/data" spells two of them
        /// literally, so renaming one here needs the same change there.
        /// </summary>
        private static class MxbElement
        {
            public const string MxwTask = "mxwTask";
            public const string Data = "data";
            public const string Ades = "ades";
            public const string Ade = "ade";
        }

        /// <summary>
        /// One entry of the binary ade table: a 16-byte Guid followed by an int32 offset, 20 bytes
        /// per entry.
        /// </summary>
        private struct AdePair
        {
            public Guid Ade;
            public int offset;
        }

        // The size of a Guid in Mxb
        private readonly int _guidLength;

        /// <summary>
        /// Starts at 1 in the constructor and is overwritten by either reader; Write emits it as
        /// the version attribute.
        /// </summary>
        private int _fileVersion;
        /// <summary>
        /// Selects which of _maxTaskName or _blob Write puts into the data element's value
        /// attribute.
        /// </summary>
        private MxbType _type;

        // The payload of an Mxb file
        private byte[] _productData;
        /// <summary>
        /// Never null: the constructor sets an empty array and SetBlob rejects null; an empty blob
        /// is written as an empty base64 value.
        /// </summary>
        private byte[] _blob;
        private string _maxTaskName;
        private AdePair[] _ades;
        private byte[][] _adeData;
        /// <summary>
        /// True once the binary table already holds the product Guid or AddProductInfo has appended
        /// it, which keeps the product entry from being added twice.
        /// </summary>
        private bool _productInfoFound;
        private Guid _style;

        /// <summary>
        /// Creates a <see cref="MxbFile"/> object from the file at <paramref name="path"/>.
        /// </summary>
        /// <param name="path">Specifies the path to pre-existing file on disk.</param>
        /// <returns>A newly created <see cref="MxbFile"/>.</returns>
        public static MxbFile CreateFromFile(string path)
        {
            ParameterCheck.ValidateNotNull(path, "path");
            ParameterCheck.ValidateFileExists(path, "path");
            // ReadFile may throw, in which case the partly filled object is never returned.
            var file = new MxbFile();
            file.ReadFile(path);
            return file;
        }

        /// <summary>
        /// Create a project-style MxbFile.
        /// </summary>
        public static MxbFile CreateNewProjectTaskFile(Guid style)
        {
            // The blob stays an empty array until SetBlob is called.
            return new MxbFile() { Type = MxbType.Project, Style = style };
        }

        /// <summary>
        /// Create a MxbFile that refers to a named MAX task.
        /// </summary>
        public static MxbFile CreateNewMaxTaskFile(string maxTaskName, Guid style)
        {
            ParameterCheck.ValidateNotNull(maxTaskName, "maxTaskName");
            ParameterCheck.ValidateNotEmpty(maxTaskName, "maxTaskName");
            // The private MaxTaskName setter repeats the null and empty checks.
            return new MxbFile() { Type = MxbType.Max, MaxTaskName = maxTaskName, Style = style };
        }

        private static string ConvertToString<TData>(TData value)
        {
            // For an enum such as MxbType the TypeDescriptor converter yields the member name, for
            // example "Project", which ConvertFromString parses back when reading.
            return System.ComponentModel.TypeDescriptor.GetConverter(typeof(TData))
                    .ConvertToString(value);
        }

        private static TData ConvertFromString<TData>(string value)
        {
            return (TData)System.ComponentModel.TypeDescriptor.GetConverter(typeof(TData))
                .ConvertFromString(value);
        }

        private static string GetGuidString(Guid id)
        {
            // The id should be capitalized for compatibility with Max 4.2
            return id.ToString("B").ToUpper(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MxbFile"/> class.
        /// </summary>
        public MxbFile()
        {
            Guid g = Guid.Empty;
            // Guid.ToByteArray always returns 16 bytes, so _guidLength is 16 and each table entry
            // takes 16 + 4 = 20 bytes.
            _guidLength = g.ToByteArray().Length;
            _fileVersion = 1;
            // These UTF-8 bytes become the data block of the ade entry that AddProductInfo
            // appends.
            _productData = System.Text.Encoding.UTF8.GetBytes(MeasurementStudioProductName);
            _blob = new byte[0];
            _maxTaskName = string.Empty;
        }

        public MxbType Type
        {
            get
            {
                return _type;
            }
            private set
            {
                ParameterCheck.ValidateEnum(value, "value");
                _type = value;
            }
        }

        public string MaxTaskName
        {
            get
            {
                return _maxTaskName;
            }
            private set
            {
                ParameterCheck.ValidateNotNull(value, "value");
                ParameterCheck.ValidateNotEmpty(value, "value");
                _maxTaskName = value;
            }
        }

        public Guid Style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        public byte[] GetBlob()
        {
            // Returns the stored array itself, so a caller's changes to it alter what Write later
            // encodes.
            return _blob;
        }

        public void SetBlob(byte[] blob)
        {
            ParameterCheck.ValidateNotNull(blob, "blob");
            _blob = blob;
        }

        private void SetData(byte[] data)
        {
            // Save off any data in case of failure - minimizes loss of data due to a corrupt file
            int fileVersionCandidate = _fileVersion;
            AdePair[] adesCandidates = _ades;
            byte[] blobCandidate = _blob;
            byte[][] adeDataCandidate = _adeData;
            bool prodCandidate = _productInfoFound;

            // The check runs after the snapshot but before any field changes, so a null argument
            // leaves the object untouched.
            ParameterCheck.ValidateNotNull(data, "value");

            try
            {
                // Fields are read in order: int32 version, int32 ade count, that many (16-byte
                // Guid, int32 offset) pairs, int32 blob length with the blob bytes, then an int32
                // length with the data bytes for each ade, all little-endian as BinaryReader reads
                // them.
                BinaryReader reader = new BinaryReader(new MemoryStream(data));

                _fileVersion = reader.ReadInt32();

                int temp = reader.ReadInt32();
                // A negative count throws OverflowException when the array is created, which the
                // catch below turns into ArgumentException.
                _ades = new AdePair[temp];
                for (int i = 0; i < _ades.Length; i++)
                {
                    // Near the end of the stream ReadBytes returns fewer than 16 bytes, and the
                    // Guid constructor then throws ArgumentException.
                    _ades[i].Ade = new Guid(reader.ReadBytes(_guidLength));
                    if (_ades[i].Ade == MeasurementStudioGuid)
                        _productInfoFound = true;
                    _ades[i].offset = reader.ReadInt32();
                }

                temp = reader.ReadInt32();
                // ReadBytes does not throw when fewer bytes remain; it returns what is left, so a
                // truncated blob is accepted as a shorter one.
                _blob = reader.ReadBytes(temp);

                _adeData = new byte[_ades.Length][];
                for (int i = 0; i < _adeData.Length; i++)
                {
                    temp = reader.ReadInt32();
                    _adeData[i] = reader.ReadBytes(temp);
                }

                // Called inside the try so that a failure while appending also rolls the fields
                // back.
                AddProductInfo();
            }
            catch
            {
                // Restores every field SetData assigns, so a corrupt file leaves the object as it
                // was; the original exception is replaced by ArgumentException with the
                // CorruptDataFile message.
                _fileVersion = fileVersionCandidate;
                _ades = adesCandidates;
                _blob = blobCandidate;
                _adeData = adeDataCandidate;
                _productInfoFound = prodCandidate;
                throw new System.ArgumentException(Resources.CorruptDataFile);
            }
        }

        public void Write(XmlWriter writer)
        {
            ParameterCheck.ValidateNotNull(writer, "writer");
            writer.WriteStartDocument();
            writer.WriteStartElement(MxbElement.MxwTask);
            writer.WriteAttributeString(MxbAttribute.Version, _fileVersion.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString(MxbAttribute.Style, GetGuidString(_style));

            // Four XML comments taken from resources, the text lines framed by two delimiter
            // lines.
            writer.WriteComment(Resources.MxbFileCommentDelimiter);
            writer.WriteComment(Resources.MxbFileCommentLine1);
            writer.WriteComment(Resources.MxbFileCommentLine2);
            writer.WriteComment(Resources.MxbFileCommentDelimiter);

            writer.WriteStartElement(MxbElement.Data);
            // The type is written as its converter string, the enum member name, which ReadXmlFile
            // converts back.
            writer.WriteAttributeString(MxbAttribute.Type, ConvertToString(_type));

            switch (_type)
            {
                case MxbType.Max:
                    writer.WriteAttributeString(MxbAttribute.Value, _maxTaskName);
                    break;
                case MxbType.Project:
                    writer.WriteAttributeString(MxbAttribute.Value, Convert.ToBase64String(_blob));
                    break;
            }

            writer.WriteEndElement();
            // The ades element always lists only the product entry; the table and data blocks read
            // by SetData are not written to XML.
            writer.WriteStartElement(MxbElement.Ades);

            writer.WriteStartElement(MxbElement.Ade);
            writer.WriteAttributeString(MxbAttribute.Id, GetGuidString(MeasurementStudioGuid));
            writer.WriteAttributeString(MxbAttribute.Name, MeasurementStudioProductName);
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        public string ToXmlString()
        {
            var xml = string.Empty;
            using (var stream = new System.IO.MemoryStream())
            {
                // XmlWriter.Create leaves the stream open because XmlWriterSettings.CloseOutput
                // defaults to false, which is what lets the stream be rewound and read on the next
                // lines.
                Write(stream);
                stream.Position = 0;
                using (var reader = new System.IO.StreamReader(stream))
                {
                    xml = reader.ReadToEnd();
                }
            }

            return xml;
        }

        public void Write(Stream outputStream)
        {
            ParameterCheck.ValidateNotNull(outputStream, "outputStream");
            XmlWriterSettings settings = CreateXmlWriterSettings();

            // Disposing the writer flushes its buffered output into outputStream before the method
            // returns.
            using (XmlWriter writer = XmlWriter.Create(outputStream, settings))
            {
                Write(writer);
            }
        }

        /// <summary>
        /// Writes the MXB to an xml file.
        /// </summary>
        public void WriteFile(string path)
        {
            ParameterCheck.ValidateNotEmpty(path, "path");
            // File.Create truncates an existing file at path before the XML is written.
            using (Stream stream = File.Create(path))
            {
                Write(stream);
            }
        }

        /// <summary>
        /// Creates application specific XmlWriter Settings.
        /// </summary>
        private static XmlWriterSettings CreateXmlWriterSettings()
        {
            // Only indentation is changed; encoding and every other setting keep their
            // XmlWriterSettings defaults.
            return new XmlWriterSettings() { Indent = true };
        }

        /// <summary>
        /// Reads the MXB from an XML file.
        /// <param name="path">Specifies the XML file to read from disk.</param>
        /// </summary>
        private void ReadFile(string path)
        {
            ParameterCheck.ValidateFileExists(path, "path");

            try
            {
                // Load throws XmlException for content that is not well-formed XML, which triggers
                // the binary fallback; ArgumentException for missing attributes and
                // FormatException from parsing propagate to the caller.
                ReadXmlFile(path);
            }
            catch (XmlException)
            {
                ReadBinaryFile(path);
            }
        }

        private void ReadBinaryFile(string path)
        {
            ParameterCheck.ValidateFileExists(path, "path");

            if (File.Exists(path))
            {
                SetData(File.ReadAllBytes(path));
                // A binary file is always treated as a project file.
                _type = MxbType.Project;
                // The style is recovered by parsing the blob into an MxwTask, which is disposed
                // right after its active style id is read.
                using (MxwTask task = MxwTask.CreateFromBlob(_blob))
                {
                    _style = task.ActiveStyleId;
                }
            }
            else
            {
                throw new FileNotFoundException(path);
            }
        }

        private void ReadXmlFile(string path)
        {
            ParameterCheck.ValidateFileExists(path, "path");

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // document.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlElement rootElement = doc.DocumentElement;

            // Both the version and the style must be specified
            if (!rootElement.HasAttribute(MxbAttribute.Version) ||
                !rootElement.HasAttribute(MxbAttribute.Style))
            {
                throw new System.ArgumentException(Resources.CorruptDataFile);
            }

            // The path names the root literally, so a document whose root element is not mxwTask
            // yields null here and is rejected.
            XmlElement dataElement = doc.SelectSingleNode("/mxwTask/data") as XmlElement;

            if (dataElement == null)
            {
                throw new System.ArgumentException(Resources.CorruptDataFile);
            }

            if (!dataElement.HasAttribute(MxbAttribute.Type) ||
                !dataElement.HasAttribute(MxbAttribute.Value))
            {
                throw new System.ArgumentException(Resources.CorruptDataFile);
            }

            // Parse failures here raise FormatException rather than XmlException, so ReadFile does
            // not fall back to the binary reader for them.
            _fileVersion = int.Parse(rootElement.GetAttribute(MxbAttribute.Version), CultureInfo.InvariantCulture);
            _style = new Guid(rootElement.GetAttribute(MxbAttribute.Style));
            _type = ConvertFromString<MxbType>(dataElement.GetAttribute(MxbAttribute.Type));
            string value = dataElement.GetAttribute(MxbAttribute.Value);
            switch (_type)
            {
                case MxbType.Max:
                    _maxTaskName = value;
                    break;
                case MxbType.Project:
                    _blob = Convert.FromBase64String(value);
                    break;
            }
        }

        /// <summary>
        /// Computes the byte position at which the product's data block would start, counting one
        /// table entry more than _ades holds. Example: no ades and a 100-byte blob give 4 + 4 + 20
        /// + 4 + 100 = 132; two existing ades with data lengths 10 and 6 give 8 + 3 × 20 + 4 + 100
        /// + 16 = 188.
        /// </summary>
        private int CalculateOffset()
        {
            // Start of structure is the beginning of _ades which is after _fileVersion and _numAdes
            int offset = 0;
            offset += sizeof(int); // _fileVersion
            offset += sizeof(int); // Length of _ades array

            int length = (_ades == null) ? 0 : _ades.Length;

            for (int i = 0; i < length + 1; i++) // The +1 is to make room for the pair being added
            {
                offset += _guidLength;
                offset += sizeof(int);
            }

            offset += sizeof(int); // To compensate for the length of task._productData

            if (_blob != null)
            {
                offset += _blob.Length;
            }

            for (int i = 0; i < length; i++)
            {
                // Assumes _adeData has at least as many entries as _ades, which SetData guarantees
                // by sizing it from _ades.Length.
                offset += _adeData[i].Length;
            }

            return offset;
        }

        /// <summary>
        /// Appends the product Guid to the ade table and the product name bytes to the data blocks,
        /// both at the last index so the entry and its data stay paired; it does nothing when the
        /// product entry already exists.
        /// </summary>
        private void AddProductInfo()
        {
            if (!_productInfoFound)
            {
                // Create temp array of length one greater than _ades if _ades exists or 1 if not
                int length = (_ades == null) ? 0 : _ades.Length;
                AdePair[] temp = new AdePair[length + 1];

                // Copy data from _ades to temp
                for (int i = 0; i < length; i++)
                {
                    temp[i] = _ades[i];
                }

                // Add new data to temp
                temp[length].Ade = MeasurementStudioGuid;
                // Must run before _ades is replaced on the next line: CalculateOffset adds one
                // entry to the current count, so calling it afterwards would count two extra
                // entries.
                temp[length].offset = CalculateOffset();

                _ades = temp;

                length = (_adeData == null) ? 0 : _adeData.Length;
                byte[][] tempData = new byte[length + 1][];

                for (int i = 0; i < length; i++)
                {
                    tempData[i] = _adeData[i];
                }

                tempData[length] = _productData;

                _adeData = tempData;

                _productInfoFound = true;
            }
        }
    }
}
