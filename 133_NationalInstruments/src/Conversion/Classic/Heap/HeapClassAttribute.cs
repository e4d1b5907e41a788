using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Describes a class in LabVIEW's type system. LabVIEW types are 32-bit integers; this attribute indicates which integer denotes this class in the type system as well as the type of
    /// the class itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class ClassIDAttribute : Attribute
    {
        /// <summary>
        /// The property context heap class ID.
        /// </summary>
        public ClassID ID { get; private set; }
        
        /// <nodoc />
        public ClassIDAttribute(ClassID id)
        {
            // AllowMultiple lets one heap class carry several class IDs.
            ID = id;
        }
    }

    /// <summary>
    /// Describes a class in LabVIEW's type system. LabVIEW types are 32-bit integers; this attribute indicates which integer denotes this class in the type system as well as the type of
    /// the class itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class PropertyContextHeapClassAttribute : Attribute
    {
        /// <summary>
        /// The property context heap class ID.
        /// </summary>
        public int ClassId { get; }

        /// <summary>
        /// The property context heap class type.
        /// </summary>
        public Type ClassType { get; }

        /// <nodoc />
        public PropertyContextHeapClassAttribute(int classID, Type classType)
        {
            // The ID is stored as a plain int and paired with the CLR type to build for it.
            ClassId = classID;
            ClassType = classType;
        }
    }
}
