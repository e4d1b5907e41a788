/*
 * Wraps reflection FieldInfo objects as IFieldInfo. FromFieldInfo keeps at most one wrapper per
 * FieldInfo in a static dictionary. Most members forward straight to the wrapped FieldInfo, and
 * field and owner types are converted through BuiltinDataType.FromType. The custom-modifier and
 * raw-constant methods throw NotSupportedException instead of forwarding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Provides a concrete implementation of IFieldInfo that references and wraps PICA and 
    /// compiled fields.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class BuiltinFieldInfo : IFieldInfo
    {
        /// <summary>
        /// Static cache shared by every caller, and nothing in this class removes entries, so each
        /// FieldInfo keeps the same wrapper once created.
        /// </summary>
        private static Dictionary<FieldInfo, BuiltinFieldInfo> _fieldInfos = new Dictionary<FieldInfo,BuiltinFieldInfo>();
        private FieldInfo _fieldInfo;

        /// <summary>
        /// Private constructor, so instances come only from FromFieldInfo and stay one per
        /// FieldInfo.
        /// </summary>
        private BuiltinFieldInfo(FieldInfo fieldInfo)
        {
            _fieldInfo = fieldInfo;
        }

        /// <summary>
        /// Creates a BuiltinFieldInfo object from a compiled FieldInfo object.
        /// </summary>
        /// <param name="fieldInfo">The FieldInfo object to wrap.</param>
        /// <returns>An IFieldInfo object wrapping the FieldInfo object.</returns>
        public static IFieldInfo FromFieldInfo(FieldInfo fieldInfo)
        {
            // A null FieldInfo yields null and leaves the cache untouched.
            if (fieldInfo == null)
                return null;

            BuiltinFieldInfo builtinFieldInfo;
            // A cached wrapper is returned as is.
            if (_fieldInfos.TryGetValue(fieldInfo, out builtinFieldInfo))
                return builtinFieldInfo;

            // A first request creates the wrapper and stores it before returning, so a repeat call
            // returns this same object.
            builtinFieldInfo = new BuiltinFieldInfo(fieldInfo);
            _fieldInfos[fieldInfo] = builtinFieldInfo;
            return builtinFieldInfo;
        }

        #region IFieldInfo Members.

        public FieldAttributes Attributes
        {
            get { return _fieldInfo.Attributes; }
        }

        public FieldInfo CompiledField
        {
            get { return _fieldInfo; }
        }

        public IDataType FieldType
        {
            // Converted to IDataType on each read rather than stored in the wrapper.
            get { return BuiltinDataType.FromType(_fieldInfo.FieldType); }
        }

        /// <summary>
        /// True for fields visible only within their assembly.
        /// </summary>
        public bool IsAssembly
        {
            get { return _fieldInfo.IsAssembly; }
        }

        public bool IsCompiled
        {
            get { return true; }
        }

        public bool IsFamily
        {
            get { return _fieldInfo.IsFamily; }
        }

        /// <summary>
        /// Protected and internal, so visible only to derived types inside the same assembly.
        /// </summary>
        public bool IsFamilyAndAssembly
        {
            get { return _fieldInfo.IsFamilyAndAssembly; }
        }

        /// <summary>
        /// Protected or internal, so visible to derived types anywhere and to any code in the
        /// assembly.
        /// </summary>
        public bool IsFamilyOrAssembly
        {
            get { return _fieldInfo.IsFamilyOrAssembly; }
        }

        /// <summary>
        /// True for readonly fields, which can only be assigned during initialization or in a
        /// constructor.
        /// </summary>
        public bool IsInitOnly
        {
            get { return _fieldInfo.IsInitOnly; }
        }

        /// <summary>
        /// True for constants whose value is fixed at compile time.
        /// </summary>
        public bool IsLiteral
        {
            get { return _fieldInfo.IsLiteral; }
        }

        public bool IsNotSerialized
        {
            get { return _fieldInfo.IsNotSerialized; }
        }

        public bool IsPinvokeImpl
        {
            get { return _fieldInfo.IsPinvokeImpl; }
        }


        public bool IsPrivate
        {
            get { return _fieldInfo.IsPrivate; }
        }

        public bool IsPublic
        {
            get { return _fieldInfo.IsPublic; }
        }

        public bool IsSpecialName
        {
            get { return _fieldInfo.IsSpecialName; }
        }

        public bool IsStatic
        {
            get { return _fieldInfo.IsStatic; }
        }

        /// <summary>
        /// Throws NotSupportedException for every field, so callers of IFieldInfo must not expect
        /// custom modifiers from builtin fields.
        /// </summary>
        public IDataType[] GetOptionalCustomModifiers()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Also throws. Constant values are not available through this wrapper even when IsLiteral
        /// is true.
        /// </summary>
        public object GetRawConstantValue()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Throws NotSupportedException in the same way as the optional-modifier method.
        /// </summary>
        public IDataType[] GetRequiredCustomModifiers()
        {
            throw new NotSupportedException();
        }

        #endregion.

        #region IMemberInfo Members.

        public IDataType DeclaringType
        {
            // Converted through BuiltinDataType.FromType, which is the same path that FieldType
            // uses.
            get { return BuiltinDataType.FromType(_fieldInfo.DeclaringType); }
        }

        public MemberTypes MemberType
        {
            get { return _fieldInfo.MemberType; }
        }

        public string MemberName
        {
            get { return _fieldInfo.Name; }
        }

        public IDataType ReflectedType
        {
            get { return BuiltinDataType.FromType(_fieldInfo.ReflectedType); }
        }

        public object[] GetCustomAttributes(bool inherit)
        {
            return _fieldInfo.GetCustomAttributes(inherit);
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _fieldInfo.GetCustomAttributes(attributeType, inherit);
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _fieldInfo.IsDefined(attributeType, inherit);
        }

        #endregion.
    }
}
