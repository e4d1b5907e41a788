namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics.CodeAnalysis;
   using System.Reflection;
   using System.Reflection.Emit;
   using NationalInstruments.SourceModel.DataTypes;

   /// <summary>
   /// Wrapper object to masquerade a MethodBuilder instance as a regular MethodInfo.
   /// </summary>
   public class MethodBuilderInfo : IMethodInfo
   {
      /// <summary>
      /// the underlying MethodBuilder instance.
      /// </summary>
      private MethodBuilder _methodBuilder;

      /// <summary>
      /// Parameter types for the method builder.
      /// </summary>
      private IList<IDataType> _parameterTypes;

      /// <summary>
      /// Initializes a new instance of the MethodBuilderInfo class.
      /// </summary>
      /// <param name="methodBuilder">the MethodBuilder instance.</param>
      /// <param name="parameterTypes">Parameter types for the given method.</param>
      internal MethodBuilderInfo(MethodBuilder methodBuilder, IList<IDataType> parameterTypes)
      {
         _methodBuilder = methodBuilder;
         _parameterTypes = parameterTypes;
      }

      #region methods

      /// <summary>
      /// Sets a custom attribute.
      /// </summary>
      /// <param name="customBuilder">Custom builder for the attribute.</param>
      public void SetCustomAttribute(CustomAttributeBuilder customBuilder)
      {
         _methodBuilder.SetCustomAttribute(customBuilder);
      }

      #endregion

      #region IMethodInfo implementation
      /// <summary>
      /// Gets the parameter info describing the return value.
      /// </summary>
      public IParameterInfo ReturnParameter
      {
         get
         {
            // A new parameter info is built on every access, carrying only the return type; its
            // other members mostly throw.
            return new MethodBuilderParameterInfo(this.ReturnType);
         }
      }

      /// <summary>
      /// Gets the return type of the method.
      /// </summary>
      public IDataType ReturnType
      {
         get
         {
             // Each access converts the builder's return type again rather than caching it.
             return BuiltinDataType.FromType(_methodBuilder.ReturnType);
         }
      }

      /// <summary>
      /// Gets the custom attributes of the return type.
      /// </summary>
      public ICustomAttributeProvider ReturnTypeCustomAttributes
      {
         get
         {
             return _methodBuilder.ReturnTypeCustomAttributes;
         }
      }

      /// <summary>
      /// Gets the base definition. Not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public IMethodInfo GetBaseDefinition()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Gets the generic method definition. Not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public IMethodInfo GetGenericMethodDefinition()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Makes a generic method. Not supported.
      /// </summary>
      /// <param name="typeArguments">The type arguments.</param>
      /// <returns>Never returns.</returns>
      public IMethodInfo MakeGenericMethod(params IDataType[] typeArguments)
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Gets the attributes of the method.
      /// </summary>
      public System.Reflection.MethodAttributes Attributes
      {
         get
         {
             return _methodBuilder.Attributes;
         }
      }

      /// <summary>
      /// Gets the calling convention of the method.
      /// </summary>
      public System.Reflection.CallingConventions CallingConvention
      {
         get
         {
             return _methodBuilder.CallingConvention;
         }
      }

      /// <summary>
      /// The compiled representation of this method.
      /// </summary>
      public System.Reflection.MethodBase CompiledMethod
      {
         get
         {
            // The raw MethodBuilder is exposed, so callers can emit calls to the method before its
            // type is created.
            return _methodBuilder;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method contains generic parameters.
      /// </summary>
      public bool ContainsGenericParameters
      {
         get
         {
             return _methodBuilder.ContainsGenericParameters;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method is abstract.
      /// </summary>
      public bool IsAbstract
      {
         get
         {
            return _methodBuilder.IsAbstract;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method has assembly visibility.
      /// </summary>
      public bool IsAssembly
      {
         get
         {
            return _methodBuilder.IsAssembly;
         }
      }

      /// <summary>
      /// Determines whether the method is currently compiled.  Once
      /// compiled, the developer can execute the method and retrieve its compiled value.
      /// </summary>
      public bool IsCompiled
      {
         get
         {
            // A method still being built is never treated as compiled, so callers cannot execute
            // it or read a compiled value through this wrapper.
            return false;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method is a constructor.
      /// </summary>
      public bool IsConstructor
      {
         get
         {
            return _methodBuilder.IsConstructor;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method has family visibility.
      /// </summary>
      public bool IsFamily
      {
         get
         {
            return _methodBuilder.IsFamily;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method has family and assembly visibility.
      /// </summary>
      public bool IsFamilyAndAssembly
      {
         get
         {
            return _methodBuilder.IsFamilyAndAssembly;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method has family or assembly visibility.
      /// </summary>
      public bool IsFamilyOrAssembly
      {
         get
         {
            return _methodBuilder.IsFamilyOrAssembly;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method is final.
      /// </summary>
      public bool IsFinal
      {
         get
         {
            return _methodBuilder.IsFinal;
         }
      }

      /// <summary>
      /// Gets a value indicating whether the method is generic.
      /// </summary>
      public bool IsGenericMethod
      {
         get
         {
             return _methodBuilder.IsGenericMethod;
         }
      }

      public bool IsGenericMethodDefinition
      {
         get
         {
             return _methodBuilder.IsGenericMethodDefinition;
         }
      }

      public bool IsHideBySig
      {
         get
         {
             return _methodBuilder.IsHideBySig;
         }
      }

      public bool IsPrivate
      {
         get
         {
             return _methodBuilder.IsPrivate;
         }
      }

      public bool IsPublic
      {
         get
         {
             return _methodBuilder.IsPublic;
         }
      }

      public bool IsSpecialName
      {
         get
         {
             return _methodBuilder.IsSpecialName;
         }
      }

      public bool IsStatic
      {
         get
         {
            return _methodBuilder.IsStatic;
         }
      }

      public bool IsVirtual
      {
         get
         {
            return _methodBuilder.IsVirtual;
         }
      }

      /// <summary>
      /// Indicates if this method has been marked with the VirtualInstrument metadata.
      /// </summary>
      public bool IsVirtualInstrument
      {
         get
         {
            // Always false here, whatever attributes have been set through SetCustomAttribute.
            return false;
         }
      }

      /// <summary>
      /// Gets the generic arguments. Not supported.
      /// </summary>
      /// <returns>Never returns.</returns>
      public IDataType[] GetGenericArguments()
      {
         throw new NotSupportedException();
      }

      /// <summary>
      /// Gets the method implementation flags.
      /// </summary>
      /// <returns>A set of method implementation flags.</returns>
      public MethodImplAttributes GetMethodImplementationFlags()
      {
         return _methodBuilder.GetMethodImplementationFlags();
      }

      /// <summary>
      /// Gets the parameters.
      /// </summary>
      /// <returns>An array of IParameterInfo associated with this method.</returns>
      public IParameterInfo[] GetParameters()
      {
         // Parameter types come from the list given at construction, not from the builder, so the
         // list order must match the signature. An empty list yields an empty array.
         MethodBuilderParameterInfo[] parameterArray = new MethodBuilderParameterInfo[_parameterTypes.Count];

         for (int i = 0; i < _parameterTypes.Count; i++)
            parameterArray[i] = new MethodBuilderParameterInfo(_parameterTypes[i]);

         return parameterArray;
      }
      #endregion

      #region IMemberInfo implementations

      /// <summary>
      /// Returns the declaring type.
      /// </summary>
      public IDataType DeclaringType
      {
         get
         {
             // The conversion runs on each access; a null declaring type is passed straight to
             // FromType.
             return BuiltinDataType.FromType(_methodBuilder.DeclaringType);
         }
      }

      /// <summary>
      /// Retrieves the member type.
      /// </summary>
      public MemberTypes MemberType
      {
         get
         {
             return _methodBuilder.MemberType;
         }
      }

      /// <summary>
      /// Gets the member name.
      /// </summary>
      public string MemberName
      {
         get
         {
             return _methodBuilder.Name;
         }
      }

      /// <summary>
      /// Retrieves the reflected type.
      /// </summary>
      public IDataType ReflectedType
      {
         get
         {
             return BuiltinDataType.FromType(_methodBuilder.ReflectedType);
         }
      }

      /// <summary>
      /// Gets the custom attributes supplied by the variable.
      /// </summary>
      /// <param name="inherit">True if the custom attributes should consider in the inheritance chain.</param>
      /// <returns>An array of objects representing the custom attributes.</returns>
      public object[] GetCustomAttributes(bool inherit)
      {
         // These calls go to the MethodBuilder itself, and reflection on an unfinished builder may
         // throw.
         return _methodBuilder.GetCustomAttributes(inherit);
      }

      /// <summary>
      /// Gets the custom attributes supplied by the variable.
      /// </summary>
      /// <param name="attributeType">The type of custom attribute to filter on.</param>
      /// <param name="inherit">True if the custom attributes should consider in the inheritance chain.</param>
      /// <returns>An array of objects representing the custom attributes.</returns>
      public object[] GetCustomAttributes(Type attributeType, bool inherit)
      {
         return _methodBuilder.GetCustomAttributes(attributeType, inherit);
      }

      /// <summary>
      /// Gets a value inidicating whether or not the current element is defined with the specified
      /// attribute.
      /// </summary>
      /// <param name="attributeType">The attribute type.</param>
      /// <param name="inherit">True if the custom attributes should consider in the inheritance chain.</param>
      /// <returns>True if the element is defined with the attribute type; otherwise false.</returns>
      public bool IsDefined(Type attributeType, bool inherit)
      {
         return _methodBuilder.IsDefined(attributeType, inherit);
      }
      #endregion

      #region IQualifiedObject implementation
      /// <summary>
      /// Gets the name of the method; it comes from the builder, so it cannot be set.
      /// </summary>
      public NationalInstruments.SourceModel.Naming.QualifiedName Name
      {
         get { return new NationalInstruments.SourceModel.Naming.QualifiedName(MemberName); }
         set { throw new InvalidOperationException(); }
      }

      /// <summary>
      /// Gets the scope of the method: its declaring type.
      /// </summary>
      public NationalInstruments.SourceModel.Naming.IQualifiedScope ParentScope
      {
         get { return DeclaringType as NationalInstruments.SourceModel.Naming.IQualifiedScope; }
      }
      #endregion
   }

   /// <summary>
   /// Parameter info describing a parameter of a method built with a MethodBuilder.
   /// </summary>
   [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
   internal class MethodBuilderParameterInfo : IParameterInfo
   {
      /// <summary>
      /// Only the parameter type is known; name, position and attributes are not tracked, which is
      /// why most members below throw.
      /// </summary>
      private IDataType _parameterType;

      internal MethodBuilderParameterInfo(IDataType parameterType)
      {
         _parameterType = parameterType;
      }

      #region IParameterInfo implementation
      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public ParameterAttributes Attributes
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public object DefaultValue
      {
         get
         {
            // Null is returned rather than throwing, so callers can ask for a default without a
            // guard.
            return null;
         }
      }

      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public bool IsIn
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public bool IsLcid
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public bool IsOptional
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public bool IsOut
      {
         get
         {
            // Reported as false for every parameter, including ones whose type is by-reference.
            return false;
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public bool IsRetval
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public IMemberInfo Member
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public string Name
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public IDataType ParameterType
      {
         get
         {
            return _parameterType;
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public int Position
      {
         get
         {
            throw new NotSupportedException();
         }
      }


      /// <summary>
      /// Determines associated parameter info.
      /// </summary>
      public object RawDefaultValue
      {
         get
         {
            throw new NotSupportedException();
         }
      }

      public object[] GetCustomAttributes(bool inherit)
      {
         throw new NotSupportedException();
      }

      public object[] GetCustomAttributes(Type attributeType, bool inherit)
      {
         throw new NotSupportedException();
      }

      public IDataType[] GetOptionalCustomModifiers()
      {
         throw new NotSupportedException();
      }

      public IDataType[] GetRequiredCustomModifiers()
      {
         throw new NotSupportedException();
      }

      public bool IsDefined(Type attributeType, bool inherit)
      {
         throw new NotSupportedException();
      }
      #endregion
   }
}
