/*
 * Wraps a concrete IDataType in an ephemeral marker that forwards almost every type and member
 * query to the wrapped type. Members that build new types (base type, element type, array, by-ref
 * and pointer types) rewrap their results, so types derived from an ephemeral type stay marked.
 * MakeEphemeral and MakeUnephemeral convert between the two forms: MakeEphemeral never nests
 * wrappers, and MakeUnephemeral also strips the marker from array element types, rebuilding the
 * array with the same rank. The IsEphemeral extension finds the marker either on the type itself
 * or down a chain of array element types. Name is the only settable member, and setting it writes
 * through to the wrapped type.
 */
using System;

using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A marker wrapper: a type counts as ephemeral only because of the wrapper's runtime type,
    /// since every query other than the type-building ones answers exactly as the wrapped type
    /// would. Instances come from MakeEphemeral, from Void or from a subclass, because the
    /// constructor is protected.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class EphemeralDataType : IDataType, IMemberInfo
    {
        /// <summary>
        /// Assigned only in the constructor. When the wrapper comes from MakeEphemeral this is
        /// never itself a wrapper, though it may be an array whose element type is ephemeral.
        /// </summary>
        IDataType _wrappedType;
        /// <summary>
        /// Goes through MakeUnephemeral rather than returning the field directly, so an array with
        /// ephemeral elements also comes back unwrapped. For example, a wrapper around an array of
        /// Ephemeral(X) yields a plain array of X with the same rank.
        /// </summary>
        public IDataType ConcreteType
        {
            get
            {
                return MakeUnephemeral(_wrappedType);
            }
        }
        /// <summary>
        /// Idempotent: an argument that is already a wrapper is returned as-is, so calling this on
        /// a type of unknown state never nests two wrappers. A null argument throws
        /// ArgumentNullException.
        /// </summary>
        public static EphemeralDataType MakeEphemeral(IDataType concreteType)
        {
            if (concreteType == null)
                throw new ArgumentNullException("concreteType");

            var ephemeralType = concreteType as EphemeralDataType;
            if (ephemeralType != null)
                return ephemeralType;

            return new EphemeralDataType(concreteType);
        }
        /// <summary>
        /// Shared wrapper for the built-in void type. It is built directly with the constructor
        /// rather than through MakeEphemeral, and every access returns this same instance.
        /// </summary>
        public static readonly EphemeralDataType Void = new EphemeralDataType(BuiltinDataType.Void);
        /// <summary>
        /// Strips the marker in one of three ways: a wrapper yields its ConcreteType; an array is
        /// rebuilt from its recursively unwrapped element type with the same rank; any other type
        /// is returned unchanged. Example: a rank-2 array of Ephemeral(X) is not itself a wrapper,
        /// so its element unwraps to X and X.MakeArrayDataType(2) is returned. Nested arrays
        /// recurse once per level.
        /// </summary>
        public static IDataType MakeUnephemeral(IDataType ephemeralType)
        {
            var ephemeralDataType = ephemeralType as EphemeralDataType;
            if (ephemeralDataType != null)
                return ephemeralDataType.ConcreteType;

            // Reached only for non-wrappers. A wrapper around an array also gets here, through
            // ConcreteType calling back in with the wrapped array.
            if (ephemeralType.IsArray)
            {
                return MakeUnephemeral(ephemeralType.GetElementType()).MakeArrayDataType(ephemeralType.GetArrayRank());
            }
                
            return ephemeralType;
        }

        /// <summary>
        /// Only this class and its subclasses can call this directly, and it stores its argument
        /// unchecked. The null check and the guard against double wrapping live in MakeEphemeral.
        /// </summary>
        protected EphemeralDataType(IDataType concreteType)
        {
            _wrappedType = concreteType;
        }

        #region IDataType Members

        public string AssemblyFullName
        {
            get { return _wrappedType.AssemblyFullName; }
        }

        public System.Reflection.TypeAttributes Attributes
        {
            get { return _wrappedType.Attributes; }
        }

        public IDataType BaseType
        {
            // Rewrapped so that walking up the hierarchy stays in the ephemeral space. A null base
            // type is returned as null.
            get
            {
                var baseType = _wrappedType.BaseType;
                return baseType == null ? null : EphemeralDataType.MakeEphemeral(baseType);
            }
        }

        public Type CompiledType
        {
            get { return _wrappedType.CompiledType; }
        }

        public object CreateDefaultValue()
        {
            return _wrappedType.CreateDefaultValue();
        }

        /// <summary>
        /// Compares the wrapped type with the argument as given. The argument is not unwrapped
        /// first, so the result when it is itself a wrapper depends on the wrapped type's own
        /// Equals.
        /// </summary>
        public bool Equals(IDataType o)
        {
            return _wrappedType.Equals(o);
        }

        public string FullName
        {
            get { return _wrappedType.FullName; }
        }

        public Guid GUID
        {
            get { return _wrappedType.GUID; }
        }

        public System.Reflection.GenericParameterAttributes GenericParameterAttributes
        {
            get { return _wrappedType.GenericParameterAttributes; }
        }

        public int GenericParameterPosition
        {
            get { return _wrappedType.GenericParameterPosition; }
        }

        public int GetArrayRank()
        {
            return _wrappedType.GetArrayRank();
        }

        public IConstructorInfo GetConstructor(System.Reflection.BindingFlags bindingAttr, System.Reflection.Binder binder, System.Reflection.CallingConventions callConvention, IDataType[] types, System.Reflection.ParameterModifier[] modifiers)
        {
            return _wrappedType.GetConstructor(bindingAttr, binder, callConvention, types, modifiers);
        }

        public IConstructorInfo[] GetConstructors(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetConstructors(bindingAttr);
        }

        public IMemberInfo[] GetDefaultMembers()
        {
            return _wrappedType.GetDefaultMembers();
        }

        /// <summary>
        /// Rewrapped like BaseType, so the element type of an ephemeral array type is itself
        /// ephemeral.
        /// </summary>
        public IDataType GetElementType()
        {
            return EphemeralDataType.MakeEphemeral(_wrappedType.GetElementType());
        }

        public IEventInfo GetEvent(string name, System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetEvent(name, bindingAttr);
        }

        public IEventInfo[] GetEvents(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetEvents(bindingAttr);
        }

        public IFieldInfo GetField(string name, System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetField(name, bindingAttr);
        }

        public IFieldInfo[] GetFields(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetFields(bindingAttr);
        }

        /// <summary>
        /// Unlike the type-building members, lookups such as generic arguments, interfaces, nested
        /// types, members and the type definition return the wrapped type's results without
        /// rewrapping. Types reached this way are therefore not marked ephemeral.
        /// </summary>
        public IDataType[] GetGenericArguments()
        {
            return _wrappedType.GetGenericArguments();
        }

        public IDataType[] GetGenericParameterConstraints()
        {
            return _wrappedType.GetGenericParameterConstraints();
        }

        public IDataType GetGenericTypeDefinition()
        {
            return _wrappedType.GetGenericTypeDefinition();
        }

        public IDataType GetInterface(string name, bool ignoreCase)
        {
            return _wrappedType.GetInterface(name, ignoreCase);
        }

        public System.Reflection.InterfaceMapping GetInterfaceMap(IDataType interfaceType)
        {
            return _wrappedType.GetInterfaceMap(interfaceType);
        }

        public IDataType[] GetInterfaces()
        {
            return _wrappedType.GetInterfaces();
        }

        public IMemberInfo[] GetMember(string name, System.Reflection.MemberTypes type, System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetMember(name, type, bindingAttr);
        }

        public IMemberInfo[] GetMembers(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetMembers(bindingAttr);
        }

        public IMethodInfo GetMethod(string name, System.Reflection.BindingFlags bindingAttr, System.Reflection.Binder binder, System.Reflection.CallingConventions callConvention, IDataType[] types, System.Reflection.ParameterModifier[] modifiers)
        {
            return _wrappedType.GetMethod(name, bindingAttr, binder, callConvention, types, modifiers);
        }

        public IMethodInfo[] GetMethods(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetMethods(bindingAttr);
        }

        public IDataType GetNestedType(string name, System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetNestedType(name, bindingAttr);
        }

        public IDataType[] GetNestedTypes(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetNestedTypes(bindingAttr);
        }

        public IPropertyInfo[] GetProperties(System.Reflection.BindingFlags bindingAttr)
        {
            return _wrappedType.GetProperties(bindingAttr);
        }

        public IPropertyInfo GetProperty(string name, System.Reflection.BindingFlags bindingAttr, System.Reflection.Binder binder, IDataType returnType, IDataType[] types, System.Reflection.ParameterModifier[] modifiers)
        {
            return _wrappedType.GetProperty(name, bindingAttr, binder, returnType, types, modifiers);
        }

        public bool HasElementType
        {
            get { return _wrappedType.HasElementType; }
        }

        public bool IsAbstract
        {
            get { return _wrappedType.IsAbstract; }
        }

        public bool IsAnsiClass
        {
            get { return _wrappedType.IsAnsiClass; }
        }

        public bool IsArray
        {
            get { return _wrappedType.IsArray; }
        }

        /// <summary>
        /// The argument is passed through without being unwrapped.
        /// </summary>
        public bool IsAssignableFrom(IDataType c)
        {
            return _wrappedType.IsAssignableFrom(c);
        }

        public bool IsAutoClass
        {
            get { return _wrappedType.IsAutoClass; }
        }

        public bool IsAutoLayout
        {
            get { return _wrappedType.IsAutoLayout; }
        }

        public bool IsByRef
        {
            get { return _wrappedType.IsByRef; }
        }

        public bool IsCOMObject
        {
            get { return _wrappedType.IsCOMObject; }
        }

        public bool IsClass
        {
            get { return _wrappedType.IsClass; }
        }

        public bool IsCluster
        {
            get { return _wrappedType.IsCluster; }
        }

        public bool IsCompiled
        {
            get { return _wrappedType.IsCompiled; }
        }

        public bool IsContextful
        {
            get { return _wrappedType.IsContextful; }
        }

        public bool IsEnum
        {
            get { return _wrappedType.IsEnum; }
        }

        public bool IsExplicitLayout
        {
            get { return _wrappedType.IsExplicitLayout; }
        }

        public bool IsGenericParameter
        {
            get { return _wrappedType.IsGenericParameter; }
        }

        public bool IsGenericType
        {
            get { return _wrappedType.IsGenericType; }
        }

        public bool IsGenericTypeDefinition
        {
            get { return _wrappedType.IsGenericTypeDefinition; }
        }

        public bool IsImport
        {
            get { return _wrappedType.IsImport; }
        }

        public bool IsInstanceOfType(object o)
        {
            return _wrappedType.IsInstanceOfType(o);
        }

        public bool IsInterface
        {
            get { return _wrappedType.IsInterface; }
        }

        public bool IsLayoutSequential
        {
            get { return _wrappedType.IsLayoutSequential; }
        }

        public bool IsLibrary
        {
            get { return _wrappedType.IsLibrary; }
        }

        public bool IsMarshalByRef
        {
            get { return _wrappedType.IsMarshalByRef; }
        }

        public bool IsNestedAssembly
        {
            get { return _wrappedType.IsNestedAssembly; }
        }

        public bool IsNestedFamANDAssem
        {
            get { return _wrappedType.IsNestedFamANDAssem; }
        }

        public bool IsNestedFamORAssem
        {
            get { return _wrappedType.IsNestedFamORAssem; }
        }

        public bool IsNestedFamily
        {
            get { return _wrappedType.IsNestedFamily; }
        }

        public bool IsNestedPrivate
        {
            get { return _wrappedType.IsNestedPrivate; }
        }

        public bool IsNestedPublic
        {
            get { return _wrappedType.IsNestedPublic; }
        }

        public bool IsNotPublic
        {
            get { return _wrappedType.IsNotPublic; }
        }

        public bool IsPointer
        {
            get { return _wrappedType.IsPointer; }
        }

        public bool IsPrimitive
        {
            get { return _wrappedType.IsPrimitive; }
        }

        public bool IsPublic
        {
            get { return _wrappedType.IsPublic; }
        }

        public bool IsSealed
        {
            get { return _wrappedType.IsSealed; }
        }

        public bool IsSerializable
        {
            get { return _wrappedType.IsSerializable; }
        }

        public bool IsSpecialName
        {
            get { return _wrappedType.IsSpecialName; }
        }

        public bool IsSubclassOf(IDataType c)
        {
            return _wrappedType.IsSubclassOf(c);
        }

        public bool IsTypeDefinition
        {
            get { return _wrappedType.IsTypeDefinition; }
        }

        public bool IsUnicodeClass
        {
            get { return _wrappedType.IsUnicodeClass; }
        }

        public bool IsValueType
        {
            get { return _wrappedType.IsValueType; }
        }

        /// <summary>
        /// The array, by-ref and pointer builders wrap whatever type the wrapped type builds, so a
        /// derived type stays ephemeral. For example, Ephemeral(X).MakeArrayDataType(1) yields a
        /// wrapper around X's rank-1 array, which ConcreteType later unwraps back to that plain
        /// array.
        /// </summary>
        public IDataType MakeArrayDataType(int rank)
        {
            return EphemeralDataType.MakeEphemeral(_wrappedType.MakeArrayDataType(rank));
        }
        
        public IDataType MakeArrayDataType()
        {
            return EphemeralDataType.MakeEphemeral(_wrappedType.MakeArrayDataType());
        }

        public IDataType MakeByRefDataType()
        {
            return EphemeralDataType.MakeEphemeral(_wrappedType.MakeByRefDataType());
        }

        public IDataType MakePointerDataType()
        {
            return EphemeralDataType.MakeEphemeral(_wrappedType.MakePointerDataType());
        }

        public string Namespace
        {
            get { return _wrappedType.Namespace; }
        }

        public TypeCode TypeCode
        {
            get { return _wrappedType.TypeCode; }
        }

        public IDataType TypeDefinitionDataType
        {
            get { return _wrappedType.TypeDefinitionDataType; }
        }

        public IConstructorInfo TypeInitializer
        {
            get { return _wrappedType.TypeInitializer; }
        }

        #endregion



        #region IMemberInfo Members

        /// <summary>
        /// Every IMemberInfo member casts the wrapped type to IMemberInfo on each call, so a
        /// wrapped type that does not implement that interface makes them throw
        /// InvalidCastException. DeclaringType and ReflectedType come back unwrapped.
        /// </summary>
        public IDataType DeclaringType
        {
            get { return ((IMemberInfo)_wrappedType).DeclaringType; }
        }

        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return ((IMemberInfo)_wrappedType).GetCustomAttributes(attributeType, inherit);
        }

        public object[] GetCustomAttributes(bool inherit)
        {
            return ((IMemberInfo)_wrappedType).GetCustomAttributes(inherit);
        }

        public bool IsDefined(Type attributeType, bool inherit)
        {
            return ((IMemberInfo)_wrappedType).IsDefined(attributeType, inherit);
        }

        public string MemberName
        {
            get { return ((IMemberInfo)_wrappedType).MemberName; }
        }

        public System.Reflection.MemberTypes MemberType
        {
            get { return ((IMemberInfo)_wrappedType).MemberType; }
        }

        public IDataType ReflectedType
        {
            get { return ((IMemberInfo)_wrappedType).ReflectedType; }
        }

        #endregion

        #region IQualifiedObject Members

        /// <summary>
        /// The setter writes through to the wrapped type, so renaming a wrapper renames the
        /// underlying type object that other holders share, wrapped or not.
        /// </summary>
        public QualifiedName Name
        {
            get { return _wrappedType.Name; }
            set { _wrappedType.Name = value; }
        }

        public IQualifiedScope ParentScope
        {
            get { return _wrappedType.ParentScope; }
        }

        #endregion
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal static class EphemeralDataTypeHelper
    {
        /// <summary>
        /// Returns false for null and true for a wrapper. A plain array recurses into its element
        /// type, and anything else gives false. Example: a plain rank-1 array of Ephemeral(X) gives
        /// true through the recursion, while a plain array of X gives false.
        /// </summary>
        public static bool IsEphemeral(this IDataType type)
        {
            if (type == null)
                return false;

            // Checked before IsArray, so a wrapper around an array answers true without its
            // element type being inspected.
            if (type as EphemeralDataType != null)
                return true;

            if (type.IsArray)
                return IsEphemeral(type.GetElementType());

            return false;
        }
    }
}
