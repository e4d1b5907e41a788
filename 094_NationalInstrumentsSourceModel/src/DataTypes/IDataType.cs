using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Defines the types of calls a visitor can accept.
    /// </summary>
    public enum VisitorTypeClass
    {
        /// <summary>
        /// Defines a numeric type.
        /// </summary>
        Numeric,

        /// <summary>
        /// Defines a boolean type.
        /// </summary>
		Boolean,

        /// <summary>
        /// Defines a string type.
        /// </summary>
		String,

        /// <summary>
        /// Defines an array type class.
        /// </summary>
		Array,

        /// <summary>
        /// Defines a cluster type class.
        /// </summary>
		Cluster,

        /// <summary>
        /// Defines a StructT type which is a value class type without any generic parameters.
        /// </summary>
        ValueClass,

        /// <summary>
        /// Defines any other kind of value.
        /// </summary>
        Value,

        /// <summary>
        /// Defines a class type class.
        /// </summary>
        Class,
    }

    /// <summary>
    /// How type's <see cref="Type.ToString()"/> should behave.
    /// </summary>
    public enum TypeStringFormat
    {
        /// <summary>
        /// The default - type name with namespace.
        /// </summary>
        Long,

        /// <summary>
        /// Just type name.
        /// </summary>
        Short,

        /// <summary>
        /// Intermediate types ("[]", "[]&") get skipped, type name gets simplified
        /// (e.g. "System.Double" -> "Double").
        /// </summary>
        Compact,

        /// <summary>
        /// Variancy plus array specific representation (e.g. "[2-Dim]").
        /// </summary>
        Minimal,
    }

    /// <summary>
    /// This interface mirrors the System.Type class.
    /// </summary>
    public interface IDataType : IMemberInfo, NationalInstruments.SourceModel.Naming.IQualifiedObject
    {
        /// <summary>
        /// Returns the full name of the Assembly of the type.
        /// </summary>
        string AssemblyFullName { get; }

        /// <summary>
        /// Returns a <see cref="TypeAttributes"/> for the type.
        /// </summary>
        TypeAttributes Attributes { get; }

        /// <summary>
        /// Returns the type from which the current Type directly inherits.
        /// </summary>
        IDataType BaseType { get; }

        /// <summary>
        /// Gets the <see cref="CompiledType"/>.
        /// </summary>
        Type CompiledType { get; }

        /// <summary>
        /// Returns the full name of the Type.
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Gets the generic parameter attributes.
        /// </summary>
        GenericParameterAttributes GenericParameterAttributes { get; }

        /// <summary>
        /// Gets the position of the type parameter in the type parameter list of the generic type or method that declared the parameter, when the Type object represents a type parameter of a generic type or a generic method.
        /// </summary>
        int GenericParameterPosition { get; }

        /// <summary>
        /// Gets the GUID associated with the Type object.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "GUID", Justification = "TODO")]
        Guid GUID { get; }

        /// <summary>
        /// Gets a value indicating whether the current Type encompasses or refers to another type; that is, whether the current Type is an array, a pointer, or is passed by reference.
        /// </summary>
        bool HasElementType { get; }

        /// <summary>
        /// Checks if this is an abstract type.
        /// </summary>
        /// <returns>True, if this is an abstract type.</returns>
        bool IsAbstract { get; }

        /// <summary>
        /// Checks if this is an ANSI type
        /// </summary>
        bool IsAnsiClass { get; }

        /// <summary>
        /// Gets a value indicating whether the Type is an array.
        /// </summary>
        bool IsArray { get; }

        /// <summary>
        /// Gets a value indicating whether the type is an auto class.
        /// </summary>
        bool IsAutoClass { get; }

        /// <summary>
        /// Gets a value indicating whether the layout is Auto is true for this type.
        /// </summary>
        bool IsAutoLayout { get; }

        /// <summary>
        /// Returns true if the type is a reference (e.g. a pass by reference parameter)
        /// </summary>
        bool IsByRef { get; }

        /// <summary>
        /// Returns true if this is a class.
        /// </summary>
        /// <returns>True, if it is class, false otherwise.</returns>
        bool IsClass { get; }

        /// <summary>
        /// Returns true if this is a cluster.
        /// </summary>
        /// <returns>True, if it is cluster, false otherwise.</returns>
        bool IsCluster { get; }

        /// <summary>
        /// Checks if the type is a COM object
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "COM", Justification = "TODO")]
        bool IsCOMObject { get; }

        /// <summary>
        /// Returns true if this is a compiled type
        /// </summary>
        bool IsCompiled { get; }

        /// <summary>
        /// Checks if the type is context-relative
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Contextful", Justification = "TODO")]
        bool IsContextful { get; }

        /// <summary>
        /// Returns true if this is an enum.
        /// </summary>
        /// <returns>True, if it is enum, false otherwise.</returns>
        bool IsEnum { get; }

        /// <summary>
        /// Gets a value indicating the layout is explicit
        /// </summary>
        bool IsExplicitLayout { get; }

        /// <summary>
        /// Gets a value indicating whether the current Type represents a type parameter in the definition of a generic type or method.
        /// </summary>
        bool IsGenericParameter { get; }

        /// <summary>
        /// Gets a value indicating whether the current Type is a generic type.
        /// </summary>
        bool IsGenericType { get; }

        /// <summary>
        /// Gets a value indicating whether the current Type represents a generic type definition, from which other generic types can be constructed.
        /// </summary>
        bool IsGenericTypeDefinition { get; }

        /// <summary>
        /// Returns true if this is an imported data type.
        /// </summary>
        bool IsImport { get; }

        /// <summary>
        /// Gets a value indicating whether the Type is an interface; that is, not a class or a value type.
        /// </summary>
        bool IsInterface { get; }

        /// <summary>
        /// 	Gets a value indicating whether layout is Sequential is true for this type.
        /// </summary>
        bool IsLayoutSequential { get; }

        /// <summary>
        /// returns true if this is a library
        /// </summary>
        /// <returns>true, if this is a library, false otherwise.</returns>
        bool IsLibrary { get; }

        /// <summary>
        /// When overridden in a derived class, determines whether a Common Language Runtime object is marshaled by reference.
        /// </summary>
        bool IsMarshalByRef { get; }

        /// <summary>
        /// Gets a value that indicates whether the Type is nested and visible only within its own assembly.
        /// </summary>
        bool IsNestedAssembly { get; }

        /// <summary>
        /// Gets a value that indicates whether a class is nested and visible only within its own family.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Fam", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AND", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Assem", Justification = "TODO")]
        bool IsNestedFamANDAssem { get; }

        /// <summary>
        /// Gets a value that indicates whether the class is nested and visible only within its own family.
        /// </summary>
        bool IsNestedFamily { get; }

        /// <summary>
        /// Gets a value that indicates whether the class is nested and visible only within its own family or within its own assembly.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Assem", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Fam", Justification = "TODO")]
        bool IsNestedFamORAssem { get; }

        /// <summary>
        /// Gets a value that indicates whether a class is nested and declared private.
        /// </summary>
        bool IsNestedPrivate { get; }

        /// <summary>
        /// Gets a value indicating whether a class is nested and declared public.
        /// </summary>
        bool IsNestedPublic { get; }

        /// <summary>
        /// Gets a value indicating whether a class is not declared public.
        /// </summary>
        bool IsNotPublic { get; }

        /// <summary>
        /// Returns true if the type is a PointerType.
        /// </summary>
        bool IsPointer { get; }

        /// <summary>
        /// Returns true if the type is primitive (numeric, boolean or string).
        /// </summary>
        bool IsPrimitive { get; }

        /// <summary>
        /// Gets a value indicating whether the class is public.
        /// </summary>
        bool IsPublic { get; }

        /// <summary>
        /// Gets a value indicating whether the Type is declared sealed.
        /// </summary>
        bool IsSealed { get; }

        /// <summary>
        /// Returns a bool if the Type is serializable.
        /// </summary>
        /// <returns>true, if it is a serializable, false otherwise.</returns>
        bool IsSerializable { get; }

        /// <summary>
        /// 	Gets a value indicating whether the type has a name that requires special handling.
        /// </summary>
        bool IsSpecialName { get; }

        /// <summary>
        /// Returns true if this is a data type definition. This currently corresponds to
        /// <see cref="IsCompiled"/>.
        /// </summary>
        bool IsTypeDefinition { get; }

        /// <summary>
        /// This returns true if LPTSTR is to be marshaled as 2-byte unicode characters
        /// </summary>
        bool IsUnicodeClass { get; }

        /// <summary>
        /// 	Gets a value indicating whether the Type is a value type.
        /// </summary>
        bool IsValueType { get; }

        /// <summary>
        /// Gets the namespace
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace", Justification = "TODO")]
        string Namespace { get; }

        /// <summary>
        /// Gets the underlying system type <see cref="TypeCode"/> for this type.
        /// </summary>
        TypeCode TypeCode { get; }

        /// <summary>
        /// Gets a data type that represents the declaration of this data type.
        /// </summary>
        IDataType TypeDefinitionDataType { get; }

        /// <summary>
        /// Typeinitializer
        /// </summary>
        IConstructorInfo TypeInitializer { get; }

        /// <summary>
        /// Returns a value which indicates whether the given data type is equal to this data type.
        /// </summary>
        /// <param name="o">The data type to compare to this data type.</param>
        /// <returns>Returns true if the given data type equals this data type, returns false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "TODO")]
        bool Equals(IDataType o);

        /// <summary>
        /// Returns the number of dimensions in an array if this type is an array, otherwise -1
        /// is returned
        /// </summary>
        /// <returns>Number of dimensions in an array if the type is an array, -1 otherwise</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        int GetArrayRank();

        /// <summary>
        /// Returns the constructor with the given properties.
        /// </summary>
        /// <param name="bindingAttr">The binding flags of the constructor</param>
        /// <param name="binder">A Binder-object</param>
        /// <param name="callConvention">The calling attributes of the call convention</param>
        /// <param name="types">Array of data types representing the parameter types of the constructor</param>
        /// <param name="modifiers">Array of parameter modifiers</param>
        /// <returns>Returns a constructor if the specified constructor is found, returns null otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IConstructorInfo GetConstructor(BindingFlags bindingAttr, Binder binder, CallingConventions callConvention, IDataType[] types, ParameterModifier[] modifiers);

        /// <summary>
        /// Returns an array of the constructors of the data type.
        /// </summary>
        /// <param name="bindingAttr">Specifies the binding for the constructor</param>
        /// <returns>Returns the constructors if the constructors are found, returns null otherwise</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IConstructorInfo[] GetConstructors(BindingFlags bindingAttr);

        /// <summary>
        /// Returns the members of the data type that can be accessed through the default
        /// members access mechanism.
        /// </summary>
        IMemberInfo[] GetDefaultMembers();

        /// <summary>
        /// Gets the data type of the object encompassed or referred to by the current array,
        /// pointer or ByRef.
        /// </summary>
        /// <returns>Returns the data type of the item the data type sisposes over if the current type is an array,pointer or ByRef, returns null otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IDataType GetElementType();

        /// <summary>
        /// Returns an generated EventInfo object representing the specified event.
        /// </summary>
        /// <param name="name">The name of the event</param>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>Returns the event if the event is found, returns null otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IEventInfo GetEvent(
            string name,
            BindingFlags bindingAttr);

        /// <summary>
        /// Returns a list of the generated EventInfo objects representing the events known to the type.
        /// </summary>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>
        /// Returns a list of the generated EventInfo objects representing the events known to the type if
        /// some are found, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IEventInfo[] GetEvents(BindingFlags bindingAttr);

        /// <summary>
        /// Returns a FieldInfo object representing the specified field.
        /// </summary>
        /// <param name="name">The name of the field to find</param>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>
        /// Returns a FieldInfo object if the specified field is found, returns null
        /// otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IFieldInfo GetField(
            string name,
            BindingFlags bindingAttr);

        /// <summary>
        /// Returns an array of fields known to the type.
        /// </summary>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>
        /// Returns an array of the found fields if field are found, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IFieldInfo[] GetFields(BindingFlags bindingAttr);

        /// <summary>
        /// Returns an array of Type objects that are generic arguments to this type.
        /// </summary>
        /// <returns>
        /// Returns an array of Type objects that are generic arguments to this type.
        /// </returns>
        IDataType[] GetGenericArguments();

        /// <summary>
        /// Returns an array of DataType objects that are constraints on current DataType.
        /// </summary>
        /// <returns>
        /// Returns an array of DataType objects that are constraints on current DataType.
        /// </returns>
        IDataType[] GetGenericParameterConstraints();

        /// <summary>
        /// Gets a DataType object that represents a generic type definition from which
        /// the current generic type can be constructed.
        /// </summary>
        /// <returns>
        /// Returns the data type for the generic type definition, returns null if no generic type definition was found.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IDataType GetGenericTypeDefinition();

        /// <summary>
        /// Gets an interface of the type.
        /// </summary>
        /// <param name="name">The interface to get</param>
        /// <param name="ignoreCase">Not fully supported by the compiled types
        /// as of today.</param>
        /// <returns>Returns the interface if the interface is found, return null otherwise.</returns>
        IDataType GetInterface(string name, bool ignoreCase);

        /// <summary>
        /// Returns an InterfaceMapping object which contains the interface methods for the interface
        /// interfaceType, as it is mapped on the current type.
        /// </summary>
        /// <param name="interfaceType">The interface type to retrieve a mapping for.</param>
        /// <returns>Returns an interface mapping object, returns null if not found.</returns>
        InterfaceMapping GetInterfaceMap(IDataType interfaceType);

        /// <summary>
        /// Returns an array of data types of the interfaces the type implements.
        /// </summary>
        /// <returns>
        /// Returns an array of data types of the interfaces the type implements,
        /// returns null if no interfaces are found.
        /// </returns>
        IDataType[] GetInterfaces();

        /// <summary>
        /// Returns members that correspons with the provided members information.
        /// </summary>
        /// <param name="name">The name of the methods to find.</param>
        /// <param name="type">The member type.</param>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>
        /// Returns a MemberInfo array with the found members if the members are
        /// found, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IMemberInfo[] GetMember(string name, MemberTypes type, BindingFlags bindingAttr);

        /// <summary>
        /// Returns an array of members known to this type.
        /// </summary>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>
        /// Returns a MemberInfo array of found members, if members are found, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IMemberInfo[] GetMembers(BindingFlags bindingAttr);

        /// <summary>
        /// Returns the requested method with the given properties.
        /// </summary>
        /// <param name="name">The name of the method.</param>
        /// <param name="bindingAttr">
        /// A System.Reflection.BindingFlags enumerator used to control the search.
        /// </param>
        /// <param name="binder">A Binder instance used to choose the appropriate method. If null, the default binder is used.</param>
        /// <param name="callConvention">The calling conventions used to call the method.</param>
        /// <param name="types">Array of data types to specify the parameter types of the method. </param>
        /// <param name="modifiers">
        /// Array of System.Reflection.ParameterModifier objects representing the attributes associated
        /// with the corresponding element in the types array. The default binder does not process this
        /// parameter.
        /// </param>
        /// <returns>
        /// Returns the method if the method is found, returns null otherwise.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IMethodInfo GetMethod(
            string name,
            BindingFlags bindingAttr,
            Binder binder,
            CallingConventions callConvention,
            IDataType[] types,
            ParameterModifier[] modifiers);

        /// <summary>
        /// Returns an array of the data type's methods.
        /// </summary>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>Returns an array with the models if methods are found, returns null otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IMethodInfo[] GetMethods(BindingFlags bindingAttr);

        /// <summary>
        /// Returns the Type object for a type that is nested in this type and matches the specified name.
        /// </summary>
        /// <param name="name">The name of the nested thype to find.</param>
        /// <param name="bindingAttr">A bitmask comprised of one or more System.Reflection.BindingFlags that specify how the search is conducted.</param>
        /// <returns>
        /// Returns a Type object representing the nested type that matches the specified requirements, if found; otherwise, null.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IDataType GetNestedType(string name, BindingFlags bindingAttr);

        /// <summary>
        /// Returns the Types nested in the current object.
        /// </summary>
        /// <param name="bindingAttr">A bitmask comprised of one or more System.Reflection.BindingFlags that specify how the search is conducted.</param>
        /// <returns>An array of Types representing all the types nested in the current object that match the specified binding constraints.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IDataType[] GetNestedTypes(BindingFlags bindingAttr);

        /// <summary>
        /// Returns a list of PropertyInfo objects reflecting all the properties of the current Type.
        /// </summary>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <returns>Returns a list of PropertyInfo objects.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IPropertyInfo[] GetProperties(BindingFlags bindingAttr);

        /// <summary>
        /// Returns the requested property with the given properties.
        /// </summary>
        /// <param name="name">The name of the requested property.</param>
        /// <param name="bindingAttr">
        /// A BindingFlags bit flag used to control the search.
        /// </param>
        /// <param name="binder">
        /// A Binder instance that defines a set of properties and enables binding, which can
        /// involve selection of an overloaded member, coercion of argument types, and invocation of a member through reflection. If
        /// binder is null, the default binder is used.
        /// </param>
        /// <param name="returnType">The return type of the property.</param>
        /// <param name="types">
        /// Array of data types to specify the number and data types of the indexed properties to get.
        /// </param>
        /// <param name="modifiers">
        /// Array of System.Reflection.ParameterModifier objects representing the attributes associated
        /// with the corresponding element in the types array. The default binder does not process this
        /// parameter.
        /// </param>
        /// <returns>Returns the property if the property is found, returns null otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Attr", Justification = "TODO")]
        IPropertyInfo GetProperty(
            string name,
            BindingFlags bindingAttr,
            Binder binder,
            IDataType returnType,
            IDataType[] types,
            ParameterModifier[] modifiers);

        /// <summary>
        /// Returns whether a datatype instance of a derived class can be assigned to the current datatype.
        /// </summary>
        /// <param name="c">The datatype that needs to be checked for assignability.</param>
        /// <returns>True if a datatype instance of a derived class can be assigned to the current datatype.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        bool IsAssignableFrom(IDataType c);

        /// <summary>
        /// Returns whether an object is an instance of this type.
        /// </summary>
        /// <param name="o">The object that needs to be checked for assignability.</param>
        /// <returns>Returns whether an object is an instance of this type.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "o", Justification = "TODO")]
        bool IsInstanceOfType(object o);

        /// <summary>
        /// Returns whether the current datatype is a subclass of a datatype
        /// </summary>
        /// <param name="c">The datatype that needs to be checked for being a superclass of the current datatype.</param>
        /// <returns>true if this data type is a subtype of the data type c, false otherwise.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        bool IsSubclassOf(IDataType c);

        /// <summary>
        /// Makes an array data type with the rank 1
        /// </summary>
        /// <returns>the array data type of the type this method is called on</returns>
        IDataType MakeArrayDataType();

        /// <summary>
        /// Makes an array data type with the given rank
        /// </summary>
        /// <param name="rank">the rank of the array data type</param>
        /// <returns>an array data type</returns>
        IDataType MakeArrayDataType(int rank);

        /// <summary>
        /// Makes a ref data type
        /// </summary>
        /// <returns>a ref data type</returns>
        IDataType MakeByRefDataType();

        /// <summary>
        /// Makes a pointer data type
        /// </summary>
        /// <returns>a pointer data type</returns>
        IDataType MakePointerDataType();

        /// <summary>
        /// Returns the a default instance for the given data type. For example String has a
        /// null value associated with it, Integer has a 0 value, Boolean has a false value.
        /// </summary>
        /// <returns>Returns a default instance for the given data type</returns>
		object CreateDefaultValue();
    }
}
