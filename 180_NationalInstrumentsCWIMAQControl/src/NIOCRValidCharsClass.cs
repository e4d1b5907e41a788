/*
 * Wraps a COM collection object, and the runtime forwards each of its extern members to the
 * underlying COM implementation. Callers add NIOCRValidCharsForPos entries, fetch them by int
 * index, remove them one at a time or all at once, and enumerate them with foreach.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	[ComImport, Guid("3C24CEBE-CC68-435A-A88A-5A5D17F3E515"), ClassInterface(ClassInterfaceType.None), DefaultMember("Item")]
	public class NIOCRValidCharsClass : _NIOCRValidChars, NIOCRValidChars, IEnumerable
	{
		[DispId(1610809346)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveAll();

		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern NIOCRValidCharsForPos Add([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object UserDefinedCharacters, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object PredefinedCharacters);

		/// <summary>
		/// DispId 0 marks Item as the dispatch default member, which agrees with the DefaultMember
		/// attribute on the class.
		/// </summary>
		[DispId(0)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern NIOCRValidCharsForPos Item([In] int Index);

		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Struct)] object Index);

		/// <summary>
		/// DispId -4 is the standard new-enumerator member. The custom marshaler turns the COM
		/// enumerator that comes back into a .NET IEnumerator, which is what lets foreach work over
		/// the collection.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
	}
}
