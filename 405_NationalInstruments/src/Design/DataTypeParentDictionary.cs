/*
 * Maps data type keys to the IDs of palette elements that hold items of that type, for lookup by
 * ValriTorToDataTypeParent. One shared instance is created on first use and fills itself with a
 * fixed table. Deserialized instances are filled from the same table. Keys are matched exactly.
 * They are short type names, an error typedef file name, or complete single-line reference type
 * strings.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Dictionary indicating which system PaletteElements have children of the given SourceModelType
    /// </summary>
    [Serializable]
    public class DataTypeParentDictionary : Dictionary<string, IEnumerable<string>>
    {
        /// <summary>
        /// Set on the first read of Instance and reused after that.
        /// </summary>
        private static DataTypeParentDictionary _instance;

        public const string TypeString = "String";
        public const string TypeNumeric = "Numeric";
        public const string TypeBoolean = "Boolean";
        public const string TypeArray = "Array";
        public const string TypeAnalogWaveform = "AnalogWaveform";
        public const string TypeDigitalWaveformOrDigitalTable = "DigitalWaveformOrDigitalTable";
        public const string TypeTimestamp = "Timestamp";
        /// <summary>
        /// Unlike the primitive keys, this one carries a file extension, so it can only match a
        /// lookup by a name such as a typedef name.
        /// </summary>
        public const string TypeError = "Error.gtype";
        public const string TypePath = "Path";
        public const string TypeVariant = "Variant";
        public const string TypeDAQ = "NIDAQ";
        /// <summary>
        /// This key and TypeTdmsRefnum are compared with a reference type's formatted single-line
        /// string when it has no NI_UdrNamespace attribute. The text must therefore match exactly,
        /// including spaces and braces.
        /// </summary>
        public const string TypeFileRefnum = "referenceclass NationalInstruments.LabVIEW.CoreRuntime.ByteStreamFileRefnum { }";
        public const string TypeTdmsRefnum = "referenceclass NationalInstruments.LabVIEW.CoreRuntime.TDMSFileRefnum { }";

        private DataTypeParentDictionary()
        {
            Initialize();
        }

        /// <summary>
        /// The serialization constructor runs Initialize too, so a deserialized instance also
        /// carries the fixed entries.
        /// </summary>
        protected DataTypeParentDictionary(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            Initialize();
        }

        /// <summary>
        /// Every caller gets the same public, mutable dictionary, so an entry added through it is
        /// seen by all later lookups.
        /// </summary>
        public static DataTypeParentDictionary Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DataTypeParentDictionary();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Each key maps to a one-element array of element IDs, which are passed to
        /// Palette.GetPaletteElement unchanged. Dictionary.Add throws on a repeated key, so every
        /// key here must stay distinct.
        /// </summary>
        private void Initialize()
        {
            Add(TypeString, new[] { "NI.LabVIEW.VI:PaletteCategory.String" });
            Add(TypeNumeric, new[] { "NI.LabVIEW.VI:PaletteCategory.Numeric" });
            Add(TypeBoolean, new[] { "NI.LabVIEW.VI:PaletteCategory.Boolean" });
            Add(TypeArray, new[] { "D_Array" });
            Add(TypeAnalogWaveform, new[] { "NI.LabVIEW.VI:PaletteCategory.AnalogWaveform" });
            Add(TypeDigitalWaveformOrDigitalTable, new[] { "NI.LabVIEW.VI:PaletteCategory.DigitalWaveform" });
            Add(TypeTimestamp, new[] { "NI.LabVIEW.VI:PaletteCategory.Timestamp" });
            Add(TypeError, new[] { "NI.LabVIEW.VI:PaletteCategory.Error" });
            Add(TypePath, new[] { "NI.LabVIEW.VI:PaletteCategory.Path" });
            Add(TypeVariant, new[] { "D_Variant" });
            Add(TypeDAQ, new[] { "NI.DAQmx:PaletteCategory.DAQmx" });
            Add(TypeFileRefnum, new[] { "NI.LabVIEW.VI:PaletteCategory.FileIO" });
            Add(TypeTdmsRefnum, new[] { "TDMS" });
        }
    }
}
