/*
 * Wraps reflection MethodInfo objects as IMethodInfo, and also serves as the method wrapper for
 * the event and property wrappers. FromMethodInfo keeps one wrapper per MethodInfo in a static
 * dictionary. MakeGenericMethod is the only member shown that creates a wrapper outside that
 * dictionary. A method counts as a virtual instrument when it carries VirtualInstrumentAttribute.
 * For such methods, MemberName and Name take the name parsed from that attribute instead of the
 * reflection name, and the attribute check runs once and is then cached in the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SourceModel.Naming;


namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Provides a concrete implementation of IMethodInfo that references and wraps PICA and 
    /// compiled methods.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Builtin", Justification = "TODO")]
    public sealed class BuiltinMethodInfo : IMethodInfo
    {
        #region Private Statics
        // one-to-one mapping between MethodInfo objects and BuiltinMethodInfo objects
        // this is used to return the same MethodInfo object over the lifetime of the data browser.
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static BuiltinMethodInfo()
        {
            // The dictionary is created here, before any static member runs, so FromMethodInfo
            // never sees it unset.
            _methodInfoMapping = new Dictionary<MethodInfo, BuiltinMethodInfo>();
        }

        // Cached list of MethodInfo objects that have already been created.
        private static Dictionary<MethodInfo, BuiltinMethodInfo> _methodInfoMapping;
        #endregion.
        #region Private Members
        // Holds the wrapped MethodInfo.
        private MethodInfo _methodInfo;
        /// <summary>
        /// Holds the cached result of the attribute check. It is only meaningful once _isVIKnown is
        /// true.
        /// </summary>
        private bool _isVI;
        /// <summary>
        /// False until IsVirtualInstrument first runs. After that, _isVI is returned without
        /// querying reflection again.
        /// </summary>
        private bool _isVIKnown;
        #endregion.

        /// <summary>
        /// Prevents a default instance of the <see cref="BuiltinMethodInfo"/> class from being created.
        /// </summary>
        /// <param name="methodInfo">The method info.</param>
        private BuiltinMethodInfo(MethodInfo methodInfo)
        {
            // The wrapped MethodInfo is never reassigned after this, which is why the lazily
            // cached attribute result stays valid.
            _methodInfo = methodInfo;
        }

        /// <summary>
        /// Creates a BuiltinMethodInfo object from a compiled MethodInfo object.
        /// </summary>
        /// <param name="methodInfo">The MethodInfo object to wrap.</param>
        /// <returns>An BuiltinMethodInfo object wrapping the MethodInfo object.</returns>
        public static IMethodInfo FromMethodInfo(MethodInfo methodInfo)
        {
            // A null MethodInfo gives null. This lets accessor lookups with no matching method
            // pass straight through.
            if (methodInfo == null)
                return null;

            BuiltinMethodInfo builtinMethodInfo;
            // Returns the existing wrapper, so equal MethodInfo keys always map to one
            // BuiltinMethodInfo.
            if (_methodInfoMapping.TryGetValue(methodInfo, out builtinMethodInfo))
                return builtinMethodInfo;

            // A miss creates the wrapper and stores it under its MethodInfo before returning it.
            builtinMethodInfo = new BuiltinMethodInfo(methodInfo);
            _methodInfoMapping[methodInfo] = builtinMethodInfo;
            return builtinMethodInfo;
        }

        #region IMethodInfo Members.

        public IParameterInfo ReturnParameter
        {
            // Wrapped with the return flag set, so the parameter's Name can look for
            // ParameterAttribute on the method itself and falls back to "return".
            get { return BuiltinParameterInfo.FromParameterInfo(_methodInfo.ReturnParameter, true); }
        }

        public IDataType ReturnType
        {
            get { return BuiltinDataType.FromType(_methodInfo.ReturnType); }
        }

        /// <summary>
        /// Gets the ICustomAttributeProvider object for this parameter.
        /// </summary>
        public ICustomAttributeProvider ReturnTypeCustomAttributes
        {
            // Returned unwrapped, straight from reflection.
            get { return _methodInfo.ReturnTypeCustomAttributes; }
        }

        public IMethodInfo GetBaseDefinition()
        {
            // The base definition goes through the cache and keeps the one-wrapper-per-method
            // rule.
            return FromMethodInfo(_methodInfo.GetBaseDefinition());
        }

        /// <summary>
        /// Reflection throws InvalidOperationException if the method is not generic. Otherwise the
        /// definition goes through the cache like any other method.
        /// </summary>
        public IMethodInfo GetGenericMethodDefinition()
        {
            return FromMethodInfo(_methodInfo.GetGenericMethodDefinition());
        }

        /// <summary>
        /// Builds a new wrapper directly instead of calling FromMethodInfo. Each call therefore
        /// returns a distinct object that is not stored in the cache, even for identical type
        /// arguments.
        /// </summary>
        public IMethodInfo MakeGenericMethod(params IDataType[] typeArguments)
        {
            return new BuiltinMethodInfo(_methodInfo.MakeGenericMethod(BuiltinDataType.ToTypes(typeArguments)));
        }

        #endregion.

        #region IMethodBase Members.

        public MethodAttributes Attributes
        {
            get { return _methodInfo.Attributes; }
        }

        public CallingConventions CallingConvention
        {
            get { return _methodInfo.CallingConvention; }
        }

        /// <summary>
        /// Exposes the wrapped MethodInfo as its MethodBase.
        /// </summary>
        public MethodBase CompiledMethod
        {
            get { return _methodInfo; }
        }

        public bool ContainsGenericParameters
        {
            get { return _methodInfo.ContainsGenericParameters; }
        }

        public bool IsAbstract
        {
            get { return _methodInfo.IsAbstract; }
        }

        public bool IsAssembly
        {
            get { return _methodInfo.IsAssembly; }
        }

        public bool IsConstructor
        {
            get { return _methodInfo.IsConstructor; }
        }

        public bool IsCompiled
        {
            get { return true; }
        }

        public bool IsFamily
        {
            get { return _methodInfo.IsFamily; }
        }

        public bool IsFamilyAndAssembly
        {
            get { return _methodInfo.IsFamilyAndAssembly; }
        }

        public bool IsFamilyOrAssembly
        {
            get { return _methodInfo.IsFamilyOrAssembly; }
        }

        public bool IsFinal
        {
            get { return _methodInfo.IsFinal; }
        }

        public bool IsGenericMethod
        {
            get { return _methodInfo.IsGenericMethod; }
        }

        public bool IsGenericMethodDefinition
        {
            get { return _methodInfo.IsGenericMethodDefinition; }
        }

        public bool IsHideBySig
        {
            get { return _methodInfo.IsHideBySig; }
        }

        public bool IsPrivate
        {
            get { return _methodInfo.IsPrivate; }
        }

        public bool IsPublic
        {
            get { return _methodInfo.IsPublic; }
        }

        public bool IsSpecialName
        {
            get { return _methodInfo.IsSpecialName; }
        }

        public bool IsStatic
        {
            get { return _methodInfo.IsStatic; }
        }

        public bool IsVirtual
        {
            get { return _methodInfo.IsVirtual; }
        }

        /// <summary>
        /// Gets whether this method info is a virtual instrument or not.
        /// </summary>
        /// <remarks>
        /// This only checks for a virtual instrument attribute on the method, it does not find methods implemented
        /// for virtual methods from different units or controls.
        /// </remarks>
        public bool IsVirtualInstrument
        {
            get
            {
                // The first read checks for VirtualInstrumentAttribute, including inherited ones,
                // and records the answer. Later reads return the stored value.
                if (!_isVIKnown)
                {
                    _isVI = _methodInfo.IsDefined(typeof(VirtualInstrumentAttribute), true);
                    _isVIKnown = true;
                }
                return _isVI;
            }
        }

        public IDataType[] GetGenericArguments()
        {
            // Each generic argument is converted through BuiltinDataType.FromTypes.
            return BuiltinDataType.FromTypes(_methodInfo.GetGenericArguments());
        }

        public MethodImplAttributes GetMethodImplementationFlags()
        {
            return _methodInfo.GetMethodImplementationFlags();
        }

        public IParameterInfo[] GetParameters()
        {
            // Each reflection parameter is wrapped with the return flag cleared. A method with no
            // parameters yields an empty array.
            ParameterInfo[] parameterInfos = _methodInfo.GetParameters();
            IParameterInfo[] parameters = new BuiltinParameterInfo[parameterInfos.Length];

            for (int i = 0; i < parameterInfos.Length; i++)
                parameters[i] = BuiltinParameterInfo.FromParameterInfo(parameterInfos[i], false);

            return parameters;
        }

        #endregion.

        #region IMemberInfo Members.

        public IDataType DeclaringType
        {
            get { return BuiltinDataType.FromType(_methodInfo.DeclaringType); }
        }

        public MemberTypes MemberType
        {
            get { return _methodInfo.MemberType; }
        }

        public string MemberName
        {
            get 
            {
                // For a virtual instrument the string form of the attribute's parsed name is used
                // instead of the reflection name.
                if (IsVirtualInstrument)
                    return VirtualInstrumentName.ToString();

                return _methodInfo.Name;
            }
        }

        public IDataType ReflectedType
        {
            get { return BuiltinDataType.FromType(_methodInfo.ReflectedType); }
        }

        public object[] GetCustomAttributes(bool inherit)
        {
            return _methodInfo.GetCustomAttributes(inherit);
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _methodInfo.GetCustomAttributes(attributeType, inherit);
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _methodInfo.IsDefined(attributeType, inherit);
        }

        #endregion.

        #region IQualifiedObject Members.

        public QualifiedName Name
        {
            get
            {
                // A virtual instrument returns the name parsed from its attribute. Any other
                // method gets a new QualifiedName built from MemberName on each read.
                if (IsVirtualInstrument)
                    return VirtualInstrumentName;

                return new QualifiedName(MemberName);
            }
            // Names are read-only here. Any attempt to set one throws InvalidOperationException.
            set { throw new InvalidOperationException(); }
        }

        public IQualifiedScope ParentScope
        {
            // The cast throws InvalidCastException if the converted reflected type does not
            // implement IQualifiedScope.
            get { return (IQualifiedScope)BuiltinDataType.FromType(_methodInfo.ReflectedType); }
        }
        #endregion.

        private QualifiedName VirtualInstrumentName
        {
            get
            {
                // Looks the attribute up again, including inherited ones, and parses its Name on
                // every read. The result is not cached, and null is returned when the attribute is
                // absent.
                VirtualInstrumentAttribute virtualInstrumentAttribute = Attribute.GetCustomAttribute(_methodInfo, typeof(VirtualInstrumentAttribute), true) as VirtualInstrumentAttribute;
                if (virtualInstrumentAttribute != null)
                    return QualifiedName.Parse(virtualInstrumentAttribute.Name);
                return null;
            }
        }
    }
}
