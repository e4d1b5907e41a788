using System;
using NationalInstruments.DataTypes;
using NationalInstruments.PackedData;
using Google.FlatBuffers;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Defines the way in which an <see cref="IUnmanagedData"/> data item should be updated.
	/// </summary>
	public enum SetUnmanagedValueMode
	{
		/// <summary>
		/// Indicates that the update is due to changing the target type or name
		/// for a binding instance that owns the data item. For example, as a result
		/// of switching from a constant to a control, or from editing the constant
		/// value to changing the control's data type.
		/// </summary>
		/// <remarks>The data item may or may not have any references to unmanaged memory.</remarks>
		BindingTargetChanged,
		
		/// <summary>
		/// Indicates that the update is due to a change in the source of data for a
		/// binding instance that owns the data item, and hence there is likely to be
		/// new unmanaged memory referenced by the data item.
		/// </summary>
		/// <remarks>
		/// The implementation must take responsibility for cleaning up the 
		/// data item's unmanaged memory references, i.e. freeing up any unmanaged memory and resetting it to
		/// an application lifetime reference (which means it is valid until the application terminates), so that
		/// clients are not leaking application memory by holding on to a reference of the old memory.
		/// </remarks>
		DeferredBindingSourceChanged,

		/// <summary>
		/// Indicates a value that the user has finished setting, which is committed to the bindings.
		/// </summary>
		CommitValue,

		/// <summary>
		/// Indicates a value that is still being set (for example while dragging), which opens a binding update.
		/// </summary>
		TransientValue
	}

	/// <summary>
	/// Callback that accesses unmanaged data.
	/// </summary>
	/// <typeparam name="T">Managed type representing the data to access.</typeparam>
	/// <param name="data">Pointer to the unmanaged data.</param>
	/// <param name="backupValue">Managed copy of the value.</param>
	public unsafe delegate void UnmanagedDataAccessor<T>(byte* data, T backupValue);

	/// <summary>
	/// This interface abstracts all methods necessary to support
	/// all bindings that are in unmanaged memory.
	/// An object passed as DataContext to a binding can be something different than an IUnmanagedData instance.
	/// There are APIs that convert the string value or managed value passed as the DataContext to a IUnmanagedData object.
	/// 
	/// The IUnmanagedData implementations will mostly be used by bindings to wrap byref unmanaged memory outside the LVA. 
	/// Within the binding a rich datatype is used to describe unmanaged memory and a IUnmanagedData object will wrap that 
	/// data.
	/// 
	/// The semantics are very relaxed with respect to multi-threaded access to the object. If multiple threads access the
	/// same IUnmanagedData implementation instance, then the client(s) will have to implement their own locking mechanism.
	/// Otherwise the semantics are undefined. 
	/// </summary>
	[StableApi]
	public interface IUnmanagedData
	{
		/// <summary>
		/// Get the type of the unmanaged data in managed format.
		/// </summary>
		Type MarshalledType { get; }

		/// <summary>
		/// While the accessor is executed, the underlying data is locked and 
		/// executes the action on unmanaged memory.
		/// The implementer is free to decide if the lock held during the entire 
		/// accessor operation or only for the duration of accessing the source 
		/// VI's data.
		/// The incoming callback is allowed to do any operation on the source, 
		/// including calling back to this object. Do not expect data to be sealed.
		/// </summary>
		/// <typeparam name="T">Managed type representing data to access.</typeparam>
		/// <param name="accessor">Method that gets called back and returns the data or does any other operation.</param>
		unsafe void AccessData<T>(UnmanagedDataAccessor<T> accessor);

		/// <summary>
		/// Pack the data into an PackedDataOffset.
		/// </summary>
		/// <param name="builder">FlatBufferBuilder to use.</param>
		/// <returns>PackedDataOffset that represents the data.</returns>
		PackedDataOffset Pack(FlatBufferBuilder builder);

		/// <summary>
		/// Update the value in the unmanaged memory.
		/// </summary>
		/// <param name="value">Unpacked managed copy of the value. Do not access unmanaged memory within the value.</param>
		/// <param name="mode">Specifies the reason for this update.</param>
		void SetValueFromPackedData(PackedDataValue value, SetUnmanagedValueMode mode);

		/// <summary>
		/// Update the value in the unmanaged memory. This method is called when changing data handling from
		/// byvalue to byref.
		/// </summary>
		/// <param name="managedValue">Managed copy of the value.</param>
		/// <param name="mode">Specifies the reason for this update.</param>
		void SetValueFromManagedData(object managedValue, SetUnmanagedValueMode mode);

		/// <summary>
		/// Update the value in the unmanaged memory.
		/// </summary>
		/// <param name="nativeValue">Native pointer to the value.</param>
		/// <param name="mode">Specifies the reason for this update.</param>
		void SetValueFromNativeData(IntPtr nativeValue, SetUnmanagedValueMode mode);

		/// <summary>
		/// Update the underlying binding with the value in unmanaged memory. Depending on what type of
		/// binding established, then this method may be a no-op. This is a user command to force an update
		/// to the binding so that the contorl is written to LabVIEW code.
		/// This is only intended to force an update when the ScheduleUpdate mode is OnDemand.
		/// </summary>
		/// <param name="scheduleUpdate"> Specifies whether the update should happen immediately or be scheduled.</param>
		void ForceUpdateBinding(bool scheduleUpdate);

		/// <summary>
		/// Reinitialize the value in unmanaged memory to the same as it was when it was initially constructed.
		/// </summary>
		void ReinitializeToDefault();
	}
}
