using System;
using System.Reflection;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// Compiled method info which tracks compilation progress
    /// </summary>
    public class CompiledMethodInfo : IMethodInfo
    {
        /// <summary>
        /// Every member except CompiledMethod and IsCompiled reads through this field. Those
        /// members therefore describe the model's method, not the emitted one, and they need a
        /// non-null methodInfo from the constructor.
        /// </summary>
        private IMethodInfo _originalMethodInfo;
        /// <summary>
        /// This stays null until UpdateCompiledMethodInfo is given a method.
        /// </summary>
        private MethodInfo _compiledMethodInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompiledMethodInfo"/> class.
        /// </summary>
        /// <param name="methodInfo">The method info.</param>
        public CompiledMethodInfo(IMethodInfo methodInfo)
        {
            _originalMethodInfo = methodInfo;
        }

        /// <summary>
        /// Updates the compiled method info.
        /// </summary>
        /// <param name="methodInfo">The method info.</param>
        public void UpdateCompiledMethodInfo(MethodInfo methodInfo)
        {
            // A later call replaces the earlier method. Passing null makes IsCompiled false again.
            _compiledMethodInfo = methodInfo;
        }

        #region IMethodInfo Members

        /// <summary>
        /// Gets the original method info.
        /// </summary>
        public IMemberInfo OriginalMethodInfo
        {
            // This returns the wrapped model method typed as IMemberInfo, not the emitted
            // MethodInfo.
            get { return _originalMethodInfo; }
        }

        #region IMethodBase Members

        /// <summary>
        /// The return value for a <see cref="IMethodInfo"/> instance.
        /// </summary>
        public IParameterInfo ReturnParameter
        {
            get { return _originalMethodInfo.ReturnParameter; }
        }

        /// <summary>
        /// The data type of the returned object for a given method.
        /// </summary>
        public IDataType ReturnType
        {
            get { return _originalMethodInfo.ReturnType; }
        }

        /// <summary>
        /// The custom attribute provider for the returned object.
        /// </summary>
        public ICustomAttributeProvider ReturnTypeCustomAttributes
        {
            get { return _originalMethodInfo.ReturnTypeCustomAttributes; }
        }

        /// <summary>
        /// Returns the base implementation for a method on a base class.
        /// </summary>
        /// <returns>The base implementation for a method on a base class.</returns>
        public IMethodInfo GetBaseDefinition()
        {
            return _originalMethodInfo.GetBaseDefinition();
        }

        /// <summary>
        /// Returns a <see cref="IMethodInfo"/> object that represents a generic method definition from which the current 
        /// <see cref="IMethodInfo"/> can be constructed.
        /// </summary>
        /// <returns>
        /// A <see cref="IMethodInfo"/> object representing a generic method definition from which the current 
        /// <see cref="IMethodInfo"/> can be constructed.
        /// </returns>
        public IMethodInfo GetGenericMethodDefinition()
        {
            return _originalMethodInfo.GetGenericMethodDefinition();
        }

        /// <summary>
        /// Returns a <see cref="IMethodInfo"/> object that represents a constructed generic method.
        /// </summary>
        /// <param name="typeArguments">Type arguments.</param>
        /// <returns>A <see cref="IMethodInfo"/> a constructed generic method.</returns>
        public IMethodInfo MakeGenericMethod(params IDataType[] typeArguments)
        {
            return _originalMethodInfo.MakeGenericMethod(typeArguments);
        }

        #endregion

        #region IMethodBase Members

        /// <summary>
        /// When overridden in a derived class, gets the attributes for this method.
        /// </summary>
        public MethodAttributes Attributes
        {
            get { return _originalMethodInfo.Attributes; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a <see cref="CallingConventions"/> object containing information 
        /// about the calling convention of a method in a class.
        /// </summary>
        public CallingConventions CallingConvention
        {
            get { return _originalMethodInfo.CallingConvention; }
        }

        /// <summary>
        /// Returns the compiled method information.
        /// </summary>
        public MethodBase CompiledMethod
        {
            // This is null until UpdateCompiledMethodInfo has been called with a method.
            get { return _compiledMethodInfo; }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="IMethodBase"/> object is generic and contains unassigned 
        /// generic type parameters.
        /// </summary>
        public bool ContainsGenericParameters
        {
            get { return _originalMethodInfo.ContainsGenericParameters; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this method is abstract.
        /// </summary>
        public bool IsAbstract
        {
            get { return _originalMethodInfo.IsAbstract; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this method has an assembly access modifier.
        /// </summary>
        public bool IsAssembly
        {
            get { return _originalMethodInfo.IsAssembly; }
        }

        /// <summary>
        /// Gets a value indicating whether the method has been compiled
        /// </summary>
        public bool IsCompiled
        {
            // Compilation state comes only from whether a MethodInfo is stored. There is no
            // separate flag to keep in sync.
            get { return _compiledMethodInfo != null; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the method is a constructor.
        /// </summary>
        public bool IsConstructor
        {
            get { return _originalMethodInfo.IsConstructor; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> has a family
        /// access modifier.
        /// </summary>
        public bool IsFamily
        {
            get { return _originalMethodInfo.IsFamily; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> has a family 
        /// and assembly access modifier.
        /// </summary>
        public bool IsFamilyAndAssembly
        {
            get { return _originalMethodInfo.IsFamilyAndAssembly; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the <see cref="IMethodInfo"/> has a family
        /// or assembly access modifier.
        /// </summary>
        public bool IsFamilyOrAssembly
        {
            get { return _originalMethodInfo.IsFamilyOrAssembly; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the <see cref="IMethodInfo"/> is final.
        /// </summary>
        public bool IsFinal
        {
            get { return _originalMethodInfo.IsFinal; }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="IMethodInfo"/> is generic.
        /// </summary>
        public bool IsGenericMethod
        {
            get { return _originalMethodInfo.IsGenericMethod; }
        }

        /// <summary>
        /// Gets a value that indicates whether the current <see cref="IMethodInfo"/> represents the definition of a generic
        /// method.
        /// </summary>
        public bool IsGenericMethodDefinition
        {
            get { return _originalMethodInfo.IsGenericMethodDefinition; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the <see cref="IMethodInfo"/>
        /// hides methods by signature.
        /// </summary>
        public bool IsHideBySig
        {
            get { return _originalMethodInfo.IsHideBySig; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the <see cref="IMethodInfo"/> is private.
        /// </summary>
        public bool IsPrivate
        {
            get { return _originalMethodInfo.IsPrivate; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> has a public 
        /// access modifier.
        /// </summary>
        public bool IsPublic
        {
            get { return _originalMethodInfo.IsPublic; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> is special.
        /// </summary>
        public bool IsSpecialName
        {
            get { return _originalMethodInfo.IsSpecialName; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> is static.
        /// </summary>
        public bool IsStatic
        {
            get { return _originalMethodInfo.IsStatic; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether <see cref="IMethodInfo"/> is virtual.
        /// </summary>
        public bool IsVirtual
        {
            get { return _originalMethodInfo.IsVirtual; }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="IMethodInfo"/> is virtual instrument.
        /// </summary>
        public bool IsVirtualInstrument
        {
            get { return _originalMethodInfo.IsVirtualInstrument; }
        }

        /// <summary>
        /// Returns an array of <see cref="IDataType"/> objects that represent the type arguments of a generic method or
        /// the type parameters of a generic method definition.
        /// </summary>
        /// <returns>
        /// An array of <see cref="IDataType"/> objects that represent the type arguments of a generic method or the type
        /// parameters of a generic method definition. Returns an empty array if the current method is not a generic method.
        /// </returns>
        public IDataType[] GetGenericArguments()
        {
            return _originalMethodInfo.GetGenericArguments();
        }

        /// <summary>
        /// When overridden in a derived class, returns the <see cref="MethodImplAttributes"/> flags.
        /// </summary>
        /// <returns>The <see cref="MethodImplAttributes"/> flags.</returns>
        public MethodImplAttributes GetMethodImplementationFlags()
        {
            return _originalMethodInfo.GetMethodImplementationFlags();
        }

        /// <summary>
        /// When overridden in a derived class, gets the parameters of the specified method or constructor.
        /// </summary>
        /// <returns>An array that contains the parameters for the method or constructor.</returns>
        public IParameterInfo[] GetParameters()
        {
            return _originalMethodInfo.GetParameters();
        }

        #endregion

        #region IMemberInfo Members

        /// <summary>
        /// Gets the class that declares this <see cref="IMemberInfo"/>.
        /// </summary>
        public IDataType DeclaringType
        {
            get { return _originalMethodInfo.DeclaringType; }
        }

        /// <summary>
        /// When overridden in a derived class, gets a <see cref="MemberTypes"/> value indicating that member type.
        /// </summary>
        public MemberTypes MemberType
        {
            get { return _originalMethodInfo.MemberType; }
        }

        /// <summary>
        /// Gets the name of the current member.
        /// </summary>
        public string MemberName
        {
            get { return _originalMethodInfo.MemberName; }
        }

        /// <summary>
        /// Gets the class object that was used to retrieve the <see cref="IMemberInfo"/>.
        /// </summary>
        public IDataType ReflectedType
        {
            get { return _originalMethodInfo.ReflectedType; }
        }

        /// <summary>
        /// When overridden in a derived class, returns an array of all custom attributes applied to this member.
        /// </summary>
        /// <param name="inherit">
        /// Specifies whether to search this member's inheritance chain to find the attributes.
        /// </param>
        /// <returns>An array that contains all the custom attributes, or an array with zero elements if no attributes are defined.</returns>
        public object[] GetCustomAttributes(bool inherit)
        {
            return _originalMethodInfo.GetCustomAttributes(inherit);
        }

        /// <summary>
        /// When overridden in a derived class, returns an array of custom attributes identified by type.
        /// </summary>
        /// <param name="attributeType">
        /// The type of attribute to search for. Only attributes that are assignable to this type are returned.
        /// </param>
        /// <param name="inherit">
        /// Specifies whether to search this member's inheritance chain to find the attributes.
        /// </param>
        /// <returns>
        /// An array of custom attributes applied to this member, or an array with zero (0) elements if no attributes have
        /// been applied.
        /// </returns>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return _originalMethodInfo.GetCustomAttributes(attributeType, inherit);
        }

        /// <summary>
        /// When overridden in a derived class, indicates whether one or more instance of custom attribute is defined 
        /// on this member.
        /// </summary>
        /// <param name="attributeType">
        /// The type of custom attribute to check for.
        /// </param>
        /// <param name="inherit">
        /// true to search this member's inheritance chain to find the attributes; otherwise, false. This parameter is
        /// ignored for properties and events.
        /// </param>
        /// <returns>true if one or more instance of attributeType is defined; otherwise, false.</returns>
        public bool IsDefined(Type attributeType, bool inherit)
        {
            return _originalMethodInfo.IsDefined(attributeType, inherit);
        }

        #endregion

        #region IQualifiedObject Members

        /// <summary>
        /// Gets or sets the name of the original method.
        /// </summary>
        public NationalInstruments.SourceModel.Naming.QualifiedName Name
        {
            get { return _originalMethodInfo.Name; }
            set { _originalMethodInfo.Name = value; }
        }

        /// <summary>
        /// Gets the scope of the original method.
        /// </summary>
        public NationalInstruments.SourceModel.Naming.IQualifiedScope ParentScope
        {
            get { return _originalMethodInfo.ParentScope; }
        }

        #endregion

        #endregion
    }
}
