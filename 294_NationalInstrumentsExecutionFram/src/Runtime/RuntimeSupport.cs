using System;
using Google.FlatBuffers;
using NationalInstruments.DataTypes;
using NationalInstruments.PackedData;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A reference to an application instance on a target (0 when there is none).
	/// </summary>
	public enum ApplicationReference : uint
	{
		/// <summary>No application.</summary>
		None = 0,

		/// <summary>The application the caller runs in (no reference of its own is allocated for it: the same 0).</summary>
		Current = None,
	}

	/// <summary>
	/// A reference to a loaded component (a built library) on a target (0 when there is none).
	/// </summary>
	public enum ComponentReference : uint
	{
		/// <summary>No component.</summary>
		None = 0,
	}

	/// <summary>
	/// A cookie by which the runtime refers to a registered .NET object (0 when there is none).
	/// </summary>
	public enum DotNetReference : uint
	{
		/// <summary>No object.</summary>
		Null = 0,
	}

	/// <summary>
	/// Which VI reference an executable is asked for.
	/// </summary>
	public enum VIReferenceType
	{
		/// <summary>The reference that the executable runs under.</summary>
		InPlaceVIPanel,

		/// <summary>A new reference to the VI itself ("This VI").</summary>
		ThisVI,
	}

	/// <summary>
	/// A panel executable that runs a VI and gives its references (a sub panel's inserted VI).
	/// </summary>
	public interface IVIPanelExecutable : IPanelExecutable
	{
		/// <summary>Gets the VI reference of the given kind.</summary>
		VIReference GetVIReferenceByType(VIReferenceType viReferenceType);
	}

	/// <summary>
	/// Gives the application reference of a target.
	/// </summary>
	public interface IApplicationReferenceProvider
	{
		/// <summary>Gets the application reference, if one has been allocated.</summary>
		ApplicationReference ApplicationReference { get; }
	}

	/// <summary>
	/// A target that gives an application reference.
	/// </summary>
	public interface IProvideApplicationReference
	{
		/// <summary>Gets the provider of the application reference.</summary>
		IApplicationReferenceProvider ApplicationReferenceProvider { get; }
	}

	/// <summary>
	/// A target that writes and reads data types in its runtime's form.
	/// </summary>
	public interface IProvideTargetTypeSerializer
	{
		/// <summary>Gets the serializer.</summary>
		ITargetTypeSerializer TargetTypeSerializer { get; }
	}

	/// <summary>
	/// An executable that exchanges .NET objects and flattened data with its runtime.
	/// </summary>
	public interface IDotNetExecutionSupport
	{
		/// <summary>Registers an object with the runtime and returns the cookie the runtime refers to it by.</summary>
		DotNetReference RegisterDotNetObject(object toRegister);

		/// <summary>Releases a registered object.</summary>
		void ReleaseDotNetReference(DotNetReference dotNetReference);

		/// <summary>Writes a value of the given runtime type into a native buffer that the runtime reads; returns the buffer.</summary>
		IntPtr CopyToNativeBuffer(string type, object buffer);

		/// <summary>Reads flattened (base64) runtime data of a flattened (base64) type into a managed value.</summary>
		object UnflattenToManagedData(string flattenedType, string flattenedValue);

		/// <summary>Reads runtime data in a native buffer, of a flattened (base64) type, into a managed value.</summary>
		object UnflattenToManagedData(string type, IntPtr buffer);
	}

	/// <summary>
	/// Packs and unpacks native runtime data of one type to and from packed data.
	/// </summary>
	public interface INativeValuePacker : IDisposable
	{
		/// <summary>Writes packed data into a new native buffer of the packer's type.</summary>
		IntPtr UnpackToNativeBuffer(PackedDataValue packedData);

		/// <summary>Packs the data of a native buffer of the packer's type.</summary>
		PackedDataOffset PackNativeBuffer(FlatBufferBuilder builder, IntPtr buffer);
	}

	/// <summary>
	/// An executable that exchanges packed data with its runtime.
	/// </summary>
	public interface IPackedDataExecutionSupport
	{
		/// <summary>Writes packed data into a new native buffer of a flattened (base64) type.</summary>
		IntPtr UnpackToNativeBuffer(string type, PackedDataValue packedData);

		/// <summary>Packs the data of a native buffer of a flattened (base64) type.</summary>
		PackedDataOffset PackNativeBuffer(FlatBufferBuilder builder, string type, IntPtr buffer);

		/// <summary>Gets a packer for a flattened (base64) type; the caller disposes it.</summary>
		INativeValuePacker GetValuePacker(string type);
	}

	/// <summary>
	/// The last value a probe saw.
	/// </summary>
	public class ProbeData
	{
		/// <summary>Creates the probe data.</summary>
		public ProbeData(object probeValue, ValriTor probeValueType, DateTime lastUpdateTime)
		{
			ProbeValue = probeValue;
			ProbeValueType = probeValueType;
			LastUpdateTime = lastUpdateTime;
		}

		/// <summary>Gets the value.</summary>
		public object ProbeValue { get; }

		/// <summary>Gets the type of the value.</summary>
		public ValriTor ProbeValueType { get; }

		/// <summary>Gets when the value was last updated.</summary>
		public DateTime LastUpdateTime { get; }
	}

	/// <summary>
	/// One entry of a runtime call stack: the executable, and the call site in it of the next entry.
	/// </summary>
	public class CallStackRuntimeElement
	{
		/// <summary>Gets or sets the executable.</summary>
		public ITopLevelExecutable CallStackFunction { get; set; }

		/// <summary>Gets or sets the identifier of the call site of the next entry, or null for the last.</summary>
		public string CallSiteRuntimeIdentifier { get; set; }
	}

	/// <summary>
	/// Converts the event codes of the event structures between the editor and the native runtime.
	/// </summary>
	public static class EventInteropUtilities
	{
		/// <summary>
		/// The flag bits the native code carries with an event code (filterable, notifiable); values chosen, the tree
		/// gives none (the native runtime that reads them is absent).
		/// </summary>
		public const uint NativeEventFlagsMask = 0xC0000000u;

		/// <summary>
		/// Gets the event code of a native event code: the code without its flag bits.
		/// </summary>
		public static uint EventCodeFromNativeEventCode(uint nativeEventCode)
		{
			return nativeEventCode & ~NativeEventFlagsMask;
		}

		/// <summary>
		/// Gets the native event code of an event code: the code with its filterable (0x80000000) and notifiable (0x40000000)
		/// flag bits, the complement of <see cref="EventCodeFromNativeEventCode"/>.
		/// </summary>
		public static uint NativeEventCodeFromEventCode(uint eventCode, bool isFilterable, bool isNotifiable)
		{
			uint nativeEventCode = eventCode & ~NativeEventFlagsMask;
			if (isFilterable)
			{
				nativeEventCode |= 0x80000000u;
			}
			if (isNotifiable)
			{
				nativeEventCode |= 0x40000000u;
			}
			return nativeEventCode;
		}

		/// <summary>
		/// Gets the native registration flags of an event case's instance limit: the count of instances it keeps.
		/// </summary>
		public static uint NativeInstanceLimitFromInstanceLimit(int instanceLimit)
		{
			return (uint)Math.Max(instanceLimit, 0);
		}

		/// <summary>
		/// Gets the index in the native array of a registration's events and clusters (<paramref name="allEventsAndClusters"/>,
		/// in the order the native code lists them) of the event <paramref name="eventIndex"/> counts among the events alone
		/// (<paramref name="eventOnlyTypes"/>, in the same order): the clusters before it shift it.
		/// </summary>
		/// <typeparam name="T">The type of the entries.</typeparam>
		/// <param name="eventIndex">The index of the event among the events.</param>
		/// <param name="allEventsAndClusters">The events and clusters, in native order.</param>
		/// <param name="eventOnlyTypes">The events, in the same order.</param>
		/// <returns>The native index, or -1 when the event isn't in the list.</returns>
		public static int NativeEventIndexFromEventIndex<T>(int eventIndex, System.Collections.Generic.IList<T> allEventsAndClusters, System.Collections.Generic.IList<T> eventOnlyTypes)
		{
			if (allEventsAndClusters == null || eventOnlyTypes == null || eventIndex < 0 || eventIndex >= eventOnlyTypes.Count)
			{
				return -1;
			}
			int eventsSeen = 0;
			for (int nativeIndex = 0; nativeIndex < allEventsAndClusters.Count && eventsSeen < eventOnlyTypes.Count; ++nativeIndex)
			{
				if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(allEventsAndClusters[nativeIndex], eventOnlyTypes[eventsSeen]))
				{
					if (eventsSeen == eventIndex)
					{
						return nativeIndex;
					}
					++eventsSeen;
				}
			}
			return -1;
		}
	}
}
