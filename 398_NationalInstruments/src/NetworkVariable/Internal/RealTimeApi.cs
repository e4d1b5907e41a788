/*
 * Gathers internal interop and binding declarations: a kernel32 LoadLibrary import, context
 * interfaces that supply ambient timeouts and per-binding status, value and data access, and enums
 * for waveform presence and data type codes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NationalInstruments.NetworkVariable.Internal
{
	static class Win32
	{
		/// <summary>
		/// CharSet.Unicode marshals the name as a wide string; the Win32 call returns IntPtr.Zero
		/// when loading fails.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
		internal extern static IntPtr LoadLibrary(string libName);
	}

	interface INetworkVariableBindingBaseContext
	{
		TimeSpan AmbientConnectionTimeout { get; }
		TimeSpan AmbientWriteTimeout { get; }
	}

	interface INetworkVariableBindingContext : INetworkVariableBindingBaseContext
	{
		ConnectionStatus GetConnectionStatus(NationalInstruments.NetworkVariable.WebForms.NetworkVariableBinding binding);

		object GetValue(NationalInstruments.NetworkVariable.WebForms.NetworkVariableBinding binding);

        void SetValue(NationalInstruments.NetworkVariable.WebForms.NetworkVariableBinding binding, object data);

        NetworkVariableData<object> GetData(NationalInstruments.NetworkVariable.WebForms.NetworkVariableBinding binding);
    }

	internal enum WaveformState
	{
		NoWaveform = 0,
		HasWaveform = 1,
		HasWaveforms = 2,
	}

	internal enum DataType
	{
		Empty,
		Int8,
		Int16,
		Int32,
		Int64,
		UInt8,
		UInt16,
		UInt32,
		UInt64,
		Bool,
		Single,
		Double,
		String,
		Struct,
		/// <summary>
		/// Waveform codes start at 0x400, clear of the scalar codes 0 to 13; each later member adds
		/// one.
		/// </summary>
		Int8Waveform = 0x400,
		Int16Waveform,
		Int32Waveform,
		Int64Waveform,
		Uint8Waveform,
		UInt16Waveform,
		Uint32Waveform,
		Uint64Waveform,
		SingleWaveform,
		DoubleWaveform,
	};
}
