using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.DataTypes
{
	/// <summary>
	/// A wrapper around ConstructorInfo that implements IConstructorInfo.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Builtin", Justification = "TODO")]
	public class BuiltinConstructorInfo : IConstructorInfo
	{
		private ConstructorInfo _constructorInfo;

		/// <summary>
		/// Cache that gives every ConstructorInfo exactly one wrapper, so callers can compare
		/// wrappers by reference; entries are never removed and access is not synchronized.
		/// </summary>
		private static Dictionary<ConstructorInfo, BuiltinConstructorInfo> _constructors = new Dictionary<ConstructorInfo, BuiltinConstructorInfo>();

		/// <summary>
		/// Creates a BuiltinConstructorInfo object from a ConstructorInfo object.
		/// </summary>
		/// <param name="constructorInfo">The constructor to wrap.</param>
		/// <returns>The constructor wrapped by this object.  Or null if the construtor to wrap was null</returns>
		public static IConstructorInfo FromConstructorInfo(ConstructorInfo constructorInfo)
		{
			if (constructorInfo == null)
			{
				// A null constructor gives a null result rather than a wrapper.
				return null;
			}

			BuiltinConstructorInfo builtinConstructorInfo;

			if (_constructors.TryGetValue(constructorInfo, out builtinConstructorInfo))
			{
				return builtinConstructorInfo;
			}
			else
			{
				builtinConstructorInfo = new BuiltinConstructorInfo(constructorInfo);

				// Stored before returning, so a later call with the same ConstructorInfo returns
				// this same instance.
				_constructors[constructorInfo] = builtinConstructorInfo;

				return builtinConstructorInfo;
			}
			
		}

		private BuiltinConstructorInfo(ConstructorInfo constructorInfo)
		{
			_constructorInfo = constructorInfo;
		}

		/// <summary>
		/// Gets a value indicating attributes associated with the constructor.
		/// </summary>
		public MethodAttributes Attributes
		{
			get { return _constructorInfo.Attributes; }
		}

		/// <summary>
		/// Gets a value indicating the calling convention of the constructor.
		/// </summary>
		public CallingConventions CallingConvention
		{
			get { return _constructorInfo.CallingConvention; }
		}

		/// <summary>
		/// Gets the ConstructorInfo that this object wraps.
		/// </summary>
		public MethodBase CompiledMethod
		{
			get { return _constructorInfo; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor contains unspecified generic type parameters.
		/// </summary>
		public bool ContainsGenericParameters
		{
			get { return _constructorInfo.ContainsGenericParameters; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is abstract.
		/// </summary>
		public bool IsAbstract
		{
			get { return _constructorInfo.IsAbstract; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is accessible to types in the same assembly.
		/// </summary>
		public bool IsAssembly
		{
			get { return _constructorInfo.IsAssembly; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is the class constructor.
		/// </summary>
		public bool IsConstructor
		{
			get { return _constructorInfo.IsConstructor; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is defined in IL or not.
		/// </summary>
		public bool IsCompiled
		{
			// Always true, because this class only wraps constructors loaded through reflection.
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is accessible only to types derived from the type containing the constructor.
		/// </summary>
		public bool IsFamily
		{
			get { return _constructorInfo.IsFamily; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is accessible to the members of the derived classes of the classes that have the same assembly as its returned type.
		/// </summary>
		public bool IsFamilyAndAssembly
		{
			get { return _constructorInfo.IsFamilyAndAssembly; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is accessible only to the members of the classes that have the same assembly as its returned type.
		/// </summary>
		public bool IsFamilyOrAssembly
		{
			get { return _constructorInfo.IsFamilyOrAssembly; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is final (cannot be overridden).
		/// </summary>
		public bool IsFinal
		{
			get { return _constructorInfo.IsFinal; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is generic.
		/// </summary>
		public bool IsGenericMethod
		{
			get { return _constructorInfo.IsGenericMethod; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is a generic method definition.
		/// </summary>
		public bool IsGenericMethodDefinition
		{
			get { return _constructorInfo.IsGenericMethodDefinition; }
		}

		/// <summary>
		/// Gets a value indicating whether a parameter with the same parameter type is considered a likely match.
		/// </summary>
		public bool IsHideBySig
		{
			get { return _constructorInfo.IsHideBySig; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is private.
		/// </summary>
		public bool IsPrivate
		{
			get { return _constructorInfo.IsPrivate; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is public.
		/// </summary>
		public bool IsPublic
		{
			get { return _constructorInfo.IsPublic; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor has special meaning.
		/// </summary>
		public bool IsSpecialName
		{
			get { return _constructorInfo.IsSpecialName; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is static.
		/// </summary>
		public bool IsStatic
		{
			get { return _constructorInfo.IsStatic; }
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is virtual.
		/// </summary>
		public bool IsVirtual
		{
			get{return _constructorInfo.IsVirtual;}
		}

		/// <summary>
		/// Gets a value indicating whether the constructor is a virtual instrument.
		/// </summary>
		public bool IsVirtualInstrument
		{
			get
			{
				// Checks for the attribute with inherit set to true.
				return _constructorInfo.IsDefined(typeof(Design.VirtualInstrumentAttribute), true);
			}
		}

		/// <summary>
		/// Gets a list of generic arguments for the constructor.
		/// </summary>
		/// <returns>An array of types representing the generic arguments.</returns>
		public IDataType[] GetGenericArguments()
		{
			return BuiltinDataType.FromTypes(_constructorInfo.GetGenericArguments());
		}

		/// <summary>
		/// Gets the method implementation flags for the constructor.
		/// </summary>
		/// <returns>A MethodImplAttributes object representing the method implementation flags.</returns>
		public MethodImplAttributes GetMethodImplementationFlags()
		{
			return _constructorInfo.GetMethodImplementationFlags();
		}

		/// <summary>
		/// Gets a list of parameters associated with the constructor.
		/// </summary>
		/// <returns>An array of ParamterInfo objects that desribe the constructors parameters.</returns>
		public IParameterInfo[] GetParameters()
		{
			ParameterInfo[] parameterInfos = _constructorInfo.GetParameters();
			// The array is created as BuiltinParameterInfo[] but typed as IParameterInfo[];
			// storing any other IParameterInfo implementation into it would throw
			// ArrayTypeMismatchException.
			IParameterInfo[] builtinParameterInfos = new BuiltinParameterInfo[parameterInfos.Length];

			for (int index = 0; index < parameterInfos.Length; index++)
			{
				// The second argument is always false for constructor parameters.
				builtinParameterInfos[index] = BuiltinParameterInfo.FromParameterInfo(parameterInfos[index], false);
			}

			return builtinParameterInfos;
		}

		/// <summary>
		/// Gets the class that declared this member.
		/// </summary>
		public IDataType DeclaringType
		{
			get { return BuiltinDataType.FromType(_constructorInfo.DeclaringType); }
		}

		/// <summary>
		/// Gets the MemberTypes value indicating the type of this member (method, constructor, event, etc).
		/// </summary>
		public MemberTypes MemberType
		{
			get { return _constructorInfo.MemberType; }
		}

		/// <summary>
		/// Gets the name of the constructor.
		/// </summary>
		public string MemberName
		{
			// A constructor reports the name of its declaring type rather than a constructor name,
			// so Name and MemberName match the class name.
			get { return DeclaringType.MemberName; }
		}

		/// <summary>
		/// Gets the class object that was used to obtain the member.
		/// </summary>
		public IDataType ReflectedType
		{
			get { return BuiltinDataType.FromType(_constructorInfo.ReflectedType); }
		}

		/// <summary>
		/// Gets an array of custom attributes defined for the constructor.
		/// </summary>
		/// <param name="inherit">true to search this constructor's inheritance chain to find the attributes; otherwise, false.</param>
		/// <returns>An array that contains all the custom attributes, or an array with zero (0) elements if no attributes are defined.</returns>
		public object[] GetCustomAttributes(bool inherit)
		{
			return _constructorInfo.GetCustomAttributes(inherit);
		}

		/// <summary>
		/// Gets an array of custom attributes of a specified type that are applied to the constructor.
		/// </summary>
		/// <param name="attributeType">The constructor for the custom attributes to retrieve.</param>
		/// <param name="inherit">true to search this constructor's inheritance chain to find the attributes; otherwise, false.</param>
		/// <returns>An array of custom attributes applied to this constructor, or an array with zero (0) elements if no attributes have been applied.</returns>
		public object[] GetCustomAttributes(Type attributeType, bool inherit)
		{
			return _constructorInfo.GetCustomAttributes(attributeType, inherit);
		}

		/// <summary>
		/// Determines whether custom attributes of the specified type are applied to the constructor.
		/// </summary>
		/// <param name="attributeType">The type of custom attribute to search for.</param>
		/// <param name="inherit">true to search this constructor's inheritance chain to find the attributes; otherwise, false.</param>
		/// <returns>true if one or more instances of the attribute type are applied to this constructor; otherwise, false.</returns>
		public bool IsDefined(Type attributeType, bool inherit)
		{
			return _constructorInfo.IsDefined(attributeType, inherit);
		}

		/// <summary>
		/// Returns the type name of the constructor.
		/// </summary>
		public QualifiedName Name
		{
            get
            {
                return new QualifiedName(MemberName);
            }
            set
            {
                // The name comes from the declaring type, so setting it always throws.
                throw new InvalidOperationException();
            }
		}

		/// <summary>
		/// Returns the declaring type.
		/// </summary>
		public IQualifiedScope ParentScope
		{
			get 
			{
				// Uses ReflectedType rather than DeclaringType, and the cast throws
				// InvalidCastException if the returned data type does not implement
				// IQualifiedScope.
				return (IQualifiedScope)BuiltinDataType.FromType(_constructorInfo.ReflectedType);
			}
		}
    }
}
