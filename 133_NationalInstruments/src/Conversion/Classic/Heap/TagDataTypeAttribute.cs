using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Attribute denoting a which LabVIEW class type the associated field or property is in the heap tag.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class TagDataTypeAttribute : Attribute
    {
        /// <summary>
        /// Value of the heap tag's data type.
        /// </summary>
        public Restricted.LabVIEW.Conversion.Classic.Core.TagDataType DataType { get; private set; }

        /// <summary>
        /// Constructs the attribute.
        /// </summary>
        /// <param name="dataType">Value of the heap tag's data type</param>
        public TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType dataType)
        {
            // The setter is private, so the tag data type is fixed once the attribute is
            // constructed.
            DataType = dataType;
        }
    }
}
