using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// One piece of data the compiled program holds: its type, initial value, storage class and,
    /// for arrays and clusters, its nested fields. A string is an array of bytes, so it has one
    /// Byte element field like any array; a cluster has one field per element.
    /// </summary>
    public class DataBuilder
    {
        private List<DataBuilder> _fields;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBuilder"/> class.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="value">The initial value, or null for the type's default.</param>
        /// <param name="storageClass">Where the data is stored.</param>
        public DataBuilder(IDataType type, object value, StorageClass storageClass)
        {
            BuilderType = type;
            Value = value;
            StorageClass = storageClass;
            // -1 means no target offset has been assigned yet.
            TargetOffset = -1;
            if (type.TypeCode == TypeCode.String)
            {
                IsArray = true;
                AddField(BuiltinDataType.Byte);
            }
            else if (type.IsArray)
            {
                IsArray = true;
                AddField(type.GetElementType());
            }
            else if (type.IsCluster)
            {
                IsCluster = true;
                foreach (IFieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    AddField(field.FieldType);
                }
            }
        }

        /// <summary>Gets the data type.</summary>
        public IDataType BuilderType { get; private set; }

        /// <summary>Gets the initial value, or null when the data starts at its type's default.</summary>
        public object Value { get; private set; }

        /// <summary>Gets the value as an integer (a boolean gives 1 or 0).</summary>
        public int IntValue
        {
            get { return Convert.ToInt32(Value, CultureInfo.InvariantCulture); }
        }

        /// <summary>Gets the storage class.</summary>
        public StorageClass StorageClass { get; private set; }

        /// <summary>Gets a value indicating whether this is an array (strings included).</summary>
        public bool IsArray { get; private set; }

        /// <summary>Gets a value indicating whether this is a cluster of fields.</summary>
        public bool IsCluster { get; private set; }

        /// <summary>Gets a value indicating whether this is an execution highlighting counter.</summary>
        public bool IsPerformanceCounter { get; internal set; }

        /// <summary>Gets the element field of an array or the fields of a cluster; null for a scalar.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<DataBuilder> Fields
        {
            get { return _fields; }
        }

        /// <summary>Gets the offset the target assigned, or -1 before layout.</summary>
        public int TargetOffset { get; private set; }

        /// <summary>Gets the segment of the offset: 0 for globals, the VI's number for its locals.</summary>
        public int TargetSegment { get; private set; }

        /// <summary>Gets the field at the given index.</summary>
        /// <param name="index">The field index.</param>
        /// <returns>The field.</returns>
        public DataBuilder Field(int index)
        {
            return _fields[index];
        }

        /// <summary>Records where the target placed this data.</summary>
        /// <param name="offset">The offset.</param>
        /// <param name="segment">The segment.</param>
        public void SetTargetOffset(int offset, int segment = 0)
        {
            TargetOffset = offset;
            TargetSegment = segment;
        }

        /// <summary>Adds a field of the given type at the end; a scalar becomes a cluster.</summary>
        /// <param name="type">The field type.</param>
        /// <returns>The new field.</returns>
        public DataBuilder AddField(IDataType type)
        {
            var field = new DataBuilder(type, null, StorageClass.Nested);
            AddField(field);
            return field;
        }

        internal void AddField(DataBuilder field)
        {
            if (_fields == null)
            {
                _fields = new List<DataBuilder>();
            }

            IsCluster = !IsArray;
            _fields.Add(field);
        }
    }
}
