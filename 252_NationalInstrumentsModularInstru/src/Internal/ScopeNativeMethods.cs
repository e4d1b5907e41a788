/*
 * Declares the driver's native entry points for P/Invoke, importing each one twice: once from the
 * 32-bit library and once from the 64-bit library, with the same entry point and a 32 or 64 suffix
 * on the managed name. Every import is private, returns the driver's int status, uses stdcall and
 * ANSI strings, and throws on characters that have no ANSI mapping instead of substituting them. A
 * library loads only when one of its imports is first called, so code in this class must call only
 * the variants that match the process bitness. Most calls take the uint session handle that the
 * init imports return through their out parameter.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
	/// <summary>
	/// Methods imported from the driver.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal static partial class ScopeNativeMethods
	{
		#region Constant Definitions

		/// <summary>
		/// Library name bound by every x86 import. DllImportAttribute needs a compile-time
		/// constant, so this is const. The file is found through the normal DLL search order the
		/// first time any 32-bit import runs, and a DllNotFoundException is raised then if it is
		/// missing, not when the class loads. A 64-bit process must never reach these imports,
		/// because loading a 32-bit library into it fails.
		/// </summary>
		private const string NativeDll32Bit = "telveRex_32.dll";
		/// <summary>
		/// Library name bound by every x64 import. It follows the same rules as the 32-bit name: a
		/// constant, resolved lazily on the first 64-bit call. Because of this, a 32-bit process
		/// only needs this file present if it actually calls one of these variants. Renaming the
		/// file means changing only this constant, because every x64 declaration refers to it.
		/// </summary>
		private const string NativeDll64Bit = "telveRex_64.dll";

		#endregion

		#region telveRex_init

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_init", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_init32(
			string resourceName,
			ushort IDQuery,
			ushort resetDevice,
			out uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_init", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_init64(
			string resourceName,
			ushort IDQuery,
			ushort resetDevice,
			out uint vi);

		#endregion

		#endregion

		#region telveRex_InitWithOptions

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_InitWithOptions", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InitWithOptions32(
			string resourceName,
			ushort IDQuery,
			ushort resetDevice,
			string optionString,
			out uint newVi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_InitWithOptions", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InitWithOptions64(
			string resourceName,
			ushort IDQuery,
			ushort resetDevice,
			string optionString,
			out uint newVi);

		#endregion

		#endregion

		#region telveRex_close

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_close", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_close32(uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_close", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_close64(uint vi);

		#endregion

		#endregion

		#region telveRex_AutoSetup

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AutoSetup", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AutoSetup32(uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AutoSetup", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AutoSetup64(uint vi);

		#endregion

		#endregion

		#region telveRex_ConfigureVertical

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureVertical", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureVertical32(
			uint vi,
			string channelList,
			double range,
			double offset,
			int coupling,
			double probeAttenuation,
			ushort enabled);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureVertical", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureVertical64(
			uint vi,
			string channelList,
			double range,
			double offset,
			int coupling,
			double probeAttenuation,
			ushort enabled);

		#endregion

		#endregion

		#region telveRex_ConfigureChanCharacteristics

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureChanCharacteristics", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureChanCharacteristics32(
			uint vi,
			string channelList,
			double inputImpedance,
			double maxInputFrequency);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureChanCharacteristics", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureChanCharacteristics64(
			uint vi,
			string channelList,
			double inputImpedance,
			double maxInputFrequency);

		#endregion

		#endregion

		#region telveRex_ConfigureHorizontalTiming

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureHorizontalTiming", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontalTiming32(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition,
			int numRecords,
			ushort enforceRealtime);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureHorizontalTiming", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontalTiming64(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition,
			int numRecords,
			ushort enforceRealtime);

		#endregion

		#endregion

		#region telveRex_ConfigureClock

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureClock", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureClock32(
			uint vi,
			string inputClockSource,
			string outputClockSource,
			string clockSyncPulseSource,
			ushort masterEnabled);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureClock", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureClock64(
			uint vi,
			string inputClockSource,
			string outputClockSource,
			string clockSyncPulseSource,
			ushort masterEnabled);

		#endregion

		#endregion

		#region telveRex_ExportSignal

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ExportSignal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportSignal32(
			uint vi,
			int signal,
			string signalIdentifier,
			string outputTerminal);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ExportSignal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportSignal64(
			uint vi,
			int signal,
			string signalIdentifier,
			string outputTerminal);

		#endregion

		#endregion

		#region telveRex_AdjustSampleClockRelativeDelay

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AdjustSampleClockRelativeDelay", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AdjustSampleClockRelativeDelay32(
			uint vi,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AdjustSampleClockRelativeDelay", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AdjustSampleClockRelativeDelay64(
			uint vi,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerEdge

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerEdge", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerEdge32(
			uint vi,
			string triggerSource,
			double level,
			int slope,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerEdge", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerEdge64(
			uint vi,
			string triggerSource,
			double level,
			int slope,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerHysteresis

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerHysteresis", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerHysteresis32(
			uint vi,
			string triggerSource,
			double level,
			double hysteresis,
			int slope,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerHysteresis", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerHysteresis64(
			uint vi,
			string triggerSource,
			double level,
			double hysteresis,
			int slope,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerWindow

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerWindow", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerWindow32(
			uint vi,
			string triggerSource,
			double lowLevel,
			double highLevel,
			int windowMode,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerWindow", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerWindow64(
			uint vi,
			string triggerSource,
			double lowLevel,
			double highLevel,
			int windowMode,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerSoftware

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerSoftware", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerSoftware32(
			uint vi,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerSoftware", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerSoftware64(
			uint vi,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_SendSoftwareTriggerEdge

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SendSoftwareTriggerEdge", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SendSoftwareTriggerEdge32(
			uint vi,
			int whichTrigger);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SendSoftwareTriggerEdge", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SendSoftwareTriggerEdge64(
			uint vi,
			int whichTrigger);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerImmediate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerImmediate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerImmediate32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerImmediate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerImmediate64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerDigital

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerDigital", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerDigital32(
			uint vi,
			string triggerSource,
			int slope,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerDigital", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerDigital64(
			uint vi,
			string triggerSource,
			int slope,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerVideo

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerVideo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerVideo32(
			uint vi,
			string triggerSource,
			ushort enableDCRestore,
			int signalFormat,
			int eventParameter,
			int lineNumber,
			int polarity,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerVideo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerVideo64(
			uint vi,
			string triggerSource,
			ushort enableDCRestore,
			int signalFormat,
			int eventParameter,
			int lineNumber,
			int polarity,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerGlitch

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerGlitch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerGlitch32(
			uint vi,
			string triggerSource,
			double level,
			double glitchWidth,
			int glitchPolarity,
			int glitchCondition,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerGlitch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerGlitch64(
			uint vi,
			string triggerSource,
			double level,
			double glitchWidth,
			int glitchPolarity,
			int glitchCondition,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerWidth

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerWidth", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerWidth32(
			uint vi,
			string triggerSource,
			double level,
			double widthLowThreshold,
			double widthHighTreshold,
			int widthPolarity,
			int widthCondition,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerWidth", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerWidth64(
			uint vi,
			string triggerSource,
			double level,
			double widthLowThreshold,
			double widthHighTreshold,
			int widthPolarity,
			int widthCondition,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerRunt

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerRunt", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerRunt32(
			uint vi,
			string triggerSource,
			double runtLowThreshold,
			double runtHighTreshold,
			int runtPolarity,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerRunt", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerRunt64(
			uint vi,
			string triggerSource,
			double runtLowThreshold,
			double runtHighTreshold,
			int runtPolarity,
			int triggerCoupling,
			double holdoff,
			double delay);

		#endregion

		#endregion

		#region telveRex_ConfigureEqualizationFilterCoefficients

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureEqualizationFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEqualizationFilterCoefficients32(
			uint vi,
			string channel,
			int numberOfCoefficients,
			double[] coefficients);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureEqualizationFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEqualizationFilterCoefficients64(
			uint vi,
			string channel,
			int numberOfCoefficients,
			double[] coefficients);

		#endregion

		#endregion

		#region telveRex_GetEqualizationFilterCoefficients

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetEqualizationFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetEqualizationFilterCoefficients32(
			uint vi,
			string channel,
			int numberOfCoefficients,
			double[] coefficients);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetEqualizationFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetEqualizationFilterCoefficients64(
			uint vi,
			string channel,
			int numberOfCoefficients,
			double[] coefficients);

		#endregion

		#endregion

		#region telveRex_GetFrequencyResponse

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetFrequencyResponse", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetFrequencyResponse32(
			uint vi,
			string channelName,
			int bufferSize,
			double[] frequencies,
			double[] amplitudes,
			double[] phases,
			out int numberOfFrequencies);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetFrequencyResponse", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetFrequencyResponse64(
			uint vi,
			string channelName,
			int bufferSize,
			double[] frequencies,
			double[] amplitudes,
			double[] phases,
			out int numberOfFrequencies);

		#endregion

		#endregion

		#region telveRex_ConfigureAcquisition

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureAcquisition", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisition32(
			uint vi,
			int acquisitionType);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureAcquisition", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisition64(
			uint vi,
			int acquisitionType);

		#endregion

		#endregion

		#region telveRex_InitiateAcquisition

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_InitiateAcquisition", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InitiateAcquisition32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_InitiateAcquisition", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InitiateAcquisition64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_Abort

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Abort", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Abort32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Abort", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Abort64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_Commit

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Commit", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Commit32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Commit", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Commit64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_Read

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Read", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Read32(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			double[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Read", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Read64(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			double[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_Fetch

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Fetch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Fetch32(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			double[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Fetch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Fetch64(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			double[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_FetchBinary8

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary8", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary832(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			sbyte[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary8", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary864(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			sbyte[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_FetchBinary16

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary16", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary1632(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			short[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary16", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary1664(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			short[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_FetchBinary32

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary3232(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			int[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary3264(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			int[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_FetchComplex

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchComplex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchComplex32(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			[Out]
			NationalInstruments.ComplexDouble[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchComplex", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchComplex64(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			[Out]
			NationalInstruments.ComplexDouble[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_FetchComplexBinary16

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchComplexBinary16", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchComplexBinary1632(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			[Out]
			NationalInstruments.ComplexInt16[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchComplexBinary16", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchComplexBinary1664(
			uint vi,
			string channelList,
			double timeout,
			int numSamples,
			[Out]
			NationalInstruments.ComplexInt16[] wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_AcquisitionStatus

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AcquisitionStatus", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AcquisitionStatus32(
			uint vi,
			out int acqStatus);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AcquisitionStatus", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AcquisitionStatus64(
			uint vi,
			out int acqStatus);

		#endregion

		#endregion

		#region telveRex_ActualNumWfms

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ActualNumWfms", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualNumWfms32(
			uint vi,
			string channelList,
			out int numWfms);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ActualNumWfms", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualNumWfms64(
			uint vi,
			string channelList,
			out int numWfms);

		#endregion

		#endregion

		#region telveRex_ActualMeasWfmSize

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ActualMeasWfmSize", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualMeasWfmSize32(
			uint vi,
			int arrayMeasFunction,
			out int measWfmSize);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ActualMeasWfmSize", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualMeasWfmSize64(
			uint vi,
			int arrayMeasFunction,
			out int measWfmSize);

		#endregion

		#endregion

		#region telveRex_ActualRecordLength

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ActualRecordLength", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualRecordLength32(
			uint vi,
			out int actualRecordLength);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ActualRecordLength", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ActualRecordLength64(
			uint vi,
			out int actualRecordLength);

		#endregion

		#endregion

		#region telveRex_SampleRate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SampleRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SampleRate32(
			uint vi,
			out double sampleRate);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SampleRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SampleRate64(
			uint vi,
			out double sampleRate);

		#endregion

		#endregion

		#region telveRex_SampleMode

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SampleMode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SampleMode32(
			uint vi,
			out int sampleMode);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SampleMode", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SampleMode64(
			uint vi,
			out int sampleMode);

		#endregion

		#endregion

		#region telveRex_AddWaveformProcessing

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AddWaveformProcessing", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AddWaveformProcessing32(
			uint vi,
			string channelList,
			int measFunction);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AddWaveformProcessing", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AddWaveformProcessing64(
			uint vi,
			string channelList,
			int measFunction);

		#endregion

		#endregion

		#region telveRex_ClearWaveformProcessing

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ClearWaveformProcessing", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearWaveformProcessing32(
			uint vi,
			string channelList);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ClearWaveformProcessing", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearWaveformProcessing64(
			uint vi,
			string channelList);

		#endregion

		#endregion

		#region telveRex_ClearWaveformMeasurementStats

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ClearWaveformMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearWaveformMeasurementStats32(
			uint vi,
			string channelList,
			int measFunction);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ClearWaveformMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearWaveformMeasurementStats64(
			uint vi,
			string channelList,
			int measFunction);

		#endregion

		#endregion

		#region telveRex_ReadMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ReadMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadMeasurement32(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ReadMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadMeasurement64(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result);

		#endregion

		#endregion

		#region telveRex_FetchMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMeasurement32(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMeasurement64(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result);

		#endregion

		#endregion

		#region telveRex_FetchMeasurementStats

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMeasurementStats32(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result,
			double[] mean,
			double[] stdev,
			double[] min,
			double[] max,
			int[] numInStats);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMeasurementStats64(
			uint vi,
			string channelList,
			double timeout,
			int scalarMeasFunction,
			double[] result,
			double[] mean,
			double[] stdev,
			double[] min,
			double[] max,
			int[] numInStats);

		#endregion

		#endregion

		#region telveRex_FetchArrayMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchArrayMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchArrayMeasurement32(
			uint vi,
			string channelList,
			double timeout,
			int arrayMeasFunction,
			int measWfmSize,
			double[] measWfm,
			[Out]
			ScopeWaveformInfo[] measWfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchArrayMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchArrayMeasurement64(
			uint vi,
			string channelList,
			double timeout,
			int arrayMeasFunction,
			int measWfmSize,
			double[] measWfm,
			[Out]
			ScopeWaveformInfo[] measWfmInfo);

		#endregion

		#endregion

		#region telveRex_reset

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_reset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_reset32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_reset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_reset64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_self_test

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_self_test", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_self_test32(
			uint vi,
			out short selfTestResult,
			StringBuilder testMessage);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_self_test", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_self_test64(
			uint vi,
			out short selfTestResult,
			StringBuilder testMessage);

		#endregion

		#endregion

		#region telveRex_Disable

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Disable", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Disable32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Disable", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Disable64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ResetDevice

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ResetDevice", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetDevice32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ResetDevice", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetDevice64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_CalSelfCalibrate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalSelfCalibrate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSelfCalibrate32(
			uint vi,
			string channelNameList,
			int option);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalSelfCalibrate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSelfCalibrate64(
			uint vi,
			string channelNameList,
			int option);

		#endregion

		#endregion

		#region telveRex_revision_query

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_revision_query", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_revision_query32(
			uint vi,
			StringBuilder driverRev,
			StringBuilder alrirenRev);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_revision_query", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_revision_query64(
			uint vi,
			StringBuilder driverRev,
			StringBuilder alrirenRev);

		#endregion

		#endregion

		#region telveRex_ProbeCompensationSignalStart

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ProbeCompensationSignalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ProbeCompensationSignalStart32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ProbeCompensationSignalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ProbeCompensationSignalStart64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ProbeCompensationSignalStop

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ProbeCompensationSignalStop", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ProbeCompensationSignalStop32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ProbeCompensationSignalStop", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ProbeCompensationSignalStop64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_CableSenseSignalStart

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CableSenseSignalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CableSenseSignalStart32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CableSenseSignalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CableSenseSignalStart64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_CableSenseSignalStop

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CableSenseSignalStop", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CableSenseSignalStop32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CableSenseSignalStop", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CableSenseSignalStop64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_IsDeviceReady

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_IsDeviceReady", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IsDeviceReady32(
			string resourceName,
			string channelList,
			out ushort deviceReady);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_IsDeviceReady", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IsDeviceReady64(
			string resourceName,
			string channelList,
			out ushort deviceReady);

		#endregion

		#endregion

		#region telveRex_GetChannelName

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetChannelName", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetChannelName32(
			uint vi,
			int index,
			int bufferSize,
			StringBuilder name);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetChannelName", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetChannelName64(
			uint vi,
			int index,
			int bufferSize,
			StringBuilder name);

		#endregion

		#endregion

		#region telveRex_GetChannelNameFromString

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetChannelNameFromString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetChannelNameFromString32(
			uint vi,
			string index,
			int bufferSize,
			StringBuilder name);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetChannelNameFromString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetChannelNameFromString64(
			uint vi,
			string index,
			int bufferSize,
			StringBuilder name);

		#endregion

		#endregion

		#region telveRex_errorHandler

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_errorHandler", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_errorHandler32(
			uint vi,
			int code,
			StringBuilder errorSource,
			StringBuilder errorDescription);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_errorHandler", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_errorHandler64(
			uint vi,
			int code,
			StringBuilder errorSource,
			StringBuilder errorDescription);

		#endregion

		#endregion

		#region telveRex_GetError

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetError32(
			uint vi,
			out int code,
			int bufferSize,
			StringBuilder description);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetError64(
			uint vi,
			out int code,
			int bufferSize,
			StringBuilder description);

		#endregion

		#endregion

		#region telveRex_GetErrorMessage

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetErrorMessage", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetErrorMessage32(
			uint vi,
			int code,
			int bufferSize,
			StringBuilder errorMessage);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetErrorMessage", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetErrorMessage64(
			uint vi,
			int code,
			int bufferSize,
			StringBuilder errorMessage);

		#endregion

		#endregion

		#region telveRex_LockSession

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_LockSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_LockSession32(
			uint vi,
			out ushort callerHasLock);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_LockSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_LockSession64(
			uint vi,
			out ushort callerHasLock);

		#endregion

		#endregion

		#region telveRex_UnlockSession

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_UnlockSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_UnlockSession32(
			uint vi,
			out ushort callerHasLock);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_UnlockSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_UnlockSession64(
			uint vi,
			out ushort callerHasLock);

		#endregion

		#endregion

		#region Get/Set/Check Attribute Methods

		#region telveRex_GetAttributeViInt32

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViInt3232(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out int value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViInt3264(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out int value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViInt32

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViInt3232(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViInt3264(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int value);

		#endregion

		#endregion

		#region telveRex_GetAttributeViInt64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViInt6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out long value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViInt6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out long value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViInt64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViInt6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			long value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViInt6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			long value);

		#endregion

		#endregion

		#region telveRex_GetAttributeViReal64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViReal6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out double value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViReal6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out double value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViReal64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViReal6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			double value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViReal6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			double value);

		#endregion

		#endregion

		#region telveRex_GetAttributeViString

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViString32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int bufSize,
			StringBuilder value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViString64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int bufSize,
			StringBuilder value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViString

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViString32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			string value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViString64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			string value);

		#endregion

		#endregion

		#region telveRex_GetAttributeViSession

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViSession32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out uint value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViSession64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out uint value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViSession

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViSession32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			uint value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViSession64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			uint value);

		#endregion

		#endregion

		#region telveRex_GetAttributeViBoolean

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViBoolean32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out ushort value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeViBoolean64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			out ushort value);

		#endregion

		#endregion

		#region telveRex_SetAttributeViBoolean

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViBoolean32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			ushort value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetAttributeViBoolean64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			ushort value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViInt32

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViInt3232(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViInt32", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViInt3264(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			int value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViInt64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViInt6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			long value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViInt64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViInt6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			long value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViReal64

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViReal6432(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			double value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViReal64", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViReal6464(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			double value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViString

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViString32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			string value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViString", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViString64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			string value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViSession

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViSession32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			uint value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViSession", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViSession64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			uint value);

		#endregion

		#endregion

		#region telveRex_CheckAttributeViBoolean

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CheckAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViBoolean32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			ushort value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CheckAttributeViBoolean", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CheckAttributeViBoolean64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId,
			ushort value);

		#endregion

		#endregion

		#region telveRex_ResetAttribute

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ResetAttribute", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetAttribute32(
			uint vi,
			string channelList,
			ScopePropertyId attributeId);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ResetAttribute", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetAttribute64(
			uint vi,
			string channelList,
			ScopePropertyId attributeId);

		#endregion

		#endregion

		#endregion

		#region Attribute Configuration Methods

		#region telveRex_ResetAllAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ResetAllAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetAllAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ResetAllAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetAllAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ImportAttributeConfigurationBuffer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ImportAttributeConfigurationBuffer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributeConfigurationBuffer32(
			uint vi,
			int sizeInBytes,
			byte[] configuration);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ImportAttributeConfigurationBuffer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributeConfigurationBuffer64(
			uint vi,
			int sizeInBytes,
			byte[] configuration);

		#endregion

		#endregion

		#region telveRex_ExportAttributeConfigurationBuffer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ExportAttributeConfigurationBuffer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributeConfigurationBuffer32(
			uint vi,
			int sizeInBytes,
			byte[] configuration);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ExportAttributeConfigurationBuffer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributeConfigurationBuffer64(
			uint vi,
			int sizeInBytes,
			byte[] configuration);

		#endregion

		#endregion

		#region telveRex_ImportAttributeConfigurationFile

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ImportAttributeConfigurationFile", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributeConfigurationFile32(
			uint vi,
			string filePath);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ImportAttributeConfigurationFile", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributeConfigurationFile64(
			uint vi,
			string filePath);

		#endregion

		#endregion

		#region telveRex_ExportAttributeConfigurationFile

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ExportAttributeConfigurationFile", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributeConfigurationFile32(
			uint vi,
			string filePath);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ExportAttributeConfigurationFile", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributeConfigurationFile64(
			uint vi,
			string filePath);

		#endregion

		#endregion

		#endregion

		#region telveRex_SetDDCFilterCoefficients

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SetDDCFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetDDCFilterCoefficients32(
			uint vi,
			string channel,
			int coefficientType,
			int numCoefficients,
			int[] coefficients);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SetDDCFilterCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SetDDCFilterCoefficients64(
			uint vi,
			string channel,
			int coefficientType,
			int numCoefficients,
			int[] coefficients);

		#endregion

		#endregion

		#region telveRex_CalSetSerialDACVoltageEeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalSetSerialDACVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetSerialDACVoltageEeprom32(
			uint vi,
			float serialDACVolts);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalSetSerialDACVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetSerialDACVoltageEeprom64(
			uint vi,
			float serialDACVolts);

		#endregion

		#endregion

		#region telveRex_CalSetADCVoltageEeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalSetADCVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetADCVoltageEeprom32(
			uint vi,
			float adcVoltageGain,
			float adcVoltageOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalSetADCVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetADCVoltageEeprom64(
			uint vi,
			float adcVoltageGain,
			float adcVoltageOffset);

		#endregion

		#endregion

		#region telveRex_CalSetFREeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalSetFREeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetFREeprom32(
			uint vi,
			int numCoefficients,
			float[] polynomialFitCoefficients);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalSetFREeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetFREeprom64(
			uint vi,
			int numCoefficients,
			float[] polynomialFitCoefficients);

		#endregion

		#endregion

		#region telveRex_CalGetSerialDACVoltageEeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalGetSerialDACVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetSerialDACVoltageEeprom32(
			uint vi,
			out float serialDACVolts);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalGetSerialDACVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetSerialDACVoltageEeprom64(
			uint vi,
			out float serialDACVolts);

		#endregion

		#endregion

		#region telveRex_CalGetADCVoltageEeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalGetADCVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetADCVoltageEeprom32(
			uint vi,
			out float adcVoltageGain,
			out float adcVoltageOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalGetADCVoltageEeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetADCVoltageEeprom64(
			uint vi,
			out float adcVoltageGain,
			out float adcVoltageOffset);

		#endregion

		#endregion

		#region telveRex_CalGetFREeprom

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalGetFREeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetFREeprom32(
			uint vi,
			int numCoefficients,
			float[] polynomialFitCoefficients);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalGetFREeprom", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalGetFREeprom64(
			uint vi,
			int numCoefficients,
			float[] polynomialFitCoefficients);

		#endregion

		#endregion

		#region telveRex_GetScalingCoefficients

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetScalingCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetScalingCoefficients32(
			uint vi,
			string channelList,
			int bufferSize,
			[Out]
			ScopeCoefficientInfo[] coefficientInfo,
			out int numberOfCoefficientSets);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetScalingCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetScalingCoefficients64(
			uint vi,
			string channelList,
			int bufferSize,
			[Out]
			ScopeCoefficientInfo[] coefficientInfo,
			out int numberOfCoefficientSets);

		#endregion

		#endregion

		#region telveRex_GetNormalizationCoefficients

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetNormalizationCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNormalizationCoefficients32(
			uint vi,
			string channelList,
			int bufferSize,
			[Out]
			ScopeCoefficientInfo[] coefficientInfo,
			out int numberOfCoefficientSets);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetNormalizationCoefficients", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNormalizationCoefficients64(
			uint vi,
			string channelList,
			int bufferSize,
			[Out]
			ScopeCoefficientInfo[] coefficientInfo,
			out int numberOfCoefficientSets);

		#endregion

		#endregion

		#region telveRex_GetStreamEndpointHandle

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetStreamEndpointHandle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetStreamEndpointHandle32(
			uint vi,
			string streamName,
			out uint writerHandle);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetStreamEndpointHandle", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetStreamEndpointHandle64(
			uint vi,
			string streamName,
			out uint writerHandle);

		#endregion

		#endregion

		#region Server Methods

		#region telveRex_AllocateServer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AllocateServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AllocateServer32(
			string serverName,
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AllocateServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AllocateServer64(
			string serverName,
			uint vi);

		#endregion

		#endregion

		#region telveRex_FreeServer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FreeServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FreeServer32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FreeServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FreeServer64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_RequestPrivilege

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_RequestPrivilege", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RequestPrivilege32(
			uint vi,
			int privilegeLevel);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_RequestPrivilege", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RequestPrivilege64(
			uint vi,
			int privilegeLevel);

		#endregion

		#endregion

		#region telveRex_RevokeControl

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_RevokeControl", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RevokeControl32(
			uint vi,
			out ushort clientWasRevoked);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_RevokeControl", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RevokeControl64(
			uint vi,
			out ushort clientWasRevoked);

		#endregion

		#endregion

		#region InitializeSessionForServer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "InitializeSessionForServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int InitializeSessionForServer32(
		   string resourceName,
		   ushort idQuery,
		   ushort reset,
		   string optionsString,
		   string additionalOptions,
		   out uint newVi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "InitializeSessionForServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int InitializeSessionForServer64(
		   string resourceName,
		   ushort idQuery,
		   ushort reset,
		   string optionsString,
		   string additionalOptions,
		   out uint newVi);

		#endregion

		#endregion

		#region ReleaseSessionForServer

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "ReleaseSessionForServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int ReleaseSessionForServer32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "ReleaseSessionForServer", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int ReleaseSessionForServer64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_AttributeWasSetByUser

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_AttributeWasSetByUser", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AttributeWasSetByUser32(
			uint vi,
			string repCapName,
			ScopePropertyId attributeId,
			out ushort wasSetByUser);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_AttributeWasSetByUser", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_AttributeWasSetByUser64(
			uint vi,
			string repCapName,
			ScopePropertyId attributeId,
			out ushort wasSetByUser);

		#endregion

		#endregion

		#region telveRex_CachedFetch

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CachedFetch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CachedFetch32(
			uint vi,
			string channelList,
			int numSamples,
			int dataType,
			IntPtr wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CachedFetch", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CachedFetch64(
			uint vi,
			string channelList,
			int numSamples,
			int dataType,
			IntPtr wfm,
			[Out]
			ScopeWaveformInfo[] wfmInfo);

		#endregion

		#endregion

		#region telveRex_GetAttributeFlags

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetAttributeFlags", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeFlags32(
			uint vi,
			ScopePropertyId attributeId,
			out int flags,
			out ushort supported);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetAttributeFlags", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetAttributeFlags64(
			uint vi,
			ScopePropertyId attributeId,
			out int flags,
			out ushort supported);

		#endregion

		#endregion

		#endregion

		#region Utility Methods

		#region telveRex_SaveAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SaveAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SaveAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SaveAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SaveAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_RestoreAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_RestoreAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RestoreAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_RestoreAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_RestoreAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_GetOpenSessionsInformation

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetOpenSessionsInformation", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetOpenSessionsInformation32(
			string resourceName,
			StringBuilder infoJSON,
			ulong bufferSize,
			out ulong bufferSizeNeededInBytes);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetOpenSessionsInformation", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetOpenSessionsInformation64(
			string resourceName,
			StringBuilder infoJSON,
			ulong bufferSize,
			out ulong bufferSizeNeededInBytes);

		#endregion

		#endregion

		#region telveRex_CalStart

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStart32(
			string resourceName,
			string password,
			out uint newSessionHandle);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalStart", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStart64(
			string resourceName,
			string password,
			out uint newSessionHandle);

		#endregion

		#endregion

		#region telveRex_CalEnd

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalEnd", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalEnd32(
			uint vi,
			int action);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalEnd", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalEnd64(
			uint vi,
			int action);

		#endregion

		#endregion

		#region telveRex_CalChangePassword

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalChangePassword", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalChangePassword32(
			uint vi,
			string oldPassword,
			string newPassword);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalChangePassword", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalChangePassword64(
			uint vi,
			string oldPassword,
			string newPassword);

		#endregion

		#endregion

		#region telveRex_CalFetchCount

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalFetchCount", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchCount32(
			uint vi,
			int whichOne,
			out int calibrationCount);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalFetchCount", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchCount64(
			uint vi,
			int whichOne,
			out int calibrationCount);

		#endregion

		#endregion

		#region telveRex_CalFetchDate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalFetchDate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchDate32(
			uint vi,
			int whichOne,
			out int year,
			out int month,
			out int day);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalFetchDate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchDate64(
			uint vi,
			int whichOne,
			out int year,
			out int month,
			out int day);

		#endregion

		#endregion

		#region telveRex_CalFetchTemperature

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalFetchTemperature", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchTemperature32(
			uint vi,
			int whichOne,
			out double temperature);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalFetchTemperature", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchTemperature64(
			uint vi,
			int whichOne,
			out double temperature);

		#endregion

		#endregion

		#region telveRex_CalFetchMiscInfo

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalFetchMiscInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchMiscInfo32(
			uint vi,
			StringBuilder miscInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalFetchMiscInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchMiscInfo64(
			uint vi,
			StringBuilder miscInfo);

		#endregion

		#endregion

		#region telveRex_CalFetchInternalReference

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalFetchInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchInternalReference32(
			uint vi,
			int whichReference,
			out double internalRefValue);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalFetchInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalFetchInternalReference64(
			uint vi,
			int whichReference,
			out double internalRefValue);

		#endregion

		#endregion

		#region telveRex_CalStoreMiscInfo

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalStoreMiscInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStoreMiscInfo32(
			uint vi,
			string miscInfo);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalStoreMiscInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStoreMiscInfo64(
			uint vi,
			string miscInfo);

		#endregion

		#endregion

		#region telveRex_CalStoreInternalReference

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalStoreInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStoreInternalReference32(
			uint vi,
			int whichReference,
			double internalRefValue);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalStoreInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalStoreInternalReference64(
			uint vi,
			int whichReference,
			double internalRefValue);

		#endregion

		#endregion

		#region telveRex_CalAdjustRange

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustRange32(
			uint vi,
			string channelName,
			double range,
			double stimulus);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustRange64(
			uint vi,
			string channelName,
			double range,
			double stimulus);

		#endregion

		#endregion

		#region telveRex_CalAdjustVCXO

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustVCXO", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustVCXO32(
			uint vi,
			double stimulusFreq);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustVCXO", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustVCXO64(
			uint vi,
			double stimulusFreq);

		#endregion

		#endregion

		#region telveRex_CalAdjustDCM

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustDCM", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustDCM32(
			uint vi,
			string channelName,
			double stimulusFreq);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustDCM", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustDCM64(
			uint vi,
			string channelName,
			double stimulusFreq);

		#endregion

		#endregion

		#region telveRex_CalAdjustOffset

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustOffset32(
			uint vi,
			string channelName,
			double range);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustOffset64(
			uint vi,
			string channelName,
			double range);

		#endregion

		#endregion

		#region telveRex_CalAdjustOffsetRange

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustOffsetRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustOffsetRange32(
			uint vi,
			string channelName,
			double range,
			double stimulus);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustOffsetRange", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustOffsetRange64(
			uint vi,
			string channelName,
			double range,
			double stimulus);

		#endregion

		#endregion

		#region telveRex_CalAdjustCompensationAttenuator

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustCompensationAttenuator", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustCompensationAttenuator32(
			uint vi,
			string channelName,
			double range);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustCompensationAttenuator", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustCompensationAttenuator64(
			uint vi,
			string channelName,
			double range);

		#endregion

		#endregion

		#region telveRex_CalAdjustFrequencyResponse

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustFrequencyResponse", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustFrequencyResponse32(
			uint vi,
			string channelName,
			double range,
			double stimulusFreq,
			double stimulusAmp);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustFrequencyResponse", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustFrequencyResponse64(
			uint vi,
			string channelName,
			double range,
			double stimulusFreq,
			double stimulusAmp);

		#endregion

		#endregion

		#region telveRex_CalAdjustInternalReference

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustInternalReference32(
			uint vi,
			int option,
			double stimulus);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustInternalReference", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustInternalReference64(
			uint vi,
			int option,
			double stimulus);

		#endregion

		#endregion

		#region telveRex_CalAdjustAccessoryGainAndOffset

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalAdjustAccessoryGainAndOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustAccessoryGainAndOffset32(
			uint vi,
			string channelName,
			double posFS,
			double gnd,
			double negFS);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalAdjustAccessoryGainAndOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalAdjustAccessoryGainAndOffset64(
			uint vi,
			string channelName,
			double posFS,
			double gnd,
			double negFS);

		#endregion

		#endregion

		#region telveRex_CalSetAccessorySource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalSetAccessorySource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetAccessorySource32(
			uint vi,
			string channelName,
			int calSource);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalSetAccessorySource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalSetAccessorySource64(
			uint vi,
			string channelName,
			int calSource);

		#endregion

		#endregion

		#region telveRex_CalMeasureRISDistribution

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_CalMeasureRISDistribution", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalMeasureRISDistribution32(
			uint vi,
			string channelName,
			int maxTime,
			out double minBinPercent,
			int distributionSize,
			int[] distribution);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_CalMeasureRISDistribution", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_CalMeasureRISDistribution64(
			uint vi,
			string channelName,
			int maxTime,
			out double minBinPercent,
			int distributionSize,
			int[] distribution);

		#endregion

		#endregion

		#endregion

		#region Error Query Methods

		#region telveRex_ClearError

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ClearError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearError32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ClearError", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearError64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_GetNextInterchangeWarning

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetNextInterchangeWarning", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNextInterchangeWarning32(
			uint vi,
			int bufferSize,
			StringBuilder warnString);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetNextInterchangeWarning", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNextInterchangeWarning64(
			uint vi,
			int bufferSize,
			StringBuilder warnString);

		#endregion

		#endregion

		#region telveRex_ResetInterchangeCheck

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ResetInterchangeCheck", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetInterchangeCheck32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ResetInterchangeCheck", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetInterchangeCheck64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ClearInterchangeWarnings

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ClearInterchangeWarnings", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearInterchangeWarnings32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ClearInterchangeWarnings", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearInterchangeWarnings64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_GetNextCoercionRecord

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetNextCoercionRecord", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNextCoercionRecord32(
			uint vi,
			int bufferSize,
			StringBuilder record);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetNextCoercionRecord", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetNextCoercionRecord64(
			uint vi,
			int bufferSize,
			StringBuilder record);

		#endregion

		#endregion

		#endregion

		#region Deprecated Methods

		#region telveRex_InvalidateAllAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_InvalidateAllAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InvalidateAllAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_InvalidateAllAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_InvalidateAllAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ResetWithDefaults

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ResetWithDefaults", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetWithDefaults32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ResetWithDefaults", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ResetWithDefaults64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ConfigureAcquisitionType

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureAcquisitionType", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisitionType32(
			uint vi,
			int acquisitionType);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureAcquisitionType", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisitionType64(
			uint vi,
			int acquisitionType);

		#endregion

		#endregion

		#region telveRex_ConfigureChannel

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureChannel", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureChannel32(
			uint vi,
			string channel,
			double range,
			double offset,
			int coupling,
			double probeAttenuation,
			ushort enabled);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureChannel", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureChannel64(
			uint vi,
			string channel,
			double range,
			double offset,
			int coupling,
			double probeAttenuation,
			ushort enabled);

		#endregion

		#endregion

		#region telveRex_ConfigureHorizontal

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureHorizontal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontal32(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double refPosition);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureHorizontal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontal64(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double refPosition);

		#endregion

		#endregion

		#region telveRex_ConfigureAcquisitionRecord

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureAcquisitionRecord", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisitionRecord32(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double acquisitionStartTime);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureAcquisitionRecord", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureAcquisitionRecord64(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double acquisitionStartTime);

		#endregion

		#endregion

		#region telveRex_ConfigureHorizontalRate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureHorizontalRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontalRate32(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureHorizontalRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHorizontalRate64(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition);

		#endregion

		#endregion

		#region telveRex_ConfigureMultiHorizontal

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureMultiHorizontal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureMultiHorizontal32(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double refPosition,
			int numRecords);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureMultiHorizontal", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureMultiHorizontal64(
			uint vi,
			double timePerRecord,
			int minNumPts,
			double refPosition,
			int numRecords);

		#endregion

		#endregion

		#region telveRex_ConfigureMultiHorizontalRate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureMultiHorizontalRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureMultiHorizontalRate32(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition,
			int numRecords);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureMultiHorizontalRate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureMultiHorizontalRate64(
			uint vi,
			double minSampleRate,
			int minNumPts,
			double refPosition,
			int numRecords);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerSource32(
			uint vi,
			string triggerSource,
			int triggerType,
			double triggerDelay,
			double holdoff);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerSource64(
			uint vi,
			string triggerSource,
			int triggerType,
			double triggerDelay,
			double holdoff);

		#endregion

		#endregion

		#region telveRex_ConfigureTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTrigger32(
			uint vi,
			int triggerType,
			double holdoff);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTrigger64(
			uint vi,
			int triggerType,
			double holdoff);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerCoupling

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerCoupling", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerCoupling32(
			uint vi,
			int coupling);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerCoupling", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerCoupling64(
			uint vi,
			int coupling);

		#endregion

		#endregion

		#region telveRex_ConfigureEdgeTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureEdgeTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEdgeTrigger32(
			uint vi,
			double level,
			int triggerCoupling,
			int slope);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureEdgeTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEdgeTrigger64(
			uint vi,
			double level,
			int triggerCoupling,
			int slope);

		#endregion

		#endregion

		#region telveRex_ConfigureEdgeTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureEdgeTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEdgeTriggerSource32(
			uint vi,
			string source,
			double level,
			int slope);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureEdgeTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureEdgeTriggerSource64(
			uint vi,
			string source,
			double level,
			int slope);

		#endregion

		#endregion

		#region telveRex_ConfigureHysteresisTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureHysteresisTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHysteresisTrigger32(
			uint vi,
			double level,
			double hysteresis,
			int triggerCoupling,
			int slope);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureHysteresisTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureHysteresisTrigger64(
			uint vi,
			double level,
			double hysteresis,
			int triggerCoupling,
			int slope);

		#endregion

		#endregion

		#region telveRex_ConfigureWindowTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureWindowTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureWindowTrigger32(
			uint vi,
			double lowLevel,
			double highLevel,
			int triggerCoupling,
			int windowMode);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureWindowTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureWindowTrigger64(
			uint vi,
			double lowLevel,
			double highLevel,
			int triggerCoupling,
			int windowMode);

		#endregion

		#endregion

		#region telveRex_ConfigureDigitalTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureDigitalTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureDigitalTrigger32(
			uint vi,
			int slope);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureDigitalTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureDigitalTrigger64(
			uint vi,
			int slope);

		#endregion

		#endregion

		#region telveRex_SendSWTrigger

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_SendSWTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SendSWTrigger32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_SendSWTrigger", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_SendSWTrigger64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ReadWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ReadWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadWaveform32(
			uint vi,
			string channel,
			int waveformSize,
			int maxTime,
			double[] waveform,
			out int actualPoints,
			out double initialX,
			out double xIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ReadWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadWaveform64(
			uint vi,
			string channel,
			int waveformSize,
			int maxTime,
			double[] waveform,
			out int actualPoints,
			out double initialX,
			out double xIncrement);

		#endregion

		#endregion

		#region telveRex_FetchWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveform32(
			uint vi,
			string channel,
			int waveformSize,
			double[] waveform,
			out int actualPoints,
			out double initialX,
			out double xIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveform64(
			uint vi,
			string channel,
			int waveformSize,
			double[] waveform,
			out int actualPoints,
			out double initialX,
			out double xIncrement);

		#endregion

		#endregion

		#region telveRex_FetchWaveformFromOffset

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchWaveformFromOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformFromOffset32(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			double[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchWaveformFromOffset", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformFromOffset64(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			double[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_FetchBinary8Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary8Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary8Waveform32(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			sbyte[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary8Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary8Waveform64(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			sbyte[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchBinary16Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary16Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary16Waveform32(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			short[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary16Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary16Waveform64(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			short[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchBinary32Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchBinary32Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary32Waveform32(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			int[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchBinary32Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchBinary32Waveform64(
			uint vi,
			string channelName,
			int retrievalOffset,
			int waveformSize,
			int[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchMultiWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiWaveform32(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			double[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiWaveform64(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			double[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_FetchMultiBinary8Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiBinary8Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary8Waveform32(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			sbyte[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiBinary8Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary8Waveform64(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			sbyte[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchMultiBinary16Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiBinary16Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary16Waveform32(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			short[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiBinary16Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary16Waveform64(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			short[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchMultiBinary32Waveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiBinary32Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary32Waveform32(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			int[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiBinary32Waveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiBinary32Waveform64(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			int[] waveformArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement,
			out double gainFactor,
			out double verticalOffset);

		#endregion

		#endregion

		#region telveRex_FetchMinMaxWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMinMaxWaveform32(
			uint vi,
			string channelName,
			int waveformSize,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMinMaxWaveform64(
			uint vi,
			string channelName,
			int waveformSize,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_ReadMinMaxWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ReadMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadMinMaxWaveform32(
			uint vi,
			string channelName,
			int waveformSize,
			int maxTime,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ReadMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadMinMaxWaveform64(
			uint vi,
			string channelName,
			int waveformSize,
			int maxTime,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_FetchMultiMinMaxWaveform

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiMinMaxWaveform32(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiMinMaxWaveform", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiMinMaxWaveform64(
			uint vi,
			string channelName,
			int recordNumber,
			int retrievalOffset,
			int waveformSize,
			double[] minWaveform,
			double[] maxWaveform,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_IsInvalidWfmElement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_IsInvalidWfmElement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IsInvalidWfmElement32(
			uint vi,
			double elementValue,
			out ushort isInvalid);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_IsInvalidWfmElement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IsInvalidWfmElement64(
			uint vi,
			double elementValue,
			out ushort isInvalid);

		#endregion

		#endregion

		#region telveRex_FetchWaveformMeasurementStats

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchWaveformMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurementStats32(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			out double measurement,
			out double mean,
			out double stdev,
			out double min,
			out double max,
			out int numInStats);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchWaveformMeasurementStats", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurementStats64(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			out double measurement,
			out double mean,
			out double stdev,
			out double min,
			out double max,
			out int numInStats);

		#endregion

		#endregion

		#region telveRex_FetchWaveformMeasurementArray

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchWaveformMeasurementArray", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurementArray32(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			int measArraySize,
			double[] measArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchWaveformMeasurementArray", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurementArray64(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			int measArraySize,
			double[] measArray,
			out int actualPoints,
			out double initialX,
			out double XIncrement);

		#endregion

		#endregion

		#region telveRex_ConfigureRefLevels

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureRefLevels", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureRefLevels32(
			uint vi,
			double low,
			double mid,
			double high);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureRefLevels", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureRefLevels64(
			uint vi,
			double low,
			double mid,
			double high);

		#endregion

		#endregion

		#region telveRex_ReadWaveformMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ReadWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadWaveformMeasurement32(
			uint vi,
			string channel,
			int measFunction,
			int maxTime,
			out double measurement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ReadWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadWaveformMeasurement64(
			uint vi,
			string channel,
			int measFunction,
			int maxTime,
			out double measurement);

		#endregion

		#endregion

		#region telveRex_FetchWaveformMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurement32(
			uint vi,
			string channel,
			int measFunction,
			out double measurement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchWaveformMeasurement64(
			uint vi,
			string channel,
			int measFunction,
			out double measurement);

		#endregion

		#endregion

		#region telveRex_FetchMultiWaveformMeasurement

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_FetchMultiWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiWaveformMeasurement32(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			out double measurement);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_FetchMultiWaveformMeasurement", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_FetchMultiWaveformMeasurement64(
			uint vi,
			string channel,
			int recordNumber,
			int measFunction,
			out double measurement);

		#endregion

		#endregion

		#region telveRex_WaitForAcquisitionToFinish

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_WaitForAcquisitionToFinish", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_WaitForAcquisitionToFinish32(
			uint vi,
			int maxTime);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_WaitForAcquisitionToFinish", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_WaitForAcquisitionToFinish64(
			uint vi,
			int maxTime);

		#endregion

		#endregion

		#region telveRex_ConfigureTriggerOutput

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTriggerOutput", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerOutput32(
			uint vi,
			int triggerEvent,
			string triggerOutput);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTriggerOutput", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTriggerOutput64(
			uint vi,
			int triggerEvent,
			string triggerOutput);

		#endregion

		#endregion

		#region telveRex_ConfigureTVTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTVTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTVTriggerSource32(
			uint vi,
			string source,
			int TVSignalFormat,
			int TVEvent,
			int TVPolarity);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTVTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTVTriggerSource64(
			uint vi,
			string source,
			int TVSignalFormat,
			int TVEvent,
			int TVPolarity);

		#endregion

		#endregion

		#region telveRex_ConfigureTVTriggerLineNumber

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureTVTriggerLineNumber", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTVTriggerLineNumber32(
			uint vi,
			int tvLineNumber);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureTVTriggerLineNumber", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureTVTriggerLineNumber64(
			uint vi,
			int tvLineNumber);

		#endregion

		#endregion

		#region telveRex_ConfigureGlitchTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureGlitchTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureGlitchTriggerSource32(
			uint vi,
			string triggerSource,
			double level,
			double glitchWidth,
			int glitchPolarity,
			int glitchCondition);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureGlitchTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureGlitchTriggerSource64(
			uint vi,
			string triggerSource,
			double level,
			double glitchWidth,
			int glitchPolarity,
			int glitchCondition);

		#endregion

		#endregion

		#region telveRex_ConfigureWidthTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureWidthTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureWidthTriggerSource32(
			uint vi,
			string triggerSource,
			double level,
			double widthLowThreshold,
			double widthHighTreshold,
			int widthPolarity,
			int widthCondition);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureWidthTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureWidthTriggerSource64(
			uint vi,
			string triggerSource,
			double level,
			double widthLowThreshold,
			double widthHighTreshold,
			int widthPolarity,
			int widthCondition);

		#endregion

		#endregion

		#region telveRex_ConfigureRuntTriggerSource

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ConfigureRuntTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureRuntTriggerSource32(
			uint vi,
			string triggerSource,
			double runtLowThreshold,
			double runtHighTreshold,
			int runtPolarity);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ConfigureRuntTriggerSource", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ConfigureRuntTriggerSource64(
			uint vi,
			string triggerSource,
			double runtLowThreshold,
			double runtHighTreshold,
			int runtPolarity);

		#endregion

		#endregion

		#region telveRex_Calibrate

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_Calibrate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Calibrate32(
			uint vi,
			string channel,
			int calibrationOperation,
			double referenceVoltage);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_Calibrate", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_Calibrate64(
			uint vi,
			string channel,
			int calibrationOperation,
			double referenceVoltage);

		#endregion

		#endregion

		#region telveRex_error_query

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_error_query", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_error_query32(
			uint vi,
			out int errCode,
			StringBuilder errMessage);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_error_query", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_error_query64(
			uint vi,
			out int errCode,
			StringBuilder errMessage);

		#endregion

		#endregion

		#region telveRex_GetErrorInfo

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_GetErrorInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetErrorInfo32(
			uint vi,
			out int primaryError,
			out int secondaryError,
			StringBuilder errorElaboration);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_GetErrorInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_GetErrorInfo64(
			uint vi,
			out int primaryError,
			out int secondaryError,
			StringBuilder errorElaboration);

		#endregion

		#endregion

		#region telveRex_ClearErrorInfo

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ClearErrorInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearErrorInfo32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ClearErrorInfo", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ClearErrorInfo64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_error_message

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_error_message", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_error_message32(
			uint vi,
			int errorCode,
			StringBuilder errorMessage);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_error_message", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_error_message64(
			uint vi,
			int errorCode,
			StringBuilder errorMessage);

		#endregion

		#endregion

		#region telveRex_ExportAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ExportAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ExportAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ExportAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ImportAttributes

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ImportAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributes32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ImportAttributes", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ImportAttributes64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ReadRegister

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ReadRegister", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadRegister32(
			uint vi,
			int size,
			int offset,
			out uint value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ReadRegister", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ReadRegister64(
			uint vi,
			int size,
			int offset,
			out uint value);

		#endregion

		#endregion

		#region telveRex_WriteRegister

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_WriteRegister", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_WriteRegister32(
			uint vi,
			int size,
			int offset,
			uint value);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_WriteRegister", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_WriteRegister64(
			uint vi,
			int size,
			int offset,
			uint value);

		#endregion

		#endregion

		#region telveRex_IviInit

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_IviInit", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IviInit32(
			string resourceName,
			ushort IDQuery,
			ushort reset,
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_IviInit", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IviInit64(
			string resourceName,
			ushort IDQuery,
			ushort reset,
			uint vi);

		#endregion

		#endregion

		#region telveRex_IviClose

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_IviClose", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IviClose32(
			uint vi);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_IviClose", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_IviClose64(
			uint vi);

		#endregion

		#endregion

		#region telveRex_ParseNumberOfChannels

		#region x86 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll32Bit, EntryPoint = "telveRex_ParseNumberOfChannels", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ParseNumberOfChannels32(
			uint vi,
			string channel,
			out uint numChannels);

		#endregion

		#region x64 DllImport Methods

		/// <summary>
		/// Methods imported from the driver.
		/// </summary>
		[DllImportAttribute(NativeDll64Bit, EntryPoint = "telveRex_ParseNumberOfChannels", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		private static extern int telveRex_ParseNumberOfChannels64(
			uint vi,
			string channel,
			out uint numChannels);

		#endregion

		#endregion

		#endregion
	}
}
