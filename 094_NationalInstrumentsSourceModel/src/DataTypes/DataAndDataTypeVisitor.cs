using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// The data and data type visitor visits objects using the Visitor pattern, dispatching 
    /// each object to a method based on the type. Data and data types are visited to a degree of certainty
    /// that they are compatible. That is, the data visitor will visit data if the data exactly matches the data 
    /// type expected, or it will visit data if the data is compatible with the data type expected.
    /// </summary>
    /// <example>
    /// "CalculateWeight" : Double = Kg * 2.2
    /// Using the data and data type visitor here is helpful because we know what we expect the types to be, and
    /// we can use that information to smartly handle certain types of data.
    /// In this case, we ensure that the data is of type double and visit it appropriately.
    /// If we had used the data type visitor here, it would not be as smart. It would visit the data
    /// with a type of "AnyData" always, since there was no persistent data type for the source.
    /// It would only check if the type was compatible with our expected type, and it wouldn't validate that the data
    /// was compatible.
    /// </example>
    public abstract class DataAndDataTypeVisitor
    {
        /// <summary>
        /// Dispatches data to a type.
        /// </summary>
        /// <param name="type">The expected type of the data.</param>
        /// <param name="data">The data to dispatch.</param>
        protected virtual void DispatchToType(IDataType type, Object data)
        {
            // Null data is treated as Object, so the assignability test below still has a type to
            // use.
            IDataType dataType = GetTypeFromData(data);

            VisitorTypeClass expectedTypeClass = DataTypeVisitor.GetTypeClass(type);
            VisitorTypeClass dataTypeClass;
            // Null is accepted for any reference type and dispatched as the expected class. For
            // value types it falls through to the Object type class, which usually mismatches.
            if (data == null && !type.IsValueType)
                dataTypeClass = expectedTypeClass;
            else if (type.IsAssignableFrom(dataType))
                dataTypeClass = expectedTypeClass;    // if types match, then ensure type class matches the expected type
            else
                dataTypeClass = DataTypeVisitor.GetTypeClass(dataType);

            // When the classes differ, the data goes to VisitMismatch, and none of the category
            // visitors run.
            if (expectedTypeClass != dataTypeClass)
            {
                VisitMismatch(type, data);
                return;
            }

            switch (expectedTypeClass)
            {
                case VisitorTypeClass.Numeric:
                    VisitNumeric(type, data);
                    break;
                case VisitorTypeClass.Boolean:
                    VisitBool(type, data);
                    break;
                case VisitorTypeClass.String:
                    VisitString(type, data);
                    break;
                case VisitorTypeClass.Array:
                    VisitArray(type, data);
                    break;
                case VisitorTypeClass.Cluster:
                    VisitCluster(type, data);
                    break;
                case VisitorTypeClass.Value:
                    VisitValue(type, data);
                    break;
                case VisitorTypeClass.ValueClass:
                    VisitValueClass(type, data);
                    break;
                case VisitorTypeClass.Class:
                    VisitClass(type, data);
                    break;
                default:
                    // Any new VisitorTypeClass member must be added here, or dispatch will throw.
                    throw new NotSupportedException("Unexpected type class: " + expectedTypeClass);
            }
        }

        /// <summary>
        /// Gets the type from data.
        /// </summary>
        /// <param name="data">The data to obtain the type from.</param>
        /// <returns>The type of the data.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected IDataType GetTypeFromData(Object data)
        {
            // Null has no runtime type, so Object stands in for it.
            if (data == null)
                return BuiltinDataType.Object;

            return data.GetDataType();
        }

        /// <summary>
        /// Visits a type and data that are mismatched, i.e. not the same type.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitMismatch(IDataType type, Object data)
        {
        }

        /// <summary>
        /// Visits a numeric piece of data.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitNumeric(IDataType type, Object data)
        {
            // The default treats the data as unhandled; derived visitors override the categories
            // they support.
            VisitMismatch(type, data);
        }

        /// <summary>
        /// Visits a boolean piece of data.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitBool(IDataType type, Object data)
        {
            VisitMismatch(type, data);
        }

        /// <summary>
        /// Visits a string piece of data.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitString(IDataType type, Object data)
        {
            VisitMismatch(type, data);
        }

        /// <summary>
        /// Visits an array of data.
        /// </summary>
        /// <param name="type">The expected type of the array.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitArray(IDataType type, Object data)
        {
            // A null array is skipped and no elements are visited.
            if (data != null)
            {
                // The data must be an Array at runtime, and each element is checked again against
                // the element type.
                foreach (Object elementData in (Array)data)
                {
                    DispatchToType(type.GetElementType(), elementData);
                }
            }
        }

        /// <summary>
        /// Visits a cluster of data. Clusters are defined in LabVIEW as structures with no methods.
        /// Cluster types are unsupported in Source Model implementations.
        /// </summary>
        /// <param name="type">The expected type of the cluster.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitCluster(IDataType type, Object data)
        {
            // Clusters are never supported unless a derived class overrides this.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Visits a value on the stack. Contains a memory type that is value-like and can be copied. 
        /// This visit method should only be visited when the implementation has chosen to support unboxed data.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitValue(IDataType type, Object data)
        {
            VisitMismatch(type, data);
        }

        /// <summary>
        /// Visits a value class on the heap. Contains a memory type that is value-like and can be copied, but it is
        /// a reference type. This can only be visited if the implementation has chosen to support unboxed data.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitValueClass(IDataType type, Object data)
        {
            VisitMismatch(type, data);
        }

        /// <summary>
        /// Visits a class on the heap. Defined in LabVIEW as a class with methods. In .NEt there is no concept of a class without methods.
        /// </summary>
        /// <param name="type">The expected type.</param>
        /// <param name="data">The data.</param>
        protected virtual void VisitClass(IDataType type, Object data)
        {
            VisitMismatch(type, data);
        }
    }
}
