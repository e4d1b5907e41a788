/*
 * Declares COM interfaces that managed code reaches through IUnknown vtables, matched to native
 * types by their GUIDs: a binary image reports its byte size and a pointer to its data, a tag
 * enumerator fills caller storage with property tags, and expert info returns product identity.
 * Methods must keep their declared order because it fixes each vtable slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace norvolin
{

	[Guid("28C277A2-23A7-4756-912C-39F9F5A5D56F")]
	[TypeIdentifier]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ImxSysBinaryImage
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint GetSizeInBytes();
		[MethodImpl(MethodImplOptions.InternalCall)]
		IntPtr GetImagePointer();
	}

	[Guid("B21429CD-0DDD-48FA-9DDD-33A1CFA79CDE")]
	[TypeIdentifier]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ImxSysEnumPropertyTag
	{
		/// <summary>
		/// The ref parameter passes the address of the first element, so the caller must provide
		/// room for at least count tags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint Next([In] uint count, [In] [Out] ref uint propertyTags);
	}

	[Guid("9C257614-172D-4D5D-81BB-3D4F72BD30A4")]
	[TypeIdentifier]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ImxSysExpertInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		Guid GetProductID();
		/// <summary>
		/// Each returned BSTR is converted to a managed string, and the marshaller frees the native
		/// copy.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProductDisplayName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProductVersion();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProgrammaticName();
	}
}
