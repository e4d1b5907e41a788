/*
 * Wraps reflection PropertyInfo objects as IPropertyInfo. FromPropertyInfo keeps one wrapper per
 * PropertyInfo in a static dictionary. Accessor lookups go through
 * BuiltinMethodInfo.FromMethodInfo and index parameters through
 * BuiltinParameterInfo.FromParameterInfo, so the wrappers they return are shared with every other
 * caller of those caches. The qualified name is built from the reflection name, and the parent
 * scope comes from the reflected type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Provides a concrete implementation of IPropertyInfo that references and wraps PICA and 
    /// compiled properties.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class BuiltinPropertyInfo : IPropertyInfo
    {
        /// <summary>
        /// Shared static cache, and nothing in this class removes entries, so a PropertyInfo keeps
        /// the same wrapper once created.
        /// </summary>
        private static Dictionary<PropertyInfo, BuiltinPropertyInfo> _properties = new Dictionary<PropertyInfo, BuiltinPropertyInfo>();
        private PropertyInfo _propertyInfo;

        /// <summary>
        /// Creates a BuiltinPropertyInfo object from a compiled PropertyInfo object.
        /// </summary>
        /// <param name="propertyInfo">The PropertyInfo object to wrap.</param>
        /// <returns>An IPropertyInfo object wrapping the PropertyInfo object.</returns>
        public static IPropertyInfo FromPropertyInfo(PropertyInfo propertyInfo)
        {
            // A null PropertyInfo gives null back and adds no cache entry.
            if (propertyInfo == null)
                return null;

            BuiltinPropertyInfo builtinPropertyInfo;
            // Returns the existing wrapper on a hit.
            if (_properties.TryGetValue(propertyInfo, out builtinPropertyInfo))
                return builtinPropertyInfo;

            // Creates the wrapper, stores it, then returns it, so the next request for this
            // PropertyInfo takes the branch above.
            builtinPropertyInfo = new BuiltinPropertyInfo(propertyInfo);
            _properties[propertyInfo] = builtinPropertyInfo;
            return builtinPropertyInfo;
        }

        /// <summary>
        /// Private, so instances come only from FromPropertyInfo.
        /// </summary>
        private BuiltinPropertyInfo(PropertyInfo propertyInfo)
        {
            _propertyInfo = propertyInfo;
        }

        #region IPropertyInfo Members.

        public PropertyAttributes Attributes
        {
            get { return _propertyInfo.Attributes; }
        }

        public PropertyInfo CompiledProperty
        {
            get { return _propertyInfo; }
        }

        public bool CanRead
        {
            // True when the property has a get accessor, whether that accessor is public or not.
            get { return _propertyInfo.CanRead; }
        }

        public bool CanWrite
        {
            get { return _propertyInfo.CanWrite; }
        }

        public bool IsCompiled
        {
            get { return true; }
        }

        public bool IsSpecialName
        {
            get { return _propertyInfo.IsSpecialName; }
        }

        public IDataType PropertyType
        {
            // The property type is converted to IDataType on each read.
            get { return BuiltinDataType.FromType(_propertyInfo.PropertyType); }
        }

        public IMethodInfo[] GetAccessors()
        {
            // Without arguments reflection returns only public accessors. Each one is converted
            // through the method cache, and the result array has the same length as the reflection
            // array.
            MethodInfo[] accessors = _propertyInfo.GetAccessors();
            IMethodInfo[] builtinAccessors = new IMethodInfo[accessors.Length];

            for (int i = 0; i < accessors.Length; i++)
                builtinAccessors[i] = BuiltinMethodInfo.FromMethodInfo(accessors[i]);

            return builtinAccessors;
        }

        public IMethodInfo[] GetAccessors(bool nonPublic)
        {
            // With nonPublic set, non-public accessors are included as well.
            MethodInfo[] accessors = _propertyInfo.GetAccessors(nonPublic);
            IMethodInfo[] builtinAccessors = new IMethodInfo[accessors.Length];

            for (int i = 0; i < accessors.Length; i++)
                builtinAccessors[i] = BuiltinMethodInfo.FromMethodInfo(accessors[i]);

            return builtinAccessors;
        }

        public IMethodInfo GetGetMethod()
        {
            // Null when there is no public getter, because FromMethodInfo passes the null through.
            return BuiltinMethodInfo.FromMethodInfo(_propertyInfo.GetGetMethod());
        }

        public IMethodInfo GetGetMethod(bool nonPublic)
        {
            return BuiltinMethodInfo.FromMethodInfo(_propertyInfo.GetGetMethod(nonPublic));
        }

        public IParameterInfo[] GetIndexParameters()
        {
            // An ordinary property has no index parameters and yields an empty array. Each index
            // parameter is wrapped with the return flag cleared.
            ParameterInfo[] indexParameterInfo = _propertyInfo.GetIndexParameters();
            IParameterInfo[] indexParameters = new BuiltinParameterInfo[indexParameterInfo.Length];

            for (int i = 0; i < indexParameterInfo.Length; i++)
                indexParameters[i] = BuiltinParameterInfo.FromParameterInfo(indexParameterInfo[i], false);

            return indexParameters;
        }

        public IMethodInfo GetSetMethod()
        {
            // Null when there is no public setter, for example on a read-only property.
            return BuiltinMethodInfo.FromMethodInfo(_propertyInfo.GetSetMethod());
        }

        public IMethodInfo GetSetMethod(bool nonPublic)
        {
            return BuiltinMethodInfo.FromMethodInfo(_propertyInfo.GetSetMethod(nonPublic));
        }

        #endregion.

        #region IMemberInfo Members.

        public IDataType DeclaringType
        {
            // DeclaringType is converted through BuiltinDataType.FromType, the same path
            // ReflectedType uses.
            get { return BuiltinDataType.FromType(_propertyInfo.DeclaringType); }
        }

        public MemberTypes MemberType
        {
            get { return _propertyInfo.MemberType; }
        }

        public string MemberName
        {
            get { return _propertyInfo.Name; }
        }

        public IDataType ReflectedType
        {
            get { return BuiltinDataType.FromType(_propertyInfo.ReflectedType); }
        }

        public object[] GetCustomAttributes(bool inherit)
        {
            return _propertyInfo.GetCustomAttributes(inherit);
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _propertyInfo.GetCustomAttributes(attributeType, inherit);
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _propertyInfo.IsDefined(attributeType, inherit);
        }

        #endregion.
        
        #region IQualifiedObject Members.

        public QualifiedName Name
        {
            // A new QualifiedName is built from MemberName on every read.
            get { return new QualifiedName(MemberName); }
            // Names are read-only here, and setting one throws InvalidOperationException.
            set { throw new InvalidOperationException(); }
        }

        public IQualifiedScope ParentScope
        {
            // Scope is the reflected type. The cast throws InvalidCastException if the converted
            // type does not implement IQualifiedScope.
            get { return (IQualifiedScope)BuiltinDataType.FromType(_propertyInfo.ReflectedType); }
        }
        #endregion.
    }
}
