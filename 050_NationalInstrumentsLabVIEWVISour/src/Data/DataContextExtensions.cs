/*
 * Adapts an IDataContext to IEditDataContext and copies same-named properties between two data
 * contexts. DataContextWrapper takes property names and types from the context's IDataType, but it
 * reads and writes values through CLR reflection on the context's runtime type. Every
 * CopyMatchingFrom overload drops null arguments, wraps any plain IDataContext and then calls the
 * edit-context overload. That overload walks the destination's names, converts values whose types
 * differ and skips properties that fail with ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Data
{
    /// <summary>
    /// Answers IEditDataContext calls by reflection over one IDataContext; the data type is fetched
    /// once, at construction, and reused by every later call.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class DataContextWrapper : IEditDataContext
    {
        IDataContext _wrappedDataContext;
        IDataType _wrappedDataContextType;
        internal DataContextWrapper(IDataContext context)
        {
            _wrappedDataContext = context;
            // GetDataType is called here, so a null context fails at construction; the
            // CopyMatchingFrom overloads check for null before wrapping.
            _wrappedDataContextType = context.GetDataType();
        }

        public IEnumerable<string> PropertyNames
        {
            get
            {
                // Only public instance properties that are both readable and writable are listed,
                // so read-only or write-only properties are never copied.
                return from property in _wrappedDataContextType.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                       where property.CanRead && property.CanWrite
                       select property.MemberName;
            }
        }

        public IDataType GetPropertyType(string propertyName)
        {
            IPropertyInfo propertyInfo = _wrappedDataContextType.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            // Unknown names yield null, which CopyMatchingFrom treats as the source lacking the
            // property.
            if (propertyInfo == null)
                return null;
            
            return propertyInfo.PropertyType;
        }

        public object GetPropertyValue(string propertyName)
        {
            // Values go through the runtime CLR type, not through the IDataType used for names and
            // types above.
            PropertyInfo propertyInfo = _wrappedDataContext.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            if (propertyInfo == null)
                return null;
            // A null result means either an unknown name or a property whose value is null.
            return propertyInfo.GetValue(_wrappedDataContext, new object[0]);
        }

        public void SetPropertyValue(string propertyName, object value)
        {
            PropertyInfo propertyInfo = _wrappedDataContext.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);
            // Unknown names are ignored without error.
            if (propertyInfo != null)
                propertyInfo.SetValue(_wrappedDataContext, value, new object[0]);
        }
    }

    public static class DataContextExtensions
    {
        public static IEditDataContext ToEditDataContext(this IDataContext dataContext)
        {
            return new DataContextWrapper(dataContext);
        }

        public static void CopyMatchingFrom(this IDataContext destination, IEditDataContext source)
        {
            if (destination != null && source != null)
            {
                destination.ToEditDataContext().CopyMatchingFrom(source);
            }
        }

        public static void CopyMatchingFrom(this IEditDataContext destination, IDataContext source)
        {
            if (destination != null && source != null)
            {
                destination.CopyMatchingFrom(source.ToEditDataContext());
            }
        }

        public static void CopyMatchingFrom(this IDataContext destination, IDataContext source)
        {
            if (destination != null && source != null)
            {
                destination.ToEditDataContext().CopyMatchingFrom(source.ToEditDataContext());
            }
        }

        public static void CopyMatchingFrom(this IEditDataContext destination, IEditDataContext source)
        {
            if (destination != null && source != null)
            {
                // Names come from the destination, so source properties without a destination
                // counterpart are ignored.
                foreach (string propertyName in destination.PropertyNames)
                {
                    IDataType sourceType = source.GetPropertyType(propertyName);
                    if (sourceType != null)
                    {
                        IDataType destinationType = destination.GetPropertyType(propertyName);
                        object value = source.GetPropertyValue(propertyName);

                        try
                        {
                            // The interface-typed != compares references, so two distinct but
                            // equivalent type objects still go through ConvertData.
                            if (sourceType != destinationType)
                            {
                                // Attempt to convert from the source to the destination type.
                                value = DataServices.ConvertData(value, destinationType);
                            }
                            // An ArgumentException from conversion or from the setter skips only
                            // this property and the loop goes on; any other exception type escapes
                            // to the caller.
                            destination.SetPropertyValue(propertyName, value);
                        }
                        catch (ArgumentException)
                        {
                            // Data type mismatch.
                        }
                    }
                }
            }
        }
    }
}
