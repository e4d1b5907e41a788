using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Describes a property of a heap class that is filled from a heap tag.
    /// </summary>
    public class HeapProperty
    {
        /// <summary>
        /// Stays null until a context class is added, so properties without context classes
        /// allocate nothing.
        /// </summary>
        private Dictionary<int, HeapClass> _heapClasses;

        /// <summary>
        /// Gets or sets the tag name.
        /// </summary>
        public HeapTagName Name { get; set; }

        /// <summary>
        /// Gets or sets the data type of the tag.
        /// </summary>
        public TagDataType DataType { get; set; }

        /// <summary>
        /// Gets or sets the contract name of the special parser, if any.
        /// </summary>
        public string SpecialParserContractName { get; set; }

        /// <summary>
        /// Gets or sets the reflected property.
        /// </summary>
        public PropertyInfo PropertyInfo { get; set; }

        /// <summary>
        /// Adds a heap class that is used for the given class ID in the context of this property.
        /// </summary>
        /// <param name="classID">The class ID.</param>
        /// <param name="heapClass">The heap class.</param>
        public void AddHeapClassForProperty(int classID, HeapClass heapClass)
        {
            _heapClasses = _heapClasses ?? new Dictionary<int, HeapClass>();
            // Adding the same class ID twice to one property throws ArgumentException.
            _heapClasses.Add(classID, heapClass);
        }

        /// <summary>
        /// Tries to get the heap class used for the given class ID in the context of this property.
        /// </summary>
        /// <param name="classID">The class ID.</param>
        /// <param name="heapClass">The heap class, or null if not found.</param>
        /// <returns>true if a heap class was found; otherwise, false.</returns>
        public bool TryGetHeapClassForProperty(int classID, out HeapClass heapClass)
        {
            heapClass = null;
            // heapClass is set to null first so the out parameter is defined even when no
            // dictionary exists.
            return _heapClasses != null && _heapClasses.TryGetValue(classID, out heapClass);
        }

        /// <summary>
        /// Sets the value of this property on the given instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="value">The value.</param>
        public void SetValue(object instance, object value)
        {
            try
            {
                PropertyInfo.SetValue(instance, value, null);
            }
            catch (ArgumentException e)
            {
                // Type mismatches are rethrown as InvalidCastException with the original as inner
                // exception. If value is null, building this message throws
                // NullReferenceException.
                throw new InvalidCastException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "Cannot assign value of type '{0}' to the '{2}' property of type '{1}' with data type '{3}'.",
                        value.GetType(),
                        instance.GetType(),
                        PropertyInfo.Name,
                        PropertyInfo.PropertyType),
                    e);
            }
        }
    }
}
