using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using System;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;
namespace NationalInstruments.NativeTarget
{
	/// <summary>Factory class for generating NativeDataTypes</summary>
	public static class NativeDataTypeFactory
	{
		/// <summary>Create a NativeDataType object</summary>
		/// <param name="type">Data type information</param>
		/// <param name="serializer">Serializer to convert type information to the expected code</param>
		/// <returns>New NativeDataType</returns>
		[Obsolete("Use overload with NativeLVContext parameter instead because types like TDRDotNetRefnum need a valid LVContext.")]
		public static NativeDataType FromValriTorForExecution(ValriTor type, IJsonTypeSerialization serializer)
		{
			// Uses the global execution library and, through the overload below, the compile
			// context, which is why this is marked obsolete.
			return FromValriTor(type, serializer, NativeRuntimeExecutionLibrary.Instance);
		}

		/// <summary>Create a NativeDataType object</summary>
		/// <param name="type">Data type information</param>
		/// <param name="serializer">Serializer to convert type information to the expected code</param>
		/// <param name="nativeDataLibrary">The native data library needed to create the <see cref="NativeDataType"/></param>
		/// <returns>New NativeDataType</returns>
		[Obsolete("Use overload with NativeLVContext parameter instead because types like TDRDotNetRefnum need a valid LVContext.")]
		public static NativeDataType FromValriTor(ValriTor type, IJsonTypeSerialization serializer, NativeDataLibrary nativeDataLibrary)
		{
			// The type is first serialized to flat JSON type text, which the native library turns
			// into a native type.
			string text = serializer.BasicTypeFromValriTor(type, NativeDataType.RuntimeTypeInfo);
			// Always the compiler's compile context; types needing a runtime context for
			// allocation may not be valid here.
			return nativeDataLibrary.CreateNativeDataTypeFromJsonFlatTdrWithContext(text, type.GetName(), NativeCompilerLibrary.Instance.CompileLVContext);
		}

		/// <summary>Create a NativeDataType object</summary>
		/// <param name="type">Data type information</param>
		/// <param name="serializer">Serializer to convert type information to the expected code</param>
		/// <param name="nativeDataLibrary">The native data library needed to create the <see cref="NativeDataType"/></param>
		/// <param name="context">The context in which to get the native data. If types in the data need to be allocated,
		/// then this must be a valid compiled LVContext.</param>
		/// <returns>New NativeDataType</returns>
		public static NativeDataType FromValriTor(ValriTor type, IJsonTypeSerialization serializer, NativeDataLibrary nativeDataLibrary, NativeLVContext context)
		{
			// The caller supplies the context; it must be a compiled LVContext when the data holds
			// types that need allocation.
			return nativeDataLibrary.CreateNativeDataTypeFromJsonFlatTdrWithContext(serializer.BasicTypeFromValriTor(type, NativeDataType.RuntimeTypeInfo), type.GetName(), context);
		}
	}
}
